/*
 * Lists the address kinds, each with a UI caption and image. A property of this type is persisted
 * as its integer value, so the existing numbers must not change.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace IRMonitor.Module.BusinessObjects {
    public enum DruhAdresyEnum : int
    {
        [DisplayName("Trvalá adresa"), ImageName("BO_Address")]
        Trvala= 0,

        [DisplayName("Sídlo organizace"), ImageName("BO_Organization")]
        SidloOrganizace = 10,

        [DisplayName("Sídlo firmy"), ImageName("BO_Organization")]
        SidloFirmy = 20
    }
}
