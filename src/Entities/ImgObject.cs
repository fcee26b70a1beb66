/*
 * An image record, listed for each user by UserID.
 */
using System.ComponentModel.DataAnnotations;

namespace EVROTRA.JALLEBEX.PMS.Entities
{
    public class ImgObject
    {
        [Key]
        public int ImgID { get; set; }
        public int UserID { get; set; }
    }
}
