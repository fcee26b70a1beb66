/*
 * A role keyed by RoleID; deleting one clears IsActive rather than removing the row.
 */
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class RoleObject
    {
        [Key]
        public int RoleID { get; set; }
        public string RoleName { get; set; }
        public bool IsActive { get; set; }
    }
}
