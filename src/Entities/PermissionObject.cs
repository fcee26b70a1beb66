/*
 * A named permission; deleting one clears IsActive and leaves the row in place.
 */
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class PermissionObject
    {
        [Key]
        public int PermissionID { get; set; }
        public string PermissionName { get; set; }
        public bool IsActive { get; set; }
    }
}
