/*
 * Reads and writes group records through Entity Framework, opening a new MyDbContext in each
 * database method, so no context state is shared between calls. Hierarchy queries load a flat list
 * of groups and then follow ParentGID links in memory: getTopGroups picks a user's level-one
 * groups, getHierarchy appends every descendant, and getSuperVisorRootGroup uses the same walk to
 * drop groups that sit under another group in the list. Deletion only clears IsActive, which
 * GetAllRecordsDal filters on and the other readers do not.
 */
using EVROTRA.JALLEBEX.PMS.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
    public class GroupDAL
    {
        public bool InsertRecordDal(GroupObject obj)
        {
            using (var dc = new MyDbContext())
            {
                dc.Group.Add(obj);
                dc.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// IsActive is filtered in the database and the tree is built in memory; descendants of the
        /// user's level-one groups are included whoever created them.
        /// </summary>
        public List<GroupObject> GetAllRecordsDal(String UName)
        {
            List<GroupObject> list = new List<GroupObject>();
            using (var dc = new MyDbContext())
            {
                list = dc.Group.Select(x => x).Where(x => x.IsActive == true).ToList();
            }
            list = getTopGroups(list, UName);
            return list;
        }
        List<GroupObject> getTopGroups(List<GroupObject> GroupList, String UName)
        {
            List<GroupObject> templist = new List<GroupObject>();

            foreach (GroupObject item in GroupList)
            {
                if (item.CreatedBy == UName)
                {
                    // Only level-one groups seed the walk; a null Level already fails the first
                    // comparison.
                    if (item.Level == 1 && item.Level != null)
                    {

                        templist.Add(item);
                    }
                }
            }
            return getHierarchy(GroupList, templist);
        }
        List<GroupObject> getHierarchy(List<GroupObject> GroupList, List<GroupObject> templist)
        {

            // Count is re-read on every pass, so appended children are visited too, giving a
            // breadth-first walk: seed [A] gains A's child B, then B's child C, ending as [A, B,
            // C].
            for (int i = 0; i < templist.Count; i++)
            {

                List<GroupObject> list = getChildGroups(templist[i].GID, GroupList);
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        templist.Add(item);
                    }
                }
            }
            return templist;
        }
        List<GroupObject> getChildGroups(int ParentGid, List<GroupObject> list)
        {
            List<GroupObject> templist = new List<GroupObject>();
            foreach (var item in list)
            {
                if (item.ParentGID == ParentGid && item.ParentGID != null)
                {
                    templist.Add(item);
                }
            }
            // Null rather than an empty list is returned when nothing matches, which is why
            // getHierarchy checks for null.
            if (templist.Count > 0)
            {

                return templist;
            }
            return null;
        }
        private List<GroupObject> getSuperVisorRootGroup(List<GroupObject> GroupList)
        {
            // Ordering by Level makes lower-level groups come first, and LINQ sorts null Levels
            // ahead of all values.
            List<GroupObject> templist = GroupList.OrderBy(x => x.Level).ToList();
            for (int i = 0; i < templist.Count; i++)
            {
                List<GroupObject> templist2 = new List<GroupObject>();
                templist2.Add(templist[i]);
                templist2 = getHierarchy(templist, templist2);
                // Index 0 is the group itself, and every later entry is a descendant that gets
                // removed, so later passes skip it. Example: sorted [A, B, D, C] with B under A
                // and C under B becomes [A, D] after i = 0.
                for (int j = 0; j < templist2.Count; j++)
                {
                    if (j > 0)
                    {
                        templist.Remove(templist2[j]);
                    }
                }
                templist2.Clear();
            }

            return templist;
        }
        public List<GroupObject> GetSupervisorRecordShowDal(int uid)
        {
            List<GroupObject> list = new List<GroupObject>();
            List<UserGroupObject> userlist = new List<UserGroupObject>();
            using (MyDbContext dc = new MyDbContext())
            {
                userlist = dc.UserGroup.Select(x => x).Where(x => x.UserID == uid).ToList();
                foreach (UserGroupObject usergroupobj in userlist)
                {
                    // First throws when a membership points to a missing group; inactive groups
                    // are not filtered out.
                    var group = dc.Group.Select(x => x).Where(x => x.GID == usergroupobj.GID).First();
                    list.Add(group);
                }
            }
            // Unlike GetSupervisorRecordDropdownDal, which returns every membership group, this
            // keeps only groups with no ancestor in the list.
            return getSuperVisorRootGroup(list);
        }

        public List<GroupObject> GetSupervisorRecordDropdownDal(int uid)
        {
            List<GroupObject> list = new List<GroupObject>();
            List<UserGroupObject> userlist = new List<UserGroupObject>();
            using (MyDbContext dc = new MyDbContext())
            {
                userlist = dc.UserGroup.Select(x => x).Where(x => x.UserID == uid).ToList();
                foreach (UserGroupObject usergroupobj in userlist)
                {
                    var group = dc.Group.Select(x => x).Where(x => x.GID == usergroupobj.GID).First();
                    list.Add(group);
                }
            }
            return list;
        }
        public bool DeleteRecordDal(int id, String modifiedby)
        {
            using (var dc = new MyDbContext())
            {
                // An unknown key gives null and is reported as false; the row is kept, and marking
                // it inactive is what makes GetAllRecordsDal stop returning it.
                var group = dc.Group.Find(id);
                if (group == null)
                    return false;
                group.IsActive = false;
                group.ModifiedBy = modifiedby;
                group.ModifiedOn = DateTime.Now;
                dc.SaveChanges();
                return true;
            }
        }
        public List<GroupObject> GetGroupOfUserDal(String UId)
        {

            using (var dc = new MyDbContext())
            {
                List<GroupObject> list = dc.Group.Where(x => x.CreatedBy == UId).ToList();
                return list;
            }
        }
        public List<GroupObject> GetSubGroupDAL(int? PGID)
        {
            using (var dc = new MyDbContext())
            {
                List<GroupObject> list = dc.Group.Where(x => x.ParentGID == PGID).ToList();
                return list;
            }

        }
        public List<UserObjects> GetSubGroupUserDAL(int? PGID)
        {
            using (var dc = new MyDbContext())
            {
                List<UserGroupObject> list = dc.UserGroup.Where(x => x.GID == PGID).ToList();
                List<UserObjects> ulist = new List<UserObjects>();
                UserObjects uobj;
                foreach (var usergroupobj in list)
                {
                    // One query runs per membership; a membership whose user row is missing adds a
                    // null entry.
                    uobj = dc.User.Where(x => x.UserID == usergroupobj.UserID).FirstOrDefault();
                    ulist.Add(uobj);
                    
                }
                return ulist;
            }
        }
        public List<GroupObject> GetAllfromdb()
        {
            using (var dc = new MyDbContext())
            {
                // Inactive groups are included.
                var list = dc.Group.OrderBy(a => a.ParentGID).ToList();
                return list;
            }
        }
        public List<GroupObject> getinfofromdb(int gid)
        {
            using (var dc = new MyDbContext())
            {

                // The list is empty when no group has this GID.
                var g = dc.Group.Where(x => x.GID == gid).ToList();
                return g;
            }
        }

    }
}
