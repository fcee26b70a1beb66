/*
 * Walks through a first run of the data layer: it points Entity Framework at the SQLite file,
 * seeds the roles, permissions, their links, the Admin user and the Admin's role, and tries Admin
 * logins on desktop and on the web. It then creates one group with a subgroup unless Admin already
 * has groups, and prints the group tree.
 */
using System;
using EVROTRA.JALLEBEX.PMS.DAL;
using EVROTRA.JALLEBEX.PMS.Entities;
using EVROTRA.JALLEBEX.PMS.Stubs;

namespace EVROTRA.JALLEBEX.PMS.Example
{
    /// <summary>
    /// A caller's part: first-run seeding, the Admin's logins, and a group with a subgroup.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            SqliteDatabase.Start();
            Console.WriteLine("database: " + SqliteDatabase.FilePath);

            // Each check fills its table only when that table is empty, so running the program a
            // second time adds nothing.
            new RoleDAL().checkroletableDAL();
            new PermissionDAL().checkpermissiontableDAL();
            new RolePermissionDAL().check_role_permissiontableDAL();
            new UserDataDAL().CheckAdminRecord();
            new UserRoleDAL().checkuserroletableDAL();

            UserDataDAL users = new UserDataDAL();
            // Desktop login must also match MachineName Default; a login that does not match
            // answers null instead of throwing.
            UserObjects desk = users.Logindeskdal(new UserObjects { UName = "Admin", Password = "Admin12", MachineName = "Default" });
            Console.WriteLine("desktop login: " + (desk == null ? "null" : "user " + desk.UserID + " " + desk.UName));
            UserObjects web = users.Loginwebdal(new UserObjects { UName = "Admin", Password = "Admin12" });
            Console.WriteLine("web login: " + (web == null ? "null" : "user " + web.UserID + " " + web.UName));
            UserObjects wrong = users.Loginwebdal(new UserObjects { UName = "Admin", Password = "wrong" });
            Console.WriteLine("web login with a wrong password: " + (wrong == null ? "null" : "user " + wrong.UserID));

            GroupDAL groups = new GroupDAL();
            // This guard creates the sample groups only once for each database file.
            if (groups.GetGroupOfUserDal("Admin").Count == 0)
            {
                GroupObject top = new GroupObject { ParentGID = 0, Level = 1, CreatedBy = "Admin", IsActive = true };
                // The insert fills top.GID, which the subgroup then uses as its parent.
                groups.InsertRecordDal(top);
                groups.InsertRecordDal(new GroupObject { ParentGID = top.GID, Level = 2, CreatedBy = "Admin", IsActive = true });
            }
            // Lists the tree that grows down from Admin's level-one groups.
            foreach (GroupObject group in groups.GetAllRecordsDal("Admin"))
            {
                Console.WriteLine("group " + group.GID + ", level " + group.Level + ", parent " + group.ParentGID);
            }
        }
    }
}
