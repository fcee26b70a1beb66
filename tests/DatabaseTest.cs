/*
 * Gives every test one SQLite file in the temp folder and wipes its tables before each test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVROTRA.JALLEBEX.PMS.DAL;
using EVROTRA.JALLEBEX.PMS.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVROTRA.JALLEBEX.PMS.DAL.Tests
{
    /// <summary>
    /// MyDbContext takes no connection, so all tests share one SQLite file; each starts from empty
    /// tables, numbered from 1 again.
    /// </summary>
    public abstract class DatabaseTest
    {
        static DatabaseTest()
        {
            // Runs once before any test. The old file is deleted so that its schema is built
            // again, and PMS_DB_PATH must be set before Start, because SqliteDatabase.FilePath
            // reads it for every connection.
            string path = Path.Combine(Path.GetTempPath(), "pms-tests.db");
            File.Delete(path);
            Environment.SetEnvironmentVariable("PMS_DB_PATH", path);
            SqliteDatabase.Start();
        }

        protected DatabaseTest()
        {
            using (MyDbContext db = new MyDbContext())
            {
                // ToList reads all the table names before any delete runs, so the query is
                // finished first.
                foreach (string table in db.Database.SqlQuery<string>("SELECT name FROM sqlite_master WHERE type = 'table'").ToList())
                {
                    db.Database.ExecuteSqlCommand("DELETE FROM " + table);
                }
            }
        }

        protected static List<T> Rows<T>() where T : class
        {
            // A new context, disposed after ToList, reads the rows exactly as the DAL calls stored
            // them.
            using (MyDbContext db = new MyDbContext())
            {
                return db.Set<T>().ToList();
            }
        }
    }
}
