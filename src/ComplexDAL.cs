/*
 * Reads users and groups, each method opening and disposing its own MyDbContext, so every list is
 * materialized with ToList before the context closes. Clients are found through the "Client"
 * role's user-role links. Top-level groups are those a user created with ParentGID 0. A group's
 * child groups and members are looked up by its ID.
 */
using EVROTRA.JALLEBEX.PMS.Entities;
using System.Collections.Generic;
using System.Linq;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
    #region Functions

    public class ComplexDAL
    {
        public List<UserObjects> GetClient()
        {
            using (MyDbContext db = new MyDbContext())
            {
                // If several roles are named "Client", only the first one found is used.
                var clientrole = db.Roles.Where(x => x.RoleName == "Client").FirstOrDefault();

                // With no "Client" role there are no clients.
                if (clientrole == null)
                {
                    return new List<UserObjects>();
                }
                List<UserRoleObject> listclient = db.UserRole.Where(x => x.RoleID == clientrole.RoleID).ToList();

                List<UserObjects> lsuserobj = new List<UserObjects>();
                // Each link costs a separate Find lookup, so N client links mean N more queries;
                // links whose user no longer exists are skipped.
                foreach (UserRoleObject data in listclient)
                {
                    UserObjects uo = db.User.Find(data.UserID);
                    if (uo != null) { lsuserobj.Add(uo); }
                }
                return lsuserobj;
            }
        }

        public List<GroupObject> GetGroupsDAL(string UName)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // ParentGID 0 marks a root group; passing a root's ID to GetSubGroupDAL lists its
                // children.
                List<GroupObject> llGroup = db.Group.Where(x => x.CreatedBy == UName && x.ParentGID == 0).ToList();
                return llGroup;
            }
        }

        public List<GroupObject> GetSubGroupDAL(int? PGID)
        {
            using (MyDbContext db = new MyDbContext())
            {
                List<GroupObject> llGroup = db.Group.Where(x => x.ParentGID == PGID).ToList();
                return llGroup;
            }
        }

        public List<UserObjects> GetSubGroupUserDAL(int? PGID)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // These are the member links for group PGID; each one triggers its own user query
                // below.
                List<UserGroupObject> llUserGroup = db.UserGroup.Where(x => x.GID == PGID).ToList();

                List<UserObjects> listuserobj = new List<UserObjects>();
                foreach (UserGroupObject data in llUserGroup)
                {
                    UserObjects uo = db.User.Where(x => x.UserID == data.UserID).FirstOrDefault();
                    listuserobj.Add(uo);

                }
                return listuserobj;
            }
        }


    }
    #endregion

}
