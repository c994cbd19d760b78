/*
 * Seeds and patches data after each schema update. It makes sure an administrator SimpleUser
 * exists, along with one IRMonitorServiceSettings, one EACSettings and one
 * ApplicationStartUpSettings under a fixed key, and it gives unnamed ImportModuleSettings
 * sequential names. Each seed step first looks for an existing object, so running the updater
 * again adds no duplicates. All changes stay pending in the object space until the single
 * CommitChanges at the end.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Security.Strategy;
using DevExpress.ExpressApp.Updating;
using DevExpress.Persistent.BaseImpl;
using IRMonitor.Module.BusinessObjects;
using System.Collections.Generic;

namespace IRMonitor.Module
{
    public class Updater : ModuleUpdater
    {
        public Updater(IObjectSpace objectSpace, Version currentDBVersion) :
            base(objectSpace, currentDBVersion)
        {
        }
        
        public override void UpdateDatabaseAfterUpdateSchema()
        {
            base.UpdateDatabaseAfterUpdateSchema();
            // The check matches on user name only, so if the administrator is renamed, a new one
            // is created on the next update.
            if (ObjectSpace.FindObject<SimpleUser>(new BinaryOperator("UserName", "Administrator")) == null)
            {
                SimpleUser adminUser = ObjectSpace.CreateObject<SimpleUser>();
                adminUser.UserName = "Administrator";
                adminUser.FullName = "Administrátor";
                adminUser.IsActive = true;
                adminUser.IsAdministrator = true;
                adminUser.ChangePasswordOnFirstLogon = false;
                // Set a password if the standard authentication type is used
                adminUser.SetPassword("administrator");
                adminUser.Save();
            }


            // Any existing row counts, so the default of 60 is written only when the table is
            // empty and existing values are never overwritten.
            if (ObjectSpace.GetObjects<IRMonitorServiceSettings>().FirstOrDefault() == null)
            {
                IRMonitorServiceSettings set = ObjectSpace.CreateObject<IRMonitorServiceSettings>();
                set.IntervalOvereni = 60;
                set.Save();
            }

            if (ObjectSpace.GetObjects<EACSettings>().FirstOrDefault() == null)
            {
                EACSettings set = ObjectSpace.CreateObject<EACSettings>();
                set.SpoustetAutomatickyPoStartuWindows = false;
                set.VkladatSubjektyDoAplikaceIRMonitor = true;
                set.StahovatZARES = true;
                set.VkladatDoIRMPokudNeniVARES = false;
                set.Save();
            }

            IList<ImportModuleSettings> ims = ObjectSpace.GetObjects<ImportModuleSettings>();
            // The counter advances only when a name is assigned. With three records where the
            // first and third are unnamed, they become "Import #1" and "Import #2". Numbering
            // restarts at 1 on every run.
            int iC = 1;
            foreach (ImportModuleSettings imodS in ims)
            {
                if (string.IsNullOrEmpty(imodS.Nazev))
                {
                    imodS.Nazev = "Import #" + iC.ToString();
                    imodS.Save();
                    iC++;
                }
            }

            //Startup settings
            if (ObjectSpace.GetObjectByKey<ApplicationStartUpSettings>(new Guid(0x1, 0x2, 0x3, 0x4, 0x5, 0x6, 0x7, 0x8, 0x9, 0xa, 0xb)) == null)
            {
                ApplicationStartUpSettings sus = ObjectSpace.CreateObject<ApplicationStartUpSettings>();
                // The Oid is the same constant used in the lookup above, so the next run finds
                // this record and skips creating it.
                sus.Oid = new Guid(0x1, 0x2, 0x3, 0x4, 0x5, 0x6, 0x7, 0x8, 0x9, 0xa, 0xb);
                sus.MinimalizovatDoTray = false;
                sus.SpoustetMinimalizovane = false;
                sus.Save();
            }

            ObjectSpace.CommitChanges();
        }
    }
   
}
