/*
 * Persistent filter for SubjektZaznam records holding a description that loads on demand, a
 * criterion string and an image choice. The criterion is edited in the criteria editor against the
 * type returned by the private ObjectType property. A read-only property exposes the same
 * criterion text again.
 */
using System;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Base;

namespace IRMonitor.Module.BusinessObjects
{
    [ImageName("Action_Filter")]
    [System.ComponentModel.DisplayName("Filtrovací podmínka")]
    public class FilteringCriterionSubjektZaznam : BaseObject
    {
        #region Konstruktor
        public FilteringCriterionSubjektZaznam(Session session)
            : base(session)
        {
        }
        #endregion

        #region Properties

        [Delayed]
        [DisplayName("Popis")]
        public string Description
        {
            get { return GetDelayedPropertyValue<string>("Description"); }
            set { SetDelayedPropertyValue("Description", value); }
        }

        /// <summary>
        /// Not persisted; CriteriaOptions on Criterion reads it by name, so the editor offers
        /// SubjektZaznam members.
        /// </summary>
        private Type ObjectType
        {
            get { return typeof(SubjektZaznam); }
        }

        /// <summary>
        /// Unlimited column length keeps long criteria intact; ImmediatePostData sends edits to the
        /// object immediately.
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
}
