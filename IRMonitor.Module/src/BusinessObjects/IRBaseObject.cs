/*
 * Abstract XPO base for the journal objects: it supplies a Guid key named Oid and a ToString that
 * prints the value of the type's declared default property. The key is assigned either right after
 * construction or on the first save in a non-nested session. One static switch, shared by every
 * subclass, chooses which. ToString looks up the default property once per instance, caches the
 * member it finds, and reads that member on each call.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using DevExpress.Persistent.Base;
using DevExpress.Xpo.Metadata.Helpers;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// Marked NonPersistent, so the base gets no table of its own and its Oid column is stored with
    /// each derived class.
    /// </summary>
    [NonPersistent]
    public abstract class IRBaseObject : XPCustomObject
    {
        /// <summary>
        /// Per-instance cache for ToString. The flag records that the lookup has already run, and
        /// the member stays null when no default property was found.
        /// </summary>
        private bool isDefaultPropertyAttributeInit;
        private XPMemberInfo defaultPropertyMemberInfo;
    
        private Guid oid = Guid.Empty;
        [Browsable(false), Key(true), NonCloneable]
        public Guid Oid
        {
            get { return oid; }
            set { oid = value; }
        }
        protected override void OnSaving()
        {
            base.OnSaving();
            // A Guid is generated only in a root session, for a new object whose key is still
            // empty. A key set earlier, by AfterConstruction or by hand, is kept. Saving inside a
            // nested unit of work leaves the key to be assigned when the parent session saves.
            if (!(Session is NestedUnitOfWork) && Session.IsNewObject(this) && oid.Equals(Guid.Empty))
            {
                oid = XpoDefault.NewGuid();
            }
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            if (OidInitializationMode == OidInitializationMode.AfterConstruction)
            {
                oid = XpoDefault.NewGuid();
            }
        }
        /// <summary>
        /// Static, so it is shared by all subclasses and sessions. With the default OnSaving, an
        /// unsaved object reports Guid.Empty as its Oid.
        /// </summary>
        private static OidInitializationMode oidInitializationMode = OidInitializationMode.OnSaving;
        public static OidInitializationMode OidInitializationMode
        {
            get { return oidInitializationMode; }
            set { oidInitializationMode = value; }
        }

        public IRBaseObject(Session session) : base(session) { }

        public IRBaseObject() : base() { }

        public override string ToString()
        {
            if (!isDefaultPropertyAttributeInit)
            {
                String defaultPropertyName = String.Empty;
                // XafDefaultPropertyAttribute takes precedence, and DefaultPropertyAttribute is
                // consulted only when it is absent.
                XafDefaultPropertyAttribute defaultPropertyAttribute =
                    XafTypesInfo.Instance.FindTypeInfo(GetType()).FindAttribute<XafDefaultPropertyAttribute>();
                if (defaultPropertyAttribute != null)
                {
                    defaultPropertyName = defaultPropertyAttribute.Name;
                }
                else
                {
                    DefaultPropertyAttribute defaultAttribute =
                        XafTypesInfo.Instance.FindTypeInfo(GetType()).FindAttribute<DefaultPropertyAttribute>();
                    if (defaultAttribute != null)
                    {
                        defaultPropertyName = defaultAttribute.Name;
                    }
                }
                if (!String.IsNullOrEmpty(defaultPropertyName))
                {
                    defaultPropertyMemberInfo = ClassInfo.FindMember(defaultPropertyName);
                }
                isDefaultPropertyAttributeInit = true;
            }
            if (defaultPropertyMemberInfo != null)
            {
                // A null value, or a name that FindMember does not resolve, falls through to the
                // base ToString.
                object obj = defaultPropertyMemberInfo.GetValue(this);
                if (obj != null)
                {
                    return obj.ToString();
                }
            }
            return base.ToString();
        }
    }
}
