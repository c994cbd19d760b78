// Stand-in for the XAF application model types (DevExpress.ExpressApp.Model) that the
// DevExpress.ExpressApp.Win fragment names in its model interfaces. Declarations only.
using System;

namespace DevExpress.ExpressApp.Model {
    public interface IModelList<T> { }
    public interface IModelLayoutItemBase { }
    public interface IModelViewLayoutElement { }
    public interface ISupportControlAlignment { }
    public interface IModelLayoutElementWithCaption { }
    public interface IModelLayoutElementWithCaptionOptions { }
    public interface IModelTemplateCustomization { }

    [AttributeUsage(AttributeTargets.Interface)]
    public class ModelPersistentNameAttribute : Attribute {
        /// <summary>
        /// The name is dropped here; XAF's attribute keeps it in a Name property.
        /// </summary>
        public ModelPersistentNameAttribute(string name) { }
    }
    [AttributeUsage(AttributeTargets.Property)]
    public class ModelValueCalculatorAttribute : Attribute {
        public ModelValueCalculatorAttribute(string linkValue, string propertyName) { }
    }
    [AttributeUsage(AttributeTargets.Property)]
    public class ModelBrowsableAttribute : Attribute {
        public ModelBrowsableAttribute(Type visibilityCalculatorType) { }
    }
    public static class AttributeCategoryNameProvider {
        public const string Appearance = "Appearance";
        public const string Behavior = "Behavior";
        public const string Layout = "Layout";
    }
}
