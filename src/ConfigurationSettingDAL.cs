/*
 * Stores and loads per-user configuration records, each call using its own short-lived
 * MyDbContext.
 */
using System.Linq;
using EVROTRA.JALLEBEX.PMS.Entities;

namespace EVROTRA.JALLEBEX.PMS.DAL
{
    public class ConfigurationSettingDAL
    {
        #region Functions

        /// <summary>
        /// Insert Data Into Configuration Table
        /// </summary>
        public bool InsertRecordDAL(ConfigurationSettingObject csobj)
        {
            using (MyDbContext db = new MyDbContext())
            {
                db.Configurations.Add(csobj);
                // Because SaveChanges runs before the return, true is returned only after the
                // insert is saved; a failing save throws instead of returning false.
                db.SaveChanges();
                return true;
            }
        }



        /// <summary>
        /// Get Record from database
        /// </summary>
        public ConfigurationSettingObject GetConfigurationFromDBDAL(UserObjects uobj)
        {
            using (MyDbContext db = new MyDbContext())
            {
                // Inactive records are ignored; if no active row matches, null is returned.
                ConfigurationSettingObject configobj = db.Configurations.Where(x => x.UserID == uobj.UserID && x.IsActive == true).FirstOrDefault();
                if (configobj != null)
                {
                    return configobj;
                }
                return null;
            }
        }
        #endregion
    }
}
