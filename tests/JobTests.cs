/*
 * Runs each data-access job from start to end against the shared test database, one fact per job.
 * Every test starts from empty tables through the DatabaseTest constructor, so inserted rows are
 * numbered from 1, and the IDs expected below are those numbers. Seed, AddUser and AddGroup are
 * helpers that RuleTests also calls. AddUser and AddGroup return the object they inserted, and the
 * insert fills in its key, which later calls use as a foreign key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVROTRA.JALLEBEX.PMS.Entities;
using Xunit;

namespace EVROTRA.JALLEBEX.PMS.DAL.Tests
{
    /// <summary>
    /// One test for each job in shared/jobs.md, through the DAL classes as a caller uses them.
    /// </summary>
    public class JobTests : DatabaseTest
    {
        /// <summary>
        /// Runs the five first-run checks in the same order as the example program; each fills its
        /// table only when that table is empty.
        /// </summary>
        internal static void Seed()
        {
            new RoleDAL().checkroletableDAL();
            new PermissionDAL().checkpermissiontableDAL();
            new RolePermissionDAL().check_role_permissiontableDAL();
            new UserDataDAL().CheckAdminRecord();
            new UserRoleDAL().checkuserroletableDAL();
        }

        /// <summary>
        /// Builds a complete active user with a fixed password and machine and inserts it; the
        /// returned object carries the UserID the insert assigned.
        /// </summary>
        internal static UserObjects AddUser(string name)
        {
            UserObjects user = new UserObjects { UName = name, Password = "pw", MachineName = "pc", CreatedBy = "Admin", CreatedOn = DateTime.Now, IsActive = true };
            new UserDataDAL().InsertRecordDal(user);
            return user;
        }

        /// <summary>
        /// Inserts an active group. The tests pass parent 0 with level 1 for a root, and for a
        /// child they pass the parent's GID with the parent's level plus one.
        /// </summary>
        internal static GroupObject AddGroup(int? parent, int level, string createdBy)
        {
            GroupObject group = new GroupObject { ParentGID = parent, Level = level, CreatedBy = createdBy, IsActive = true };
            new GroupDAL().InsertRecordDal(group);
            return group;
        }

        [Fact]
        public void FirstRunSeedsRolesPermissionsLinksAndAdmin()
        {
            Seed();
            // The second call checks that seeding can be repeated: it must not add roles,
            // permissions, links or a second Admin.
            Seed();

            Assert.Equal(new[] { "1 Admin", "2 Client", "3 NormalUser", "4 SuperVisor" }, Rows<RoleObject>().Select(r => r.RoleID + " " + r.RoleName));
            List<PermissionObject> permissions = Rows<PermissionObject>();
            Assert.Equal(Enumerable.Range(1, 13), permissions.Select(p => p.PermissionID));
            Assert.Equal("Create_New_User", permissions[0].PermissionName);
            Assert.Equal("CRUDS_Client", permissions[12].PermissionName);
            List<RolePermissionObject> links = Rows<RolePermissionObject>();
            // 33 is the sum of the per-role counts checked next: 13 + 12 + 2 + 6.
            Assert.Equal(33, links.Count);
            // Counts the links for RoleIDs 1 to 4 in turn, so Admin holds all 13 permissions,
            // Client 12, NormalUser 2 and SuperVisor 6.
            Assert.Equal(new[] { 13, 12, 2, 6 }, Enumerable.Range(1, 4).Select(role => links.Count(l => l.RoleID == role)));
            UserObjects admin = Assert.Single(Rows<UserObjects>());
            Assert.Equal(1, admin.UserID);
            Assert.Equal("Admin", admin.UName);
            // The only user-role row pairs the seeded Admin user 1 with the Admin role 1.
            UserRoleObject adminRole = Assert.Single(Rows<UserRoleObject>());
            Assert.Equal(1, adminRole.UserID);
            Assert.Equal(1, adminRole.RoleID);
        }

        [Fact]
        public void AdminLogsInOnDesktopAndWeb()
        {
            // Login needs only the Admin record, so no roles or permissions are seeded here.
            new UserDataDAL().CheckAdminRecord();
            UserDataDAL users = new UserDataDAL();

            // A desktop login that matches name, password and machine returns the stored user,
            // whose UserID is 1.
            Assert.Equal(1, users.Logindeskdal(new UserObjects { UName = "Admin", Password = "Admin12", MachineName = "Default" }).UserID);
            Assert.Equal(1, users.Loginwebdal(new UserObjects { UName = "Admin", Password = "Admin12" }).UserID);
            // Password matching is case-sensitive: admin12 differs from Admin12 only in case, and
            // the web login answers null rather than throwing.
            Assert.Null(users.Loginwebdal(new UserObjects { UName = "Admin", Password = "admin12" }));
        }

        [Fact]
        public void UsersAreAddedListedFoundAndDeleted()
        {
            UserDataDAL users = new UserDataDAL();
            UserObjects ann = AddUser("ann");
            AddUser("bob");

            // GetRecordDal lists the users in the order ann, then bob.
            Assert.Equal(new[] { "ann", "bob" }, users.GetRecordDal().Select(u => u.UName));
            Assert.Equal("ann", users.GetUserObjectDal(ann.UserID).UName);
            Assert.True(users.IsRecordInDbDal("ann"));
            // Deleting an existing user answers 2 and removes the row outright, unlike the soft
            // deletes used for roles and groups; RuleTests checks the answer for a name that does
            // not exist.
            Assert.Equal(2, users.DelRecordFromDbDal("ann"));
            Assert.False(users.IsRecordInDbDal("ann"));
            Assert.Equal("bob", Assert.Single(Rows<UserObjects>()).UName);
        }

        [Fact]
        public void RoleIsAddedFoundAndSoftDeleted()
        {
            RoleDAL roles = new RoleDAL();
            RoleObject role = new RoleObject { RoleName = "Auditor", IsActive = true };
            // The insert answers true and fills role.RoleID, which the calls below use.
            Assert.True(roles.InsertRecordDal(role));

            Assert.Equal("Auditor", roles.IsRecordInDbDal(role.RoleID).RoleName);
            Assert.True(roles.DeleteRecordDal(role.RoleID));
            // After the soft delete the lookup answers null, even though the row still exists with
            // IsActive false.
            Assert.Null(roles.IsRecordInDbDal(role.RoleID));
            Assert.False(Assert.Single(Rows<RoleObject>()).IsActive);
        }

        [Fact]
        public void PermissionIsAddedNamedAndSoftDeleted()
        {
            PermissionDAL permissions = new PermissionDAL();
            PermissionObject permission = new PermissionObject { PermissionName = "Export", IsActive = true };
            Assert.True(permissions.InsertRecordDal(permission));

            // These names are not read from the table's rows: the table holds only Export as
            // permission 1, yet IDs 4 and 11 come back with their seeded names.
            List<PermissionObject> named = permissions.IsRecordInDbDal(new List<RolePermissionObject> { new RolePermissionObject { PermissionID = 4 }, new RolePermissionObject { PermissionID = 11 } });
            Assert.Equal(new[] { "4 Create_New_Group", "11 Update_Password_User" }, named.Select(p => p.PermissionID + " " + p.PermissionName));
            Assert.True(permissions.DeleteRecordDal(permission.PermissionID));
            Assert.False(Assert.Single(Rows<PermissionObject>()).IsActive);
            // No permission has ID 2, so the delete answers false.
            Assert.False(permissions.DeleteRecordDal(permission.PermissionID + 1));
        }

        [Fact]
        public void RolePermissionLinksAreAddedListedAndDeactivated()
        {
            RolePermissionDAL links = new RolePermissionDAL();
            // These three rows get IDs 1, 2 and 3; the first two belong to role 2.
            links.InsertRecordDal(new RolePermissionObject { RoleID = 2, PermissionID = 5, IsActive = true });
            links.InsertRecordDal(new RolePermissionObject { RoleID = 2, PermissionID = 6, IsActive = true });
            links.InsertRecordDal(new RolePermissionObject { RoleID = 3, PermissionID = 7, IsActive = true });

            Assert.Equal(new[] { 5, 6 }, links.IsRecordInDbDal(2).Select(l => l.PermissionID));
            // Called with 2, the delete deactivates only role 2's link to permission 5, so
            // permission 6 is still listed afterwards.
            Assert.True(links.DeleteRecordDal(2));
            Assert.Equal(new[] { 6 }, links.IsRecordInDbDal(2).Select(l => l.PermissionID));
            // No link has 4 as either its ID or its RoleID, so the call answers false.
            Assert.False(links.DeleteRecordDal(4));
        }

        [Fact]
        public void UserRoleIsAssignedReadAndDeactivated()
        {
            UserRoleDAL userRoles = new UserRoleDAL();
            // Gives role 3 to user 7; neither needs a row in the user or role tables, which are
            // empty here.
            Assert.True(userRoles.InsertRecordDAL(new UserRoleObject { UserID = 7, RoleID = 3, IsActive = true }));

            // The lookup answers the RoleID of user 7's active assignment.
            Assert.Equal(3, userRoles.IsRecordInDbDAL(7));
            // The argument 3 is the row's RoleID, not its UserRoleID 1 or its UserID 7, and the
            // row is deactivated, not removed.
            Assert.True(userRoles.DeleteRecordDAL(3));
            Assert.False(Assert.Single(Rows<UserRoleObject>()).IsActive);
            // With no active assignment left, the lookup throws InvalidOperationException instead
            // of answering a default value.
            Assert.Throws<InvalidOperationException>(() => userRoles.IsRecordInDbDAL(7));
            // Called with 1, the UserRoleID of the now inactive row, the delete answers false.
            Assert.False(userRoles.DeleteRecordDAL(1));
        }

        [Fact]
        public void GroupsAreCreatedListedAndSoftDeleted()
        {
            GroupDAL groups = new GroupDAL();
            ComplexDAL complex = new ComplexDAL();
            // The groups get GIDs 1 for top, 2 for sub and 3 for other; ann becomes a member of
            // sub only.
            UserObjects ann = AddUser("ann");
            GroupObject top = AddGroup(0, 1, "ann");
            GroupObject sub = AddGroup(top.GID, 2, "ann");
            GroupObject other = AddGroup(0, 1, "bob");
            new UserGroupDAL().InsertRecordDAL(new UserGroupObject { UserID = ann.UserID, GID = sub.GID, IsActive = true });

            // The tree grows down from ann's level-one groups, so it holds top and its child sub
            // but not bob's group.
            Assert.Equal(new[] { top.GID, sub.GID }, groups.GetAllRecordsDal("ann").Select(g => g.GID));
            Assert.Equal(new[] { top.GID, sub.GID }, groups.GetGroupOfUserDal("ann").Select(g => g.GID));
            // ComplexDAL answers only top, ann's level-one group, without its subgroup.
            Assert.Equal(new[] { top.GID }, complex.GetGroupsDAL("ann").Select(g => g.GID));
            // Both DAL classes answer the direct children of top, which here is just sub.
            Assert.Equal(new[] { sub.GID }, groups.GetSubGroupDAL(top.GID).Select(g => g.GID));
            Assert.Equal(new[] { sub.GID }, complex.GetSubGroupDAL(top.GID).Select(g => g.GID));
            // The members of sub are read through the membership row inserted above.
            Assert.Equal(new[] { "ann" }, groups.GetSubGroupUserDAL(sub.GID).Select(u => u.UName));
            Assert.Equal(new[] { "ann" }, complex.GetSubGroupUserDAL(sub.GID).Select(u => u.UName));
            // The expected order is top, other, sub: both level-one groups come before the
            // level-two group, even though sub was inserted before other.
            Assert.Equal(new[] { top.GID, other.GID, sub.GID }, groups.GetAllfromdb().Select(g => g.GID));
            // getinfofromdb answers a list holding the single group with that GID.
            Assert.Equal(2, Assert.Single(groups.getinfofromdb(sub.GID)).Level);

            // The delete stamps the acting user into ModifiedBy and sets ModifiedOn, leaving the
            // row in place with IsActive false.
            Assert.True(groups.DeleteRecordDal(sub.GID, "ann"));
            GroupObject deleted = Assert.Single(groups.getinfofromdb(sub.GID));
            Assert.False(deleted.IsActive);
            Assert.Equal("ann", deleted.ModifiedBy);
            Assert.NotNull(deleted.ModifiedOn);
            // Once sub is inactive, ann's tree holds only top.
            Assert.Equal(new[] { top.GID }, groups.GetAllRecordsDal("ann").Select(g => g.GID));
            // GID 4 does not exist, so the delete answers false.
            Assert.False(groups.DeleteRecordDal(other.GID + 1, "ann"));
        }

        [Fact]
        public void SupervisorSeesRootGroupsAndAllForDropdown()
        {
            GroupObject top = AddGroup(0, 1, "Admin");
            GroupObject sub = AddGroup(top.GID, 2, "Admin");
            UserGroupDAL memberships = new UserGroupDAL();
            // User 5 joins sub first and top second.
            memberships.InsertRecordDAL(new UserGroupObject { UserID = 5, GID = sub.GID, IsActive = true });
            memberships.InsertRecordDAL(new UserGroupObject { UserID = 5, GID = top.GID, IsActive = true });

            // The show list drops any group that sits below another of user 5's groups, so sub is
            // left out under top.
            Assert.Equal(new[] { top.GID }, new GroupDAL().GetSupervisorRecordShowDal(5).Select(g => g.GID));
            // The dropdown answers every group user 5 belongs to, in the order the memberships
            // were added.
            Assert.Equal(new[] { sub.GID, top.GID }, new GroupDAL().GetSupervisorRecordDropdownDal(5).Select(g => g.GID));
        }

        [Fact]
        public void UserIsAddedToGroupFoundAndDeactivated()
        {
            UserGroupDAL memberships = new UserGroupDAL();
            UserObjects ann = AddUser("ann");
            UserObjects bob = AddUser("bob");
            GroupObject first = AddGroup(0, 1, "Admin");
            GroupObject second = AddGroup(0, 1, "Admin");
            Assert.True(memberships.InsertRecordDAL(new UserGroupObject { UserID = ann.UserID, GID = first.GID, IsActive = true }));
            memberships.InsertRecordDAL(new UserGroupObject { UserID = bob.UserID, GID = second.GID, IsActive = true });

            Assert.True(memberships.IsThisUserExistInThisGroupDAL(first.GID, ann.UserID));
            Assert.False(memberships.IsThisUserExistInThisGroupDAL(second.GID, ann.UserID));
            Assert.Equal(new[] { first.GID }, memberships.IsRecordInDbDAL(ann.UserID).Select(m => m.GID));
            Assert.Equal(new[] { "ann", "bob" }, memberships.GetUserUsingUserGroupDAL(new List<GroupObject> { first, second }).Select(u => u.UName));

            Assert.True(memberships.DeleteRecordDAL(first.GID));
            Assert.False(memberships.IsThisUserExistInThisGroupDAL(first.GID, ann.UserID));
            Assert.Empty(memberships.IsRecordInDbDAL(ann.UserID));
            Assert.True(Assert.Single(memberships.IsRecordInDbDAL(bob.UserID)).IsActive);
        }

        [Fact]
        public void ClientsAreTheUsersWithTheClientRole()
        {
            // With empty tables there are no clients, and the call answers an empty list rather
            // than null.
            Assert.Empty(new ComplexDAL().GetClient());
            // Seeds the roles so that RoleID 2 is Client.
            new RoleDAL().checkroletableDAL();
            UserObjects ann = AddUser("ann");
            UserObjects bob = AddUser("bob");
            UserRoleDAL userRoles = new UserRoleDAL();
            userRoles.InsertRecordDAL(new UserRoleObject { UserID = ann.UserID, RoleID = 2, IsActive = true });
            userRoles.InsertRecordDAL(new UserRoleObject { UserID = bob.UserID, RoleID = 3, IsActive = true });
            // An assignment for user 99, who has no user row, adds no client.
            userRoles.InsertRecordDAL(new UserRoleObject { UserID = 99, RoleID = 2, IsActive = true });

            // Only ann holds role 2; bob holds role 3.
            Assert.Equal(new[] { "ann" }, new ComplexDAL().GetClient().Select(u => u.UName));
        }

        [Fact]
        public void ConfigurationSettingIsSavedAndRead()
        {
            ConfigurationSettingDAL settings = new ConfigurationSettingDAL();
            // User 4 gets row 1 as inactive and row 2 as active.
            Assert.True(settings.InsertRecordDAL(new ConfigurationSettingObject { UserID = 4, IsActive = false }));
            settings.InsertRecordDAL(new ConfigurationSettingObject { UserID = 4, IsActive = true });

            ConfigurationSettingObject setting = settings.GetConfigurationFromDBDAL(new UserObjects { UserID = 4 });
            // The lookup answers row 2, which is both the later row and the only active setting
            // for user 4.
            Assert.Equal(2, setting.ConfigurationSettingID);
            // User 5 has no setting, so the answer is null.
            Assert.Null(settings.GetConfigurationFromDBDAL(new UserObjects { UserID = 5 }));
        }

        [Fact]
        public void ProfileIsCreatedThenUpdated()
        {
            UserProfileDAL profiles = new UserProfileDAL();
            // Before any save there is no profile for user 3, so the read answers null.
            Assert.Null(profiles.getProfilefromdb(3));
            // With no row for user 3 yet, the update inserts one.
            profiles.updateinfoIndb(new ProfileObject { UserID = 3, UName = "ann", ImgUrl = "a.png", Age = 30, Profession = "nurse" }, 3);
            Assert.Equal("nurse", profiles.getProfilefromdb(3).Profession);

            // A second save for the same user rewrites that row instead of adding a new one.
            profiles.updateinfoIndb(new ProfileObject { UserID = 3, UName = "ann", ImgUrl = "b.png", Age = 31, Profession = "doctor" }, 3);
            ProfileObject profile = Assert.Single(Rows<ProfileObject>());
            Assert.Equal("b.png doctor 31", profile.ImgUrl + " " + profile.Profession + " " + profile.Age);
        }

        [Fact]
        public void ProcessesAndImagesAreSavedAndListedByUser()
        {
            ProcessDataDAL data = new ProcessDataDAL();
            // One call saves the whole list and answers true; user 2's row is saved as well, as
            // the final count shows.
            Assert.True(data.Insertlist1(new List<ProcessObject> { new ProcessObject { ProcessName = "zsh", UserId = 1 }, new ProcessObject { ProcessName = "bash", UserId = 1 }, new ProcessObject { ProcessName = "vim", UserId = 2 } }));
            Assert.True(data.Insertimg(new ImgObject { UserID = 1 }));
            data.Insertimg(new ImgObject { UserID = 2 });

            // User 1's processes come back as bash, then zsh, although zsh was inserted first.
            Assert.Equal(new[] { "bash", "zsh" }, data.GetUserRecord(1).Select(p => p.ProcessName));
            // Only image 1 belongs to user 1.
            Assert.Equal(1, Assert.Single(data.getImagesFromDb(1)).ImgID);
            Assert.Equal(3, Rows<ProcessObject>().Count);
        }
    }
}
