/*
 * Seeds, adds, reads and deactivates the links between roles and permissions, with each method
 * using a fresh MyDbContext. check_role_permissiontableDAL fills an empty table with 33 active
 * links, hard-coding role and permission IDs that follow the seed order of RoleDAL and
 * PermissionDAL, so the IDs line up only when those tables were seeded in that order.
 * IsRecordInDbDal returns a role's active links, and PermissionDAL.IsRecordInDbDal can turn these
 * into named permissions.
 */
using EVROTRA.JALLEBEX.PMS.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
namespace EVROTRA.JALLEBEX.PMS.DAL
{
    public class RolePermissionDAL
    {
        public void check_role_permissiontableDAL()
        {
            using (MyDbContext myDb = new MyDbContext())
            {
                List<RolePermissionObject> objTables = myDb.RolePermission.ToList();
                // Runs only when the table has no rows at all. The links per role are Admin 13
                // (IDs 1 to 13), Client 12 (IDs 1 to 12), SuperVisor 6 (IDs 5 to 10) and
                // NormalUser 2 (IDs 11 and 12), 33 in all, written in one SaveChanges.
                if (objTables.Count == 0 || objTables == null)
                {

                   
                    #region Role_Admin

                    for(int i=1;i<=13;i++)
                    {
                        RolePermissionObject obj = new RolePermissionObject();
                        obj.PermissionID = i;
                        obj.RoleID = 1;
                        obj.IsActive = true;
                        objTables.Add(obj);
                    }
                    #endregion
                    #region Role_Client
                    for (int i = 1; i <= 12; i++)
                    {
                        RolePermissionObject obj = new RolePermissionObject();
                        obj.PermissionID = i;
                        obj.RoleID = 2;
                        obj.IsActive = true;
                        objTables.Add(obj);
                    }
                    #endregion Role_Client
                    #region Role_Supervisor
                    for (int i = 5; i <= 10; i++)
                    {
                        RolePermissionObject obj = new RolePermissionObject();
                        obj.PermissionID = i;
                        // RoleID 4 is SuperVisor and RoleID 3 is NormalUser, which follows the
                        // order in which checkroletableDAL adds roles and not the order of these
                        // regions.
                        obj.RoleID = 4;
                        obj.IsActive = true;
                        objTables.Add(obj);
                    }
                    #endregion Role_Supervisor
                    #region Role_NormalUser
                    for (int i = 11; i <= 12; i++)
                    {
                        RolePermissionObject obj = new RolePermissionObject();
                        obj.PermissionID = i;
                        obj.RoleID = 3;
                        obj.IsActive = true;
                        objTables.Add(obj);
                    }
                    #endregion Role_NormalUser

                    myDb.RolePermission.AddRange(objTables);
                    myDb.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Stores the link as given, with no check for an existing row that has the same role and
        /// permission; it returns true when SaveChanges completes, and otherwise the exception
        /// propagates.
        /// </summary>
        public bool InsertRecordDal(RolePermissionObject rpobj)
        {
            using (MyDbContext _myDbContext = new MyDbContext())
            {               
                _myDbContext.RolePermission.Add(rpobj);
                _myDbContext.SaveChanges();
                return true;
            }
        }
       
        /// <summary>
        /// Any exception is caught and turned into null, so callers must tell null (the query
        /// failed) apart from an empty list (the role has no active links).
        /// </summary>
        public List<RolePermissionObject> IsRecordInDbDal(int roleid)
        {
            MyDbContext _myDbContext = new MyDbContext();
            try
            {
                List<RolePermissionObject> record = _myDbContext.RolePermission.Where(i => i.RoleID == roleid && i.IsActive == true).ToList();

                return record;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (_myDbContext != null)
                {
                    _myDbContext.Dispose();
                }
            }
        }
        public bool DeleteRecordDal(int roleid)
        {
            MyDbContext _myDbContext = new MyDbContext();
            try
            {
                // Takes the first row for the role whether or not it is already active, and with
                // no ordering the database decides which row that is. Other rows for the role stay
                // unchanged, and the method returns true whenever any row exists.
                RolePermissionObject record =  _myDbContext.RolePermission.Where(x => x.RoleID == roleid).FirstOrDefault();
                if (record == null)
                {
                    return false;
                }
                record.IsActive = false;
                _myDbContext.SaveChanges();
                return true;
            }
            finally
            {
                if (_myDbContext != null)
                {
                    _myDbContext.Dispose();
                }
            }
        }


    }
}
