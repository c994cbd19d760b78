// Stand-in for the Win-assembly types (DevExpress.ExpressApp.Win.*) that the DevExpress.ExpressApp.Win fragment names
// but does not hold. Declarations only; the fragment never calls into them.
using System;
using System.ComponentModel;
using DevExpress.XtraBars;

namespace DevExpress.ExpressApp.Win {
    // The stand-in has no localized texts, so the key itself is the description.
    [AttributeUsage(AttributeTargets.All)]
    public class DevExpressExpressAppWinLocalizedDescriptionAttribute : DescriptionAttribute {
        public DevExpressExpressAppWinLocalizedDescriptionAttribute(string key) : base(key) { }
    }
    public class CustomHandleExceptionEventArgs : EventArgs { }
}

namespace DevExpress.ExpressApp.Win.Core {
    public interface ILookupEditPopupForm { }
}

namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public class CustomFillRepositoryItemEventArgs : EventArgs { }
    public class PropertyChangingEventArgs : EventArgs { }
    public class CalculateCellPropertysEventArgs : EventArgs { }
    public class CalculateItemImageIndexEventArgs : EventArgs { }
    public class ModelPropertyEditorActionExecuteEventArgs : EventArgs { }
}

namespace DevExpress.ExpressApp.Win.Editors {
    public class LookupEditProviderEventArgs : EventArgs { }
}

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelModelEditorSettings { }
    public interface IModelTemplateFormStates { }
    public class PrintingSettingsVisibilityCalculator { }
}

namespace DevExpress.ExpressApp.Win.Templates {
    public enum RibbonFormStyle { Ribbon }
    public enum NewWindowTarget { Integrated }
    public enum UIType { SingleTab }
    public class BarActionItemsFactory { }
    public class DefaultBarActionItemsFactory { }
}

namespace DevExpress.ExpressApp.Win.Templates.ActionContainers {
    public class ClassicToRibbonTransformer { }
}
