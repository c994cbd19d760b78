// Stand-in for the XAF type information (XafTypesInfo, ITypeInfo): attributes of a class, read by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.DC;

namespace DevExpress.ExpressApp.DC
{
    public interface ITypeInfo
    {
        Type Type { get; }
        string Name { get; }
        T FindAttribute<T>() where T : Attribute;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public sealed class XafDefaultPropertyAttribute : Attribute
    {
        public XafDefaultPropertyAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    internal class TypeInfo : ITypeInfo
    {
        internal TypeInfo(Type type) { Type = type; }
        public Type Type { get; private set; }
        public string Name { get { return Type.Name; } }
        /// <summary>
        /// Only attributes declared on the class or its base classes are found, read by reflection;
        /// the XAF type info also returns attributes that were added to it at run time.
        /// </summary>
        public T FindAttribute<T>() where T : Attribute
        {
            return (T)Type.GetCustomAttributes(typeof(T), true).FirstOrDefault();
        }
    }
}

namespace DevExpress.ExpressApp
{
    public interface ITypesInfo
    {
        ITypeInfo FindTypeInfo(Type type);
    }

    public static class XafTypesInfo
    {
        class TypesInfo : ITypesInfo
        {
            readonly Dictionary<Type, ITypeInfo> infos = new Dictionary<Type, ITypeInfo>();
            public ITypeInfo FindTypeInfo(Type type)
            {
                if (type == null) return null;
                lock (infos)
                {
                    ITypeInfo info;
                    if (!infos.TryGetValue(type, out info))
                        infos[type] = info = new TypeInfo(type);
                    return info;
                }
            }
        }

        static readonly ITypesInfo instance = new TypesInfo();

        public static ITypesInfo Instance { get { return instance; } }
    }
}
