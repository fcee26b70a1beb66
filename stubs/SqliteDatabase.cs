// Stand-in for the SQL Server database that MyDbContext was written for: Entity Framework 6 runs
// on a SQLite file through System.Data.SQLite (its native library ships for linux-x64 only). The
// file is the one named by the environment variable PMS_DB_PATH, by default pms.db in the working
// folder; a file that holds no tables gets the library's schema.sql.
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;
using System.Linq;
using EVROTRA.JALLEBEX.PMS.DAL;

namespace EVROTRA.JALLEBEX.PMS.Stubs
{
    public class SqliteDatabase : DbConfiguration, IDbConnectionFactory, IDatabaseInitializer<MyDbContext>
    {
        /// <summary>
        /// Sets the stand-in going; call it before the first MyDbContext is made.
        /// </summary>
        public static void Start()
        {
            DbConfiguration.SetConfiguration(new SqliteDatabase());
        }

        public static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PMS_DB_PATH") ?? "pms.db"; }
        }

        public SqliteDatabase()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetDefaultConnectionFactory(this);
            SetDatabaseInitializer<MyDbContext>(this);
        }

        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new SQLiteConnection("Data Source=" + FilePath);
        }

        public void InitializeDatabase(MyDbContext context)
        {
            if (context.Database.SqlQuery<long>("SELECT count(*) FROM sqlite_master WHERE type = 'table'").Single() == 0)
            {
                context.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            }
        }
    }
}
