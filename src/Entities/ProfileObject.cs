/*
 * A user's profile, one row per UserID: saving again for the same user rewrites that row instead
 * of adding one.
 */
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class ProfileObject
    {
        [Key]
        public int ProfileID { get; set; }
        public int UserID { get; set; }
        public string UName { get; set; }
        public string ImgUrl { get; set; }
        public int Age { get; set; }
        public string Profession { get; set; }
    }
}
