/*
 * Seeds and repairs the module's settings records after each schema update.
 * UpdateDatabaseAfterUpdateSchema creates the proxy settings and download settings objects with
 * default values when none exist. Otherwise it replaces an attachment folder that is empty,
 * missing or not writable, and an empty attachment name template. WritePermCheck tests writability
 * by creating and deleting a temporary file. All changes are committed together at the end.
 */
using System;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Updating;
using IRMonitor.JournalSync.BusinessObjects;
using DevExpress.Xpo;
using System.IO;

namespace IRMonitor.JournalSync
{
    public class Updater : ModuleUpdater
    {
        public Updater(IObjectSpace objectSpace, Version currentDBVersion)
            : base(objectSpace, currentDBVersion)
        {
        }

        public override void UpdateDatabaseAfterUpdateSchema()
        {
            base.UpdateDatabaseAfterUpdateSchema();

            // zkontrolovat tabulku nastaveni pro proxy
            JournalSyncModuleProxySettings js = ObjectSpace.GetObjects<JournalSyncModuleProxySettings>().FirstOrDefault();
            if (js == null)
            {
                // vytvoreni
                js = ObjectSpace.CreateObject<JournalSyncModuleProxySettings>();
                // nastaveni defaulnich hodnot
                js.NepouzivatProxyProLokalniAdresy = true;
                js.PouzitProxyServer = false;
                js.Save();
            }

            // nastaveni stazeni
            JournalSyncModuleSettings jss = ObjectSpace.GetObjects<JournalSyncModuleSettings>().FirstOrDefault();
            if (jss == null)
            {
                // vytvoreni
                jss = ObjectSpace.CreateObject<JournalSyncModuleSettings>();
                // nastaveni defaulnich hodnot
                jss.AutomatickyStahovat = true;
                jss.Minuty = 60;
                jss.VysledekDelkaZobrazeni = 5;
                jss.NezobrazovatPrubeh = false;
                jss.NezobrazovatVysledek = false;

                jss.AutomatickyStahovatPocetDni = 3;
                // The attachment folder defaults to the user's documents folder.
                jss.CestaKPriloham = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                jss.AutomatickyNazevPrilohy = true;
                jss.NazevPrilohy = "[SZ]_[ODD]_[UD]_[DAT]_IRMonitor";

                jss.Save();
            }
            else
            {
                // je mozna potreba nejake doplneni novych hodnot
                if (string.IsNullOrEmpty(jss.CestaKPriloham) || !Directory.Exists(jss.CestaKPriloham) || !WritePermCheck(jss.CestaKPriloham))
                {
                    jss.CestaKPriloham = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    jss.Save();
                }
                if (string.IsNullOrEmpty(jss.NazevPrilohy))
                {
                    jss.AutomatickyNazevPrilohy = true;
                    jss.NazevPrilohy = "[SZ]_[ODD]_[UD]_[DAT]_IRMonitor";
                    jss.Save();
                }
                    
            }
            jss = ObjectSpace.GetObjects<JournalSyncModuleSettings>().FirstOrDefault();

            // Persists the created or repaired settings objects together.
            ObjectSpace.CommitChanges();
        }

        /// <summary>
        /// Returns true only if a file can actually be written into dir. The GUID name avoids
        /// clashing with an existing file, and the file is deleted whether or not the write
        /// succeeded. Errors from File.Delete are not caught here.
        /// </summary>
        private static bool WritePermCheck(String dir)
        {
            if (string.IsNullOrEmpty(dir))
                return false;

            bool ret = true;
            string testFilePath = Path.Combine(dir, Guid.NewGuid().ToString() + ".tmp");
            try
            {
                File.WriteAllText(testFilePath, "Write permission test");
            }
            catch
            {
                ret = false;
            }
            if (File.Exists(testFilePath))
                File.Delete(testFilePath);
            return ret;
        }
    }
}
