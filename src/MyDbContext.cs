/*
 * Entity Framework context exposing one DbSet per entity; GroupDAL creates and disposes an
 * instance in each database method. With no constructor defined, Entity Framework finds the
 * connection by convention from the context's name.
 */
using EVROTRA.JALLEBEX.PMS.Entities;
using System.Data.Entity;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
  public class MyDbContext:DbContext
    {
        public DbSet<ProcessObject> ProcessData { get; set; }
        public DbSet<ImgObject> ImgData { get; set; }
        public DbSet<UserObjects> User { get; set; }
        public DbSet<ConfigurationSettingObject> Configurations { get; set; }
        public DbSet<PermissionObject> Permission { get; set; }
        public DbSet<RoleObject> Roles { get; set; }
        public DbSet<RolePermissionObject> RolePermission { get; set; }
        public DbSet<UserRoleObject> UserRole { get; set; }
        public DbSet<UserGroupObject> UserGroup { get; set; }
        public DbSet<GroupObject> Group { get; set; }
        public DbSet<ProfileObject> UserProfile { get; set; }
    }
}
