/*
 * Declares XPO persistent objects for application-wide settings, start-up options and a stored
 * filter over SubjektZaznamUdalost records. It also declares two static converters that map text
 * codes to DruhAdresyEnum and DruhOsobyEnum values. The persistent classes hold no logic beyond
 * their properties. Each setter goes through SetPropertyValue, so the session sees the change and
 * writes it on the next commit. The converters need no session and work on plain strings. Both
 * fall back to a default member when the input is null, empty or not one of their codes.
 */
using System;
using System.Reflection;

using DevExpress.Xpo;
using DevExpress.Xpo.Metadata.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Helpers;
using DevExpress.ExpressApp.DC.Xpo;
using DevExpress.ExpressApp.Updating;

using DevExpress.Utils;
using DevExpress.Data.Filtering.Exceptions;

using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// Persistent record with a boolean flag and a free-form version string; both are plain
    /// change-tracked fields with no validation.
    /// </summary>
    [ImageName("system-software-update")]
    [System.ComponentModel.DisplayName("Nastavení aplikace")]
    public class ApplicationSettings : BaseObject
    {
        #region Konstruktor
        public ApplicationSettings(Session session)
            : base(session)
        {
        }
        #endregion

        #region Properties

        private bool importZeStareVerzeDokoncen;
        public bool ImportZeStareVerzeDokoncen
        {
            get { return importZeStareVerzeDokoncen; }
            set { SetPropertyValue("ImportZeStareVerzeDokoncen", ref importZeStareVerzeDokoncen, value); }
        }

        private string novaVerzeCislo;
        public string NovaVerzeCislo
        {
            get { return novaVerzeCislo; }
            set { SetPropertyValue("NovaVerzeCislo", ref novaVerzeCislo, value); }
        }

        #endregion
    }

    /// <summary>
    /// Derives from IRBaseObject instead of BaseObject, unlike the other persistent classes here.
    /// </summary>
    public class ApplicationStartUpSettings : IRBaseObject
    {
        #region Konstruktor
        public ApplicationStartUpSettings(Session session)
            : base(session)
        {
        }
        #endregion

        #region Properties

        private bool spoustetMinimalizovane;
        [DisplayName("Spustit aplikaci minimalizovaně")]
        public bool SpoustetMinimalizovane
        {
            get { return spoustetMinimalizovane; }
            set { SetPropertyValue("SpoustetMinimalizovane", ref spoustetMinimalizovane, value); }
        }

        private bool minimalizovatDoTray;
        [DisplayName("Minimalizovat do tray oblasti (u hodin)")]
        public bool MinimalizovatDoTray
        {
            get { return minimalizovatDoTray; }
            set { SetPropertyValue("MinimalizovatDoTray", ref minimalizovatDoTray, value); }
        }
        #endregion
    }

    [ImageName("Action_Filter")]
    [System.ComponentModel.DisplayName("Filtrovací podmínka")]
    public class FilteringCriterionSubjektZaznamUdalost : BaseObject
    {
        #region Konstruktor
        public FilteringCriterionSubjektZaznamUdalost(Session session)
            : base(session)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Delayed makes XPO fetch Description only on first read, which is why it uses
        /// GetDelayedPropertyValue/SetDelayedPropertyValue instead of a backing field.
        /// </summary>
        [Delayed]
        [DisplayName("Popis")]
        public string Description
        {
            get { return GetDelayedPropertyValue<string>("Description"); }
            set { SetDelayedPropertyValue("Description", value); }
        }

        /// <summary>
        /// Private and never stored; the CriteriaOptions attribute on Criterion names this
        /// property, so the criteria editor builds filters against SubjektZaznamUdalost members.
        /// </summary>
        private Type ObjectType
        {
            get { return typeof(SubjektZaznamUdalost); }
        }

        /// <summary>
        /// Size(-1) gives the column unlimited length, so long serialized criteria are not cut off;
        /// ImmediatePostData pushes each edit to the object at once.
        /// </summary>
        [Size(-1)]
        [DevExpress.ExpressApp.Editors.CriteriaOptions("ObjectType")]
        [DisplayName("Podmínka")]
        [DevExpress.Persistent.Base.ImmediatePostData]
        public string Criterion
        {
            get { return GetPropertyValue<string>("Criterion"); }
            set { SetPropertyValue("Criterion", value); }
        }

        /// <summary>
        /// Read-only copy of Criterion under the same display name; with no setter, nothing can
        /// write through it.
        /// </summary>
        [DisplayName("Podmínka")]
        public string CriterionString
        {
            get { return Criterion; }
        }

        private EnumFilteringCriterionImage imageIndex;
        [DisplayName("Obrázek")]
        public EnumFilteringCriterionImage ImageIndex
        {
            get { return imageIndex; }
            set { SetPropertyValue("ImageIndex", ref imageIndex, value); }
        }
        #endregion
    }

    public class DruhAdresyEnumConverter
    {
        /// <summary>
        /// Compares case-insensitively with the current culture but does not trim. So "SÍDLO FY "
        /// with a trailing space falls through to Trvala. Null, empty or any other text also
        /// returns Trvala.
        /// </summary>
        public static DruhAdresyEnum FromString(string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                if (String.Compare(value, "SÍDLO FY", true) == 0)
                {
                    return DruhAdresyEnum.SidloFirmy;
                }
                else if (String.Compare(value, "SÍDLO ORG.", true) == 0)
                {
                    return DruhAdresyEnum.SidloOrganizace;
                }
            }
            return DruhAdresyEnum.Trvala;
        }
    }

    public class DruhOsobyEnumConverter
    {
        /// <summary>
        /// Trims first, then compares case-insensitively against seven codes. For example, " p "
        /// becomes "p" and returns PravnickaOsoba. Null, empty, whitespace-only or unknown input
        /// returns FyzickaOsoba, so a bad code looks the same as a real default.
        /// </summary>
        public static DruhOsobyEnum FromString(string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                value = value.Trim();

                if (String.Compare(value, "P", true) == 0)
                {
                    return DruhOsobyEnum.PravnickaOsoba;
                }
                else if (String.Compare(value, "SPRÁV_INS", true) == 0)
                {
                    return DruhOsobyEnum.InsolvencniSpravce;
                }
                else if (String.Compare(value, "O", true) == 0)
                {
                    return DruhOsobyEnum.OrganizaceResortu;
                }
                else if (String.Compare(value, "PODNIKATEL", true) == 0)
                {
                    return DruhOsobyEnum.Podnikatel;
                }
                else if (String.Compare(value, "POLICIE", true) == 0)
                {
                    return DruhOsobyEnum.Policie;
                }
                else if (String.Compare(value, "SPRÁVCE_KP", true) == 0)
                {
                    return DruhOsobyEnum.SpravceKonkursniPodstaty;
                }
                else if (String.Compare(value, "ADVOKÁT", true) == 0)
                {
                    return DruhOsobyEnum.Advokat;
                }
            }
            return DruhOsobyEnum.FyzickaOsoba;
        }
    }
}
