/*
 * A user's membership in a group; lookups skip rows whose IsActive was cleared by a delete.
 */
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class UserGroupObject
    {
        [Key]
        public int UserGroupID { get; set; }
        public int UserID { get; set; }
        public int GID { get; set; }
        public bool IsActive { get; set; }
    }
}
