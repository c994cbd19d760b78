/*
 * Database updater whose post-schema-update step only calls the base implementation, so it makes
 * no data changes of its own.
 */
using System;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Updating;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Data.Filtering.Helpers;
using IRMonitor.SubjectCheck;

namespace IRMonitor.Module.Win
{
    public class Updater : ModuleUpdater
    {
        /// <summary>
        /// Passes the object space and the current database version straight to ModuleUpdater.
        /// </summary>
        public Updater(IObjectSpace objectSpace, Version currentDBVersion) :
            base(objectSpace, currentDBVersion)
        { }

        public override void UpdateDatabaseAfterUpdateSchema()
        {
            base.UpdateDatabaseAfterUpdateSchema();
        }
    }
}
