// Stand-in for DevExpress.Xpo.Metadata: the mapping of a persistent class read from its properties.
// Table = class name; column = property name; a reference is stored as the key of the referenced object;
// an association collection whose partner is a collection is a many-to-many link table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    public class XPClassInfo
    {
        static readonly Dictionary<Type, XPClassInfo> cache = new Dictionary<Type, XPClassInfo>();
        readonly Dictionary<string, XPMemberInfo> byName = new Dictionary<string, XPMemberInfo>();

        public static XPClassInfo GetClassInfo(Type type)
        {
            lock (cache)
            {
                XPClassInfo ci;
                if (!cache.TryGetValue(type, out ci))
                {
                    ci = new XPClassInfo(type);
                    cache[type] = ci;
                    ci.Init();
                }
                return ci;
            }
        }

        XPClassInfo(Type type) { ClassType = type; }

        void Init()
        {
            // Only public instance properties become members here, whereas XPO also maps public
            // fields.
            var props = ClassType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo p in props)
            {
                if (p.GetIndexParameters().Length > 0 || p.DeclaringType == typeof(XPBaseObject) || p.DeclaringType == typeof(XPCustomObject))
                    continue;
                if (byName.ContainsKey(p.Name))
                {
                    // "new" hides an inherited property: keep the most derived one.
                    if (p.DeclaringType.IsSubclassOf(byName[p.Name].Property.DeclaringType))
                        byName[p.Name] = new XPMemberInfo(this, p);
                    continue;
                }
                byName[p.Name] = new XPMemberInfo(this, p);
            }
            Members = byName.Values.ToList();
            KeyProperty = Members.FirstOrDefault(m => m.IsKey);
        }

        public Type ClassType { get; private set; }
        /// <summary>
        /// Unlike XPO, a Persistent attribute on the class cannot rename the table here, so the
        /// table name is always the short class name.
        /// </summary>
        public string TableName { get { return ClassType.Name; } }
        public XPMemberInfo KeyProperty { get; private set; }
        public IList<XPMemberInfo> Members { get; private set; }

        /// <summary>A class with a table: not abstract and not marked NonPersistent itself.</summary>
        public bool IsPersistent
        {
            get { return !ClassType.IsAbstract && !ClassType.IsDefined(typeof(NonPersistentAttribute), false) && KeyProperty != null; }
        }

        public IEnumerable<XPMemberInfo> PersistentProperties { get { return Members.Where(m => m.IsPersistent); } }

        public XPMemberInfo FindMember(string memberName)
        {
            XPMemberInfo m;
            return byName.TryGetValue(memberName, out m) ? m : null;
        }

        public XPMemberInfo GetMember(string memberName)
        {
            XPMemberInfo m = FindMember(memberName);
            if (m == null)
                throw new InvalidOperationException("Třída " + ClassType.Name + " nemá vlastnost " + memberName + ".");
            return m;
        }

        public object GetKey(object obj) { return KeyProperty.GetValue(obj); }

        public override string ToString() { return ClassType.FullName; }
    }

    public class XPMemberInfo
    {
        /// <summary>
        /// Only these types, enums and references are stored, so a property of a type such as uint,
        /// ulong, sbyte or ushort is not persisted here, though XPO maps them.
        /// </summary>
        static readonly Type[] scalarTypes = {
            typeof(string), typeof(bool), typeof(int), typeof(long), typeof(short), typeof(byte), typeof(double),
            typeof(float), typeof(decimal), typeof(DateTime), typeof(Guid), typeof(byte[]), typeof(char), typeof(TimeSpan) };

        XPMemberInfo partner;
        bool partnerResolved;

        internal XPMemberInfo(XPClassInfo owner, PropertyInfo property)
        {
            Owner = owner;
            Property = property;
            var assoc = (AssociationAttribute)Attribute.GetCustomAttribute(property, typeof(AssociationAttribute), true);
            AssociationName = assoc == null ? null : assoc.Name;
            IsAggregated = property.IsDefined(typeof(AggregatedAttribute), true);
            IsKey = property.IsDefined(typeof(KeyAttribute), true);
            IsCollection = typeof(XPBaseCollection).IsAssignableFrom(property.PropertyType);
            IsReference = typeof(XPBaseObject).IsAssignableFrom(property.PropertyType);
            Type scalar = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            bool storable = IsReference || scalar.IsEnum || scalarTypes.Contains(scalar);
            // A property without a setter is never persisted here, even if it has a Persistent
            // attribute, which would make XPO store it.
            IsPersistent = storable && !IsCollection && property.GetSetMethod(true) != null
                && !property.IsDefined(typeof(NonPersistentAttribute), true);
        }

        public XPClassInfo Owner { get; private set; }
        public PropertyInfo Property { get; private set; }
        public string Name { get { return Property.Name; } }
        public Type MemberType { get { return Property.PropertyType; } }
        /// <summary>The column that holds the value: the property name.</summary>
        public string MappingField { get { return Name; } }
        public bool IsPersistent { get; private set; }
        public bool IsKey { get; private set; }
        public bool IsReference { get; private set; }
        public bool IsCollection { get; private set; }
        public bool IsAggregated { get; private set; }
        public string AssociationName { get; private set; }
        public bool IsAssociation { get { return AssociationName != null; } }

        /// <summary>The element type of a collection member.</summary>
        public Type CollectionElementType
        {
            get
            {
                for (Type t = MemberType; t != null; t = t.BaseType)
                    if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(XPCollection<>))
                        return t.GetGenericArguments()[0];
                return null;
            }
        }

        /// <summary>The other end of the association: the member of the related class with the same name.</summary>
        public XPMemberInfo AssociationPartner
        {
            get
            {
                if (!partnerResolved)
                {
                    Type other = IsCollection ? CollectionElementType : MemberType;
                    if (IsAssociation && other != null)
                        partner = XPClassInfo.GetClassInfo(other).Members.FirstOrDefault(m => m.AssociationName == AssociationName && m != this);
                    partnerResolved = true;
                }
                return partner;
            }
        }

        public bool IsManyToMany { get { return IsCollection && AssociationPartner != null && AssociationPartner.IsCollection; } }

        /// <summary>Link table of a many-to-many association: both member names in ordinal order.</summary>
        public string IntermediateTableName
        {
            get
            {
                string a = Name, b = AssociationPartner.Name;
                // XPO names the link table after the association, but this stub joins the two
                // member names in ordinal order, so members Tags and Posts give Posts_Tags.
                return string.CompareOrdinal(a, b) <= 0 ? a + "_" + b : b + "_" + a;
            }
        }

        public object GetValue(object theObject) { return Property.GetValue(theObject, null); }

        public void SetValue(object theObject, object value) { Property.SetValue(theObject, value, null); }

        public override string ToString() { return Owner.ClassType.Name + "." + Name; }
    }
}
