using EVROTRA.JALLEBEX.PMS.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
    /// <summary>
    /// Each method opens and disposes its own MyDbContext, so no tracked entities or pending
    /// changes carry over between calls.
    /// </summary>
    public class UserRoleDAL
    {
        /// <summary>
        /// if user role table is empty then add admin record 
        /// </summary>
        public void checkuserroletableDAL()
        {
            using(MyDbContext db = new MyDbContext())
            {
                // Loads every row just to count them; the seed runs only when the table is empty.
                List<UserRoleObject> uro = db.UserRole.ToList();
                // ToList never returns null, so the count check alone decides this branch.
                if (uro.Count == 0 || uro == null)
                {
                    UserRoleObject urobj = new UserRoleObject();
                    urobj.UserID = 1;
                    urobj.RoleID = 1;
                    urobj.IsActive = true;

                    db.UserRole.Add(urobj);
                    db.SaveChanges();
                }
            }
        }



        /// <summary>
        /// insert user role record in database
        /// </summary>
        /// <param name="urobj"></param>
        /// <returns></returns>
        public bool InsertRecordDAL(UserRoleObject urobj)
        {
            using(MyDbContext db = new MyDbContext())
            {
                db.UserRole.Add(urobj);
                db.SaveChanges();
                // Always true here, since a failed save throws instead of returning false.
                return true;
            }
        }


        /// <summary>
        /// get the role id of the user's active role
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public int IsRecordInDbDAL(int userid)
        {
            using(MyDbContext db = new MyDbContext())
            {
                // Single throws if the user has no active role or more than one, so at most one
                // active row per user must be kept.
                int roleid = ((from ur in db.UserRole
                               where ur.UserID == userid
                               && ur.IsActive == true
                               select ur).Single()).RoleID;
                return roleid;
            }
        }

        /// <summary>
        /// de-activate the user role record with the given role id, if no record in the table return false
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public bool DeleteRecordDAL(int roleid)
        {
            using(MyDbContext db = new MyDbContext())
            {
                // Only the first row with this role id is deactivated; any other rows sharing the
                // role stay active.
                UserRoleObject urobj = db.UserRole.Where(x => x.RoleID == roleid).FirstOrDefault();
                if (urobj == null)
                {
                    return false;
                }
                urobj.IsActive = false;
                db.SaveChanges();
                return true;
            }
        }

    }
}
