/*
 * Reads and inserts or updates the single profile row for each user id, opening a new MyDbContext
 * in each call.
 */
using System.Linq;
using EVROTRA.JALLEBEX.PMS.Entities;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
    public class UserProfileDAL
    {
        public ProfileObject getProfilefromdb(int UserID) 
        {
            using (MyDbContext db = new MyDbContext())
            {
                var result = db.UserProfile.Where(u => u.UserID == UserID).FirstOrDefault();
                if(result==null)
                {
                    return null;
                }
                return result;
            }
        }

        public void updateinfoIndb(ProfileObject obj,int userid)
        {
            using (MyDbContext db = new MyDbContext())
            {
                var res = db.UserProfile.Where(u => u.UserID == userid).FirstOrDefault();
                // When no profile exists, the passed object is inserted unchanged, keeping
                // whatever UserID it already holds.
                if(res==null)
                {
                    db.UserProfile.Add(obj);
                    db.SaveChanges();
                    return;
                }
                // Otherwise the tracked row is changed field by field, and SaveChanges writes the
                // update.
                res.UserID = userid;
                res.UName = obj.UName;
                res.ImgUrl=obj.ImgUrl;
                res.Age=obj.Age;
                res.Profession=obj.Profession;
                db.SaveChanges();
            }
        }
    }
}
