/*
 * A node in a group tree: level-one roots use ParentGID 0, and soft deletion clears IsActive and
 * stamps ModifiedBy and ModifiedOn.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class GroupObject
    {
        [Key]
        public int GID { get; set; }
        public int? ParentGID { get; set; }
        public int? Level { get; set; }
        public string CreatedBy { get; set; }
        public bool IsActive { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
