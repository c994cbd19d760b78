/*
 * Defines two person-kind enumerations, each member with a UI caption and image. DruhOsobyEnum has
 * eight kinds. DruhOsobySubjektEnum has three, and its first two share values with the first enum.
 */
namespace IRMonitor.Module.BusinessObjects {
    using System.ComponentModel;
    using DevExpress.ExpressApp;
    using DevExpress.Xpo;
    using DevExpress.Persistent.Base;
    using DevExpress.Persistent.BaseImpl;
    using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

    /// <summary>
    /// Values step by 10, which leaves gaps for new kinds. A persisted property of this type stores
    /// the integer, so existing values are fixed.
    /// </summary>
    public enum DruhOsobyEnum : int {
        [DisplayName("Fyzická osoba"), ImageName("BO_Person")]
        FyzickaOsoba = 0,

        [DisplayName("Právnická osoba"), ImageName("BO_Organization")]
        PravnickaOsoba = 10,

        [DisplayName("Insolvenční správce"), ImageName("BO_Position")]
        InsolvencniSpravce = 20,

        [DisplayName("Organizace resortu"), ImageName("BO_Product_Group")]
        OrganizaceResortu = 30,

        [DisplayName("Podnikatel"), ImageName("BO_Customer")]
        Podnikatel = 40,

        [DisplayName("Policie"), ImageName("Action_Workflow_Deactivate")]
        Policie = 50,

        [DisplayName("Správce konkursní podstaty"), ImageName("BO_Opportunity")]
        SpravceKonkursniPodstaty = 60,

        [DisplayName("Advokát"), ImageName("BO_Lead")]
        Advokat= 70
    }

    /// <summary>
    /// Values 0 and 10 mean the same kinds as in DruhOsobyEnum, but 20 means a different kind here.
    /// A numeric cast between the two enums therefore keeps its meaning only for 0 and 10.
    /// </summary>
    public enum DruhOsobySubjektEnum : int {
        [DisplayName("Fyzická osoba"), ImageName("BO_Person")]
        FyzickaOsoba = 0,

        [DisplayName("Právnická osoba"), ImageName("BO_Organization")]
        PravnickaOsoba = 10,

        [DisplayName("Zaměstnanec"), ImageName("BO_Employee")]
        Zamestnanec = 20
    }
}
