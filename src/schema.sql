-- The tables behind MyDbContext, one for each entity class, as Entity Framework names them.
CREATE TABLE UserObjects (UserID INTEGER PRIMARY KEY AUTOINCREMENT, UName nvarchar, Password nvarchar, MachineName nvarchar, CreatedBy nvarchar, CreatedOn datetime NOT NULL, IsActive bit NOT NULL);
CREATE TABLE RoleObjects (RoleID INTEGER PRIMARY KEY AUTOINCREMENT, RoleName nvarchar, IsActive bit NOT NULL);
CREATE TABLE PermissionObjects (PermissionID INTEGER PRIMARY KEY AUTOINCREMENT, PermissionName nvarchar, IsActive bit NOT NULL);
CREATE TABLE RolePermissionObjects (RolePermissionID INTEGER PRIMARY KEY AUTOINCREMENT, RoleID int NOT NULL, PermissionID int NOT NULL, IsActive bit NOT NULL);
CREATE TABLE UserRoleObjects (UserRoleID INTEGER PRIMARY KEY AUTOINCREMENT, UserID int NOT NULL, RoleID int NOT NULL, IsActive bit NOT NULL);
CREATE TABLE GroupObjects (GID INTEGER PRIMARY KEY AUTOINCREMENT, ParentGID int, Level int, CreatedBy nvarchar, IsActive bit NOT NULL, ModifiedBy nvarchar, ModifiedOn datetime);
CREATE TABLE UserGroupObjects (UserGroupID INTEGER PRIMARY KEY AUTOINCREMENT, UserID int NOT NULL, GID int NOT NULL, IsActive bit NOT NULL);
CREATE TABLE ConfigurationSettingObjects (ConfigurationSettingID INTEGER PRIMARY KEY AUTOINCREMENT, UserID int NOT NULL, IsActive bit NOT NULL);
CREATE TABLE ProfileObjects (ProfileID INTEGER PRIMARY KEY AUTOINCREMENT, UserID int NOT NULL, UName nvarchar, ImgUrl nvarchar, Age int NOT NULL, Profession nvarchar);
CREATE TABLE ProcessObjects (ProcessID INTEGER PRIMARY KEY AUTOINCREMENT, ProcessName nvarchar, UserId int NOT NULL);
CREATE TABLE ImgObjects (ImgID INTEGER PRIMARY KEY AUTOINCREMENT, UserID int NOT NULL);
