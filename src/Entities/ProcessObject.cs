/*
 * A process name recorded for a user, saved in batches and listed by UserId.
 */
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class ProcessObject
    {
        [Key]
        public int ProcessID { get; set; }
        public string ProcessName { get; set; }
        public int UserId { get; set; }
    }
}
