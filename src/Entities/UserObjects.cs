/*
 * A user account, used both as a stored row and as login input: UName and Password must match, and
 * for desktop login MachineName must match too.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class UserObjects
    {
        [Key]
        public int UserID { get; set; }
        public string UName { get; set; }
        public string Password { get; set; }
        public string MachineName { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public bool IsActive { get; set; }
    }
}
