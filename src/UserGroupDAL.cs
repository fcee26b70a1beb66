/*
 * Manages the rows that link users to groups, each method opening its own MyDbContext. Memberships
 * are turned off by clearing IsActive rather than deleted, and the two membership checks count
 * only active rows. GetUserUsingUserGroupDAL reads rows whatever their IsActive value and turns
 * each one into its user.
 */
using System.Collections.Generic;
using System.Linq;
using EVROTRA.JALLEBEX.PMS.Entities;


namespace EVROTRA.JALLEBEX.PMS.DAL
{
   public class UserGroupDAL
    {
        public bool  InsertRecordDAL(UserGroupObject urobj)
        {
            using (MyDbContext db = new MyDbContext())
            {
                db.UserGroup.Add(urobj);
                db.SaveChanges();
                return true;
            }
        }

        public bool IsThisUserExistInThisGroupDAL(int? gid,int uid)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // Only an active row counts, so a membership turned off by DeleteRecordDAL reports
                // false.
                var usergroupobj = db.UserGroup.Where(x => x.UserID == uid && x.GID == gid && x.IsActive==true).FirstOrDefault();

                if (usergroupobj != null)
                {
                    return true;
                }
                return false;
            }
        }

        public List<UserGroupObject> IsRecordInDbDAL(int userid)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // Returns the user's active membership rows, not a flag; the list is empty when
                // there are none.
                List<UserGroupObject> obj = db.UserGroup.Where(x => x.UserID == userid && x.IsActive==true).ToList();

                return obj;
            }
        }

        public bool DeleteRecordDAL(int Groupid)
        {
            using (MyDbContext db = new MyDbContext())
            {
               
                // Every row of the group is marked inactive and none is removed; true is returned
                // even when the group has no rows.
                var obj =db.UserGroup.Where(x => x.GID == Groupid).ToList();

                foreach (UserGroupObject g in obj)
                {
                    g.IsActive = false;
                }
                db.SaveChanges();
                return true;
            }
        }

        public List<UserObjects> GetUserUsingUserGroupDAL(List<GroupObject> glist)
        {
            List<UserGroupObject> allusergroups = new List<UserGroupObject>();
            using (MyDbContext db = new MyDbContext())
            {
                foreach (GroupObject group in glist)
                {
                    // Inactive rows are included, and a user who belongs to several of the listed
                    // groups is added once for each membership.
                    var result = db.UserGroup.Where(x => x.GID==group.GID).ToList();
                  
                    if (result.Count>0)
                    {
                        allusergroups.AddRange(result);
                    }
                }

                List<UserObjects> userlist = new List<UserObjects>();

                foreach (UserGroupObject usergroupobj in allusergroups )
                {
                    // Each membership row runs its own user query; a row whose user no longer
                    // exists adds null to the list.
                    var user = db.User.Where(x => x.UserID == usergroupobj.UserID).FirstOrDefault();
                    userlist.Add(user);
                }
                return userlist;
            }
        }
    }
}
