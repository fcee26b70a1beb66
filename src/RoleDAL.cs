/*
 * Seeds, adds, looks up and soft-deletes roles, with each method using its own short-lived
 * MyDbContext. checkroletableDAL writes four roles only into an empty table, and the
 * role-permission seed uses role IDs 1 to 4 in the order these roles are added. Lookups return
 * active roles only, and deletion clears IsActive instead of removing the row.
 */
using EVROTRA.JALLEBEX.PMS.Entities;
using System.Collections.Generic;
using System.Linq;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
    public class RoleDAL
    {
        public void checkroletableDAL()
        {
            using (MyDbContext myDb = new MyDbContext())
            {
                List<RoleObject> objTables = myDb.Roles.ToList();
                if (objTables.Count == 0 || objTables == null)
                {
                    // The order matters: Admin, Client, NormalUser and SuperVisor match role IDs
                    // 1, 2, 3 and 4 in the role-permission seed, and any existing row skips this
                    // block.
                    RoleObject role = new RoleObject();
 
                    role.RoleName = "Admin";
                    role.IsActive = true;
                    objTables.Add(role);
                    RoleObject role2 = new RoleObject();
                    role2.RoleName = "Client";
                    role2.IsActive = true;
                    objTables.Add(role2);
                    RoleObject role3 = new RoleObject();

                    role3.RoleName = "NormalUser";
                    role3.IsActive = true;
                    objTables.Add(role3);
                    RoleObject role4 = new RoleObject();

                    role4.RoleName = "SuperVisor";
                    role4.IsActive = true;
                    objTables.Add(role4);
                    myDb.Roles.AddRange(objTables);
                    myDb.SaveChanges();
                }

            }
        }

        public bool InsertRecordDal(RoleObject robj)
        {
            using (MyDbContext _myDbContext = new MyDbContext())
            {

                _myDbContext.Roles.Add(robj);
                _myDbContext.SaveChanges();
                return true;
            }
        }
        /// <summary>
        /// Returns the role only when it exists and is active, so a missing ID and an inactive role
        /// both give null. The try/finally disposes the context just as a using block would.
        /// </summary>
        public RoleObject IsRecordInDbDal(int roleid)
        {
            MyDbContext _myDbContext = new MyDbContext();
            try
            {
                RoleObject role = _myDbContext.Roles.FirstOrDefault(x => x.RoleID == roleid && x.IsActive == true);
                if (role == null)
                {
                    return null;
                }
                return role;
            }
            finally
            {
                if (_myDbContext != null)
                {
                    _myDbContext.Dispose();
                }
            }

        }
        /// <summary>
        /// Marks the role inactive by primary key and returns false only when no row has that key;
        /// the role's RolePermission rows are not touched.
        /// </summary>
        public bool DeleteRecordDal(int roleid)
        {

            using (MyDbContext _myDbContext = new MyDbContext())
            {

                RoleObject role = _myDbContext.Roles.Find(roleid);
                if (role == null)
                {
                    return false;
                }
                role.IsActive = false;
                _myDbContext.SaveChanges();
                return true;
            }
        }
    }
}
