/*
 * A user's configuration setting, found by UserID; a user with none gets null.
 */
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class ConfigurationSettingObject
    {
        [Key]
        public int ConfigurationSettingID { get; set; }
        public int UserID { get; set; }
        public bool IsActive { get; set; }
    }
}
