/*
 * Seeds, adds, resolves and soft-deletes permission records, with each method opening and
 * disposing its own MyDbContext so calls share no state. checkpermissiontableDAL fills an empty
 * Permission table with thirteen active names. checkpermissionlist pairs IDs 1 to 13 with those
 * same names in the same order without reading the table, so a change to one list needs the same
 * change in the other. IsRecordInDbDal is the public entry to that mapping and takes
 * role-permission rows the caller has already loaded. Deletion only clears IsActive, so rows and
 * their IDs stay in the table.
 */
using EVROTRA.JALLEBEX.PMS.Entities;
using System.Collections.Generic;
using System.Linq;

namespace EVROTRA.JALLEBEX.PMS.DAL
{    
    /// <summary>
    /// Has no fields, and every method creates its own context, so one instance can be reused for
    /// any number of calls.
    /// </summary>
    public class PermissionDAL
    {
        /// <summary>
        /// Seeds only when the table holds no rows at all; any existing row, active or not, skips
        /// the whole block, so repeated calls add the thirteen rows once.
        /// </summary>
        public void checkpermissiontableDAL()
        {

            using (MyDbContext myDb = new MyDbContext())
            {
                // Every row is loaded just to test for emptiness, and the same list then collects
                // the new rows, which works because it is empty whenever the block is entered.
                List<PermissionObject> objTables = myDb.Permission.ToList();
                if (objTables.Count == 0 || objTables == null)
                {
                    // PermissionID is left unset here, while checkpermissionlist pairs IDs 1 to 13
                    // with these names in this same order; for example, the fourth name added,
                    // Create_New_Group, is ID 4 there.
                    PermissionObject obj = new PermissionObject();
                    obj.PermissionName = "Create_New_User";
                    obj.IsActive = true;
                    objTables.Add(obj);

                    PermissionObject obj2 = new PermissionObject();
                    obj2.PermissionName = "Edit_User";
                    obj2.IsActive = true;
                    objTables.Add(obj2);

                    PermissionObject obj3 = new PermissionObject();
                    obj3.PermissionName = "Delete_User";
                    obj3.IsActive = true;
                    objTables.Add(obj3);

                    PermissionObject obj4 = new PermissionObject();
                    obj4.PermissionName = "Create_New_Group";
                    obj4.IsActive = true;
                    objTables.Add(obj4);

                    PermissionObject obj5 = new PermissionObject();
                    obj5.PermissionName = "View_Member_Data_In_Group";
                    obj5.IsActive = true;
                    objTables.Add(obj5);

                    PermissionObject obj6 = new PermissionObject();
                    obj6.PermissionName = "Delete_User_in_Group";
                    obj6.IsActive = true;
                    objTables.Add(obj6);

                    PermissionObject obj7 = new PermissionObject();
                    obj7.PermissionName = "Create_User_in_Group";
                    obj7.IsActive = true;
                    objTables.Add(obj7);

                    PermissionObject obj8 = new PermissionObject();
                    obj8.PermissionName = "View_Member_Profile";
                    obj8.IsActive = true;
                    objTables.Add(obj8);

                    PermissionObject obj9 = new PermissionObject();
                    obj9.PermissionName = "Create_Group_Inside_Group";
                    obj9.IsActive = true;
                    objTables.Add(obj9);

                    PermissionObject obj10 = new PermissionObject();
                    obj10.PermissionName = "Set_Permissions_Of_User";
                    obj10.IsActive = true;
                    objTables.Add(obj10);

                    PermissionObject obj11 = new PermissionObject();
                    obj11.PermissionName = "Update_Password_User";
                    obj11.IsActive = true;
                    objTables.Add(obj11);

                    PermissionObject obj12 = new PermissionObject();
                    obj12.PermissionName = "Update_Profile_User";
                    obj12.IsActive = true;
                    objTables.Add(obj12);

                    PermissionObject obj13 = new PermissionObject();
                    // This is the last seed entry, and the role-permission seed grants ID 13 only
                    // in the Admin loop, since the Client loop stops at 12.
                    obj13.PermissionName = "CRUDS_Client";
                    obj13.IsActive = true;
                    objTables.Add(obj13);


                    // AddRange stages all thirteen rows, and the single SaveChanges writes them
                    // together, so if the save fails the table stays empty and the next call tries
                    // the seed again.
                    myDb.Permission.AddRange(objTables);
                    myDb.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Adds the given object as a new row and returns true once SaveChanges completes; a
        /// failure throws rather than returning false, so any value that comes back is true.
        /// </summary>
        public bool InsertRecordDal(PermissionObject pobj)
        {
            using (MyDbContext _myDbContext = new MyDbContext())
            {
                _myDbContext.Permission.Add(pobj);
                _myDbContext.SaveChanges();
                return true;
            }
        }
        /// <summary>
        /// Resolves role-permission links to permission objects by ID alone; the objects are built
        /// in memory and not read from the table, so their names and IsActive come from the
        /// hard-coded list and not from the stored rows.
        /// </summary>
        public List<PermissionObject> IsRecordInDbDal(List<RolePermissionObject> permissionids)
        {
            return this.checkpermissionlist(permissionids);
        }
        /// <summary>
        /// Keeps the input order and emits one object per matching input, so duplicate IDs give
        /// duplicate entries and IDs outside 1 to 13 are dropped; for IDs 2, 13 and 99 the result
        /// is Edit_User, then CRUDS_Client. An empty list gives an empty result, and a null list
        /// throws when the loop starts.
        /// </summary>
        private List<PermissionObject> checkpermissionlist(List<RolePermissionObject> rolepermissions)
        {
            List<PermissionObject> permissionobjlist = new List<PermissionObject>();
            foreach (RolePermissionObject per in rolepermissions)
            {
                
                // Each branch sets PermissionID as well as the name, so every returned object
                // carries the ID the caller passed in, and IsActive is set to true here whatever
                // the stored row holds.
                if (per.PermissionID == 1)
                {

                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 1;
                    pername.PermissionName = "Create_New_User";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);
                }
                else if (per.PermissionID == 2)
                {

                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 2;
                    pername.PermissionName = "Edit_User";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);
                }
                else if (per.PermissionID ==3)
                {


                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 3;
                    pername.PermissionName = "Delete_User";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 4)
                {


                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 4;
                    pername.PermissionName = "Create_New_Group";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 5)
                {


                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 5;
                    pername.PermissionName = "View_Member_Data_In_Group";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 6)
                {
                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 6;
                    pername.PermissionName = "Delete_User_in_Group";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 7)
                {


                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 7;
                    pername.PermissionName = "Create_User_in_Group";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 8)
                {


                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 8;
                    pername.PermissionName = "View_Member_Profile";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 9)
                {


                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 9;
                    pername.PermissionName = "Create_Group_Inside_Group";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 10)
                {
                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 10;
                    pername.PermissionName = "Set_Permissions_Of_User";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 11)
                {


                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 11;
                    pername.PermissionName = "Update_Password_User";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 12)
                {
                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 12;
                    pername.PermissionName = "Update_Profile_User";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);

                }
                else if (per.PermissionID == 13)
                {

                    // ID 13, CRUDS_Client, is the only permission the role-permission seed gives
                    // to Admin alone.
                    PermissionObject pername = new PermissionObject();
                    pername.PermissionID = 13;
                    pername.PermissionName = "CRUDS_Client";
                    pername.IsActive = true;
                    permissionobjlist.Add(pername);
                }


            }
            return permissionobjlist;
        }

        /// <summary>
        /// Soft delete: the row is found by primary key, kept in the table and marked inactive. It
        /// returns false only when no row has that key, and calling it again on a row that is
        /// already inactive still returns true.
        /// </summary>
        public bool DeleteRecordDal(int id)
        {
            using (MyDbContext _myDbContext = new MyDbContext())
            {
                PermissionObject record = _myDbContext.Permission.Find(id);
                if (record == null)
                {
                    return false;
                }
                // Changing IsActive on the entity that Find returned is enough for SaveChanges to
                // issue the update.
                record.IsActive = false;
                _myDbContext.SaveChanges();
                return true;
            }
        }
    }
}
