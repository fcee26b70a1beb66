/*
 * Reads and writes process and image records for one user, opening a new MyDbContext in each
 * method and disposing it before returning. Each query filters on the user id and calls ToList, so
 * results are materialized before the context closes. Each insert adds its entities and then saves
 * them with one SaveChanges call.
 */
using System.Collections.Generic;
using System.Linq;
using EVROTRA.JALLEBEX.PMS.Entities;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
    public class ProcessDataDAL
    {
        public List<ProcessObject> GetUserRecord(int userid)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // Only this user's rows are returned, sorted by ProcessName; an unknown id gives
                // an empty list.
                List<ProcessObject> list = db.ProcessData.Select(x => x).OrderBy(x => x.ProcessName).Where(x => x.UserId == userid).ToList();
                return list;
            }
        }

        public List<ImgObject> getImagesFromDb(int userid)
        {
           
            using (MyDbContext db = new MyDbContext())
            {

                List<ImgObject> list = db.ImgData.Select(x => x).Where(x => x.UserID == userid).ToList();
                return list;
            }
        }

        public bool Insertimg(ImgObject img)
        {
            using (MyDbContext db = new MyDbContext())
            {
                db.ImgData.Add(img);
                db.SaveChanges();
            }
            return true;
        }

        public bool Insertlist1(List<ProcessObject> lst)
        {
            using (MyDbContext context = new MyDbContext())
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    context.ProcessData.Add(lst[i]);
                }
                // The whole list is saved once, after the loop; an empty list adds nothing but
                // still returns true.
                context.SaveChanges();
            }
            return true;
        }
    }
}
