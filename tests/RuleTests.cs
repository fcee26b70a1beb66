/*
 * Tests single rules that the job tests rely on, each through its own small scenario on the empty
 * tables from DatabaseTest. They cover seeding that skips any table already holding rows, the
 * conditions for desktop login, and the answer when deleting an unknown user. They also cover how
 * the group tree picks its roots and prunes deactivated branches, how the supervisor view chooses
 * root groups, and which permission IDs get names.
 */
using System.Collections.Generic;
using System.Linq;
using EVROTRA.JALLEBEX.PMS.Entities;
using Xunit;

namespace EVROTRA.JALLEBEX.PMS.DAL.Tests
{
    /// <summary>
    /// The rules the jobs rest on, each a path of its own.
    /// </summary>
    public class RuleTests : DatabaseTest
    {
        [Fact]
        public void SeedingAddsNothingToATableThatHoldsRows()
        {
            // One row in a table, even an inactive one or one unrelated to the seed data, is
            // enough to stop that table from being seeded.
            new RoleDAL().InsertRecordDal(new RoleObject { RoleName = "Owner", IsActive = false });
            new PermissionDAL().InsertRecordDal(new PermissionObject { PermissionName = "Export", IsActive = false });
            new RolePermissionDAL().InsertRecordDal(new RolePermissionObject { RoleID = 9, PermissionID = 9 });
            JobTests.AddUser("ann");
            new UserRoleDAL().InsertRecordDAL(new UserRoleObject { UserID = 9, RoleID = 9 });

            // Seeding checks each table on its own: the user table holds ann but no Admin, yet no
            // Admin is added.
            JobTests.Seed();

            Assert.Equal("Owner", Assert.Single(Rows<RoleObject>()).RoleName);
            Assert.Equal("Export", Assert.Single(Rows<PermissionObject>()).PermissionName);
            Assert.Equal(9, Assert.Single(Rows<RolePermissionObject>()).RoleID);
            Assert.Equal("ann", Assert.Single(Rows<UserObjects>()).UName);
            Assert.Equal(9, Assert.Single(Rows<UserRoleObject>()).UserID);
        }

        [Fact]
        public void DesktopLoginNeedsPasswordAndMachine()
        {
            new UserDataDAL().CheckAdminRecord();
            UserDataDAL users = new UserDataDAL();

            // A password that is one character short fails, and so does the right password from a
            // machine other than Default.
            Assert.Null(users.Logindeskdal(new UserObjects { UName = "Admin", Password = "Admin1", MachineName = "Default" }));
            Assert.Null(users.Logindeskdal(new UserObjects { UName = "Admin", Password = "Admin12", MachineName = "Other" }));
        }

        [Fact]
        public void DeletingAMissingUserAnswersOne()
        {
            JobTests.AddUser("ann");

            // No user named bob exists, so the call answers 1 instead of 2, and ann's row stays.
            Assert.Equal(1, new UserDataDAL().DelRecordFromDbDal("bob"));
            Assert.Single(Rows<UserObjects>());
        }

        [Fact]
        public void GroupTreeStartsAtTheUsersLevelOneGroupsAndSkipsDeactivated()
        {
            // Builds ann's root with a child and grandchild made by bob, a branch under the root
            // that is later deactivated along with its own child, and bob's root with a level-two
            // group made by ann.
            GroupObject top = JobTests.AddGroup(0, 1, "ann");
            GroupObject child = JobTests.AddGroup(top.GID, 2, "bob");
            GroupObject grandchild = JobTests.AddGroup(child.GID, 3, "bob");
            GroupObject deactivated = JobTests.AddGroup(top.GID, 2, "ann");
            JobTests.AddGroup(deactivated.GID, 3, "ann");
            GroupObject othersTop = JobTests.AddGroup(0, 1, "bob");
            JobTests.AddGroup(othersTop.GID, 2, "ann");
            new GroupDAL().DeleteRecordDal(deactivated.GID, "ann");

            // The tree starts only from level-one groups created by ann and follows children made
            // by anyone. The deactivated group and its child are left out, and ann's group under
            // bob's root is never reached.
            Assert.Equal(new[] { top.GID, child.GID, grandchild.GID }, new GroupDAL().GetAllRecordsDal("ann").Select(g => g.GID));
        }

        [Fact]
        public void SupervisorRootsDropEveryDepthUnderTheUsersGroupsAndKeepOrphans()
        {
            GroupObject top = JobTests.AddGroup(0, 1, "Admin");
            GroupObject child = JobTests.AddGroup(top.GID, 2, "Admin");
            GroupObject grandchild = JobTests.AddGroup(child.GID, 3, "Admin");
            GroupObject otherTop = JobTests.AddGroup(0, 1, "Admin");
            GroupObject otherChild = JobTests.AddGroup(otherTop.GID, 2, "Admin");
            UserGroupDAL memberships = new UserGroupDAL();
            // User 5 joins the grandchild, child and top of one branch, but only the child of the
            // other.
            foreach (GroupObject group in new[] { grandchild, child, top, otherChild })
            {
                memberships.InsertRecordDAL(new UserGroupObject { UserID = 5, GID = group.GID, IsActive = true });
            }

            // Groups below another of user 5's groups are dropped at every depth, so child and
            // grandchild go; otherChild stays because its parent otherTop is not among them.
            Assert.Equal(new[] { top.GID, otherChild.GID }, new GroupDAL().GetSupervisorRecordShowDal(5).Select(g => g.GID));
        }

        [Fact]
        public void PermissionIdOutsideOneToThirteenNamesNothing()
        {
            // IDs 0 and 14 lie outside 1 to 13 and are skipped without failing the call, while 13
            // still gets a permission although the table is empty.
            List<RolePermissionObject> links = new List<RolePermissionObject> { new RolePermissionObject { PermissionID = 0 }, new RolePermissionObject { PermissionID = 13 }, new RolePermissionObject { PermissionID = 14 } };

            Assert.Equal(new[] { 13 }, new PermissionDAL().IsRecordInDbDal(links).Select(p => p.PermissionID));
        }
    }
}
