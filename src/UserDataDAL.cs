/*
 * Provides user account lookups and changes, each method opening its own MyDbContext. Desktop
 * login must match name, password and machine name, while web login matches only name and
 * password; both return the stored user or null. CheckAdminRecord adds one default account only
 * when the user table is empty, so calling it again does nothing once any user exists. Deletion
 * and the existence check look users up by name and act on the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVROTRA.JALLEBEX.PMS.Entities;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
    public class UserDataDAL
    {
        public UserObjects Logindeskdal(UserObjects obj)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // A wrong machine name gives null just as a wrong password does.
                var user = db.User.FirstOrDefault(m => ((m.UName == obj.UName) && (m.Password == obj.Password) && m.MachineName == obj.MachineName ));
                return user;
            }
        }

        public void CheckAdminRecord()
        {
            using (MyDbContext db = new MyDbContext())
            {
                List<UserObjects> list = db.User.ToList();
                // ToList never returns null, so the count alone decides; the whole user table is
                // loaded to make this test.
                if (list == null || list.Count == 0 )
                {
                    UserObjects obj = new UserObjects();
                    obj.UName = "Admin";
                    obj.Password = "Admin12";
                    obj.MachineName = "Default";
                    obj.CreatedBy = "Default";
                    obj.CreatedOn = DateTime.Now;
                    obj.IsActive = true;
                    db.User.Add(obj);
                    db.SaveChanges();
                }
            }
        }

        public UserObjects GetUserObjectDal(int? userid)
        {
            using (MyDbContext db = new MyDbContext())
            {
               // Find looks the user up by primary key and gives null when no user has that id.
               var userobj = db.User.Find(userid);
               return userobj;
            }
        }

        public bool InsertRecordDal(UserObjects dto)
        {
            using (MyDbContext db = new MyDbContext())
            {
                
                db.User.Add(dto);
                db.SaveChanges();
                return true;
            }
        }

        public List<UserObjects> GetRecordDal()
        {
            using (MyDbContext db = new MyDbContext())
            {
                List<UserObjects> list = db.User.Select(x => x).ToList();
                return list;
            }
        }

        public int DelRecordFromDbDal(string userName)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // The result is a status code: 1 when no user has this name, 2 after the first
                // matching user has been removed and saved.
                var obj = db.User.Where(u => u.UName == userName).FirstOrDefault();
                if (obj == null)
                {
                    return 1;
                }
                else
                {
                    db.User.Remove(obj);
                    db.SaveChanges();
                    return 2;
                }
            }
        }

        public bool IsRecordInDbDal(string userName)
        {
            using (MyDbContext db = new MyDbContext())
            {
                var obj = db.User.Where(u => u.UName == userName).FirstOrDefault();
                if (obj == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

        }

        public UserObjects Loginwebdal(UserObjects dto)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // The machine name is not compared here, so the same account can log in from any
                // machine.
                var user = db.User.Where(u=>u.UName==dto.UName && u.Password==dto.Password).FirstOrDefault();
                if (user == null)
                {
                    return null;
                }
                else
                {
                    return user;
                }
            }
        }
    }
}
