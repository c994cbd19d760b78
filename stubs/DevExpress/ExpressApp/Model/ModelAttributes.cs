// Stand-in for the DevExpress XAF framework (not available here): reads the model attributes of business
// classes (DisplayName, VisibleIn*, Custom, DefaultProperty, ImageName, Appearance, ListViewFilter, Rule*) as
// the business classes write them, that is by their constructor and named arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DevExpress.ExpressApp.Model
{
    public static class ModelAttributes
    {
        /// <summary>The attributes of the given type name (without namespace) on a member, inherited ones too.</summary>
        public static IEnumerable<CustomAttributeData> Find(MemberInfo member, string attributeName)
        {
            Type type = member as Type;
            if (type == null)
            {
                foreach (CustomAttributeData data in CustomAttributeData.GetCustomAttributes(member))
                    if (data.AttributeType.Name == attributeName) yield return data;
                yield break;
            }
            for (; type != null; type = type.BaseType)
                foreach (CustomAttributeData data in CustomAttributeData.GetCustomAttributes(type))
                    if (data.AttributeType.Name == attributeName) yield return data;
        }

        public static bool Has(MemberInfo member, string attributeName)
        {
            return Find(member, attributeName).Any();
        }

        /// <summary>A constructor argument (enum values as their names).</summary>
        public static object Arg(CustomAttributeData data, int index)
        {
            if (index >= data.ConstructorArguments.Count) return null;
            return Value(data.ConstructorArguments[index]);
        }

        public static object Named(CustomAttributeData data, string name)
        {
            foreach (CustomAttributeNamedArgument arg in data.NamedArguments)
                if (arg.MemberName == name) return Value(arg.TypedValue);
            return null;
        }

        private static object Value(CustomAttributeTypedArgument arg)
        {
            if (arg.ArgumentType.IsEnum && arg.Value != null) return Enum.GetName(arg.ArgumentType, arg.Value);
            return arg.Value;
        }

        public static string GetDisplayName(MemberInfo member)
        {
            CustomAttributeData data = Find(member, "DisplayNameAttribute").FirstOrDefault();
            return data != null ? Arg(data, 0) as string : null;
        }

        public static string GetClassCaption(Type type)
        {
            foreach (CustomAttributeData data in CustomAttributeData.GetCustomAttributes(type))
                if (data.AttributeType.Name == "DisplayNameAttribute") return Arg(data, 0) as string;
            return SplitName(type.Name);
        }

        public static string GetCustom(MemberInfo member, string name)
        {
            foreach (CustomAttributeData data in Find(member, "CustomAttribute"))
                if ((Arg(data, 0) as string) == name) return Arg(data, 1) as string;
            return null;
        }

        public static string GetImageName(MemberInfo member)
        {
            CustomAttributeData data = Find(member, "ImageNameAttribute").FirstOrDefault();
            return data != null ? Arg(data, 0) as string : null;
        }

        /// <summary>False when [VisibleInListView(false)] (or the named attribute) or [Browsable(false)] hides it.</summary>
        public static bool IsVisible(PropertyInfo property, string attributeName)
        {
            CustomAttributeData data = Find(property, attributeName).FirstOrDefault();
            return data == null || !(Arg(data, 0) is bool) || (bool)Arg(data, 0);
        }

        /// <summary>The public properties a view may show: declared by the business classes, not hidden by [Browsable(false)].</summary>
        public static IEnumerable<PropertyInfo> GetVisibleProperties(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
                chain.Insert(0, current);
            List<PropertyInfo> result = new List<PropertyInfo>();
            foreach (Type current in chain)
            {
                if (IsFrameworkBase(current)) continue;
                foreach (PropertyInfo property in current.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (property.GetIndexParameters().Length > 0 || property.GetGetMethod() == null) continue;
                    CustomAttributeData browsable = Find(property, "BrowsableAttribute").FirstOrDefault();
                    if (browsable != null && Equals(Arg(browsable, 0), false)) continue;
                    if (result.Any(p => p.Name == property.Name)) continue;
                    result.Add(property);
                }
            }
            return result;
        }

        /// <summary>The persistence base classes (XPO, BaseObject) whose members are plumbing, not data.</summary>
        public static bool IsFrameworkBase(Type type)
        {
            return type.Namespace != null && (type.Namespace.StartsWith("DevExpress.Xpo") || type.FullName == "DevExpress.Persistent.BaseImpl.BaseObject");
        }

        public static bool IsCollection(Type type)
        {
            return type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type) && GetElementType(type) != null;
        }

        public static Type GetElementType(Type type)
        {
            for (Type current = type; current != null; current = current.BaseType)
                if (current.IsGenericType && current.GetGenericArguments().Length == 1 && typeof(IEnumerable).IsAssignableFrom(current))
                    return current.GetGenericArguments()[0];
            return null;
        }

        /// <summary>"DatumPosledniKontroly" becomes "Datum Posledni Kontroly".</summary>
        public static string SplitName(string name)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1])) result.Append(' ');
                result.Append(name[i]);
            }
            return result.ToString();
        }
    }
}
