/*
 * Links a role to a permission; first-run seeding writes 33 of these links, and deactivating one
 * clears IsActive.
 */
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class RolePermissionObject
    {
        [Key]
        public int RolePermissionID { get; set; }
        public int RoleID { get; set; }
        public int PermissionID { get; set; }
        public bool IsActive { get; set; }
    }
}
