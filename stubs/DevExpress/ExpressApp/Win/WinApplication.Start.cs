// Stand-in for the DevExpress XAF framework (not available here): the Windows Forms part of the application.
// Start logs the user on, creates the main window with its template and start-up view, stops the splash, and runs the
// message loop until the main window closes. Views asked for by actions are shown by the view strategy.
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Win.Layout;
using DevExpress.ExpressApp.Win.Templates;

namespace DevExpress.ExpressApp.Win
{
    public partial class WinApplication
    {
        public MainForm MainForm { get { return MainWindow != null ? MainWindow.Template as MainForm : null; } }

        /// <summary>Shows the main window and runs until it is closed.</summary>
        public void Start()
        {
            ShowStartupWindow();
            Application.Run(MainForm);
        }

        /// <summary>Logs on, then shows the main window with the first navigation item's view in place of the splash.</summary>
        public void ShowStartupWindow()
        {
            if (ShowViewStrategy == null) ShowViewStrategy = new ShowInMultipleWindowsStrategy(this);
            if (Security != null && !Security.IsAuthenticated) Security.Logon(CreateObjectSpace());
            MainWindow = CreateWindow(TemplateContext.ApplicationWindow, null, true, true);
            MainForm form = new MainForm();
            MainWindow.SetTemplate(form);
            form.SetWindow(MainWindow);
            ShowNavigationItemController navigation = MainWindow.GetController<ShowNavigationItemController>();
            ChoiceActionItem startupItem = navigation != null ? navigation.FindStartupItem() : null;
            if (startupItem != null) navigation.ShowNavigationItemAction.DoExecute(startupItem);
            form.Show();
            if (SplashScreen != null) SplashScreen.Stop();
        }

        protected override ListEditor CreateDefaultListEditor(IModelListView listModel)
        {
            return new GridListEditor(listModel);
        }

        /// <summary>The editor the model names, else one by the member's type.</summary>
        protected override ViewItem CreatePropertyEditor(DetailView view, IModelMemberViewItem item)
        {
            ViewItem custom = base.CreatePropertyEditor(view, item);
            if (custom != null) return custom;
            Type type = Nullable.GetUnderlyingType(item.MemberType) ?? item.MemberType;
            Type objectType = view.ObjectType;
            if (item.ViewId != null) return new ListPropertyEditor(objectType, item);
            if (type == typeof(string)) return new StringPropertyEditor(objectType, item);
            if (type == typeof(bool)) return new BooleanPropertyEditor(objectType, item);
            if (type == typeof(DateTime)) return new DatePropertyEditor(objectType, item);
            if (type.IsEnum) return new EnumPropertyEditor(objectType, item);
            if (type.IsPrimitive || type == typeof(decimal)) return new NumericPropertyEditor(objectType, item);
            if (typeof(DevExpress.Xpo.XPBaseObject).IsAssignableFrom(type))
            {
                PropertyInfo property = objectType.GetProperty(item.PropertyName);
                if (ModelAttributes.Has(property, "AggregatedAttribute")) return new DetailPropertyEditor(objectType, item);
                return new LookupPropertyEditor(objectType, item);
            }
            return new DefaultPropertyEditor(objectType, item);
        }

        protected override DevExpress.ExpressApp.Layout.LayoutManager CreateLayoutManager()
        {
            return new WinLayoutManager();
        }

        /// <summary>Shows the error to the user; a broken validation rule as a warning.</summary>
        public override void HandleException(Exception e)
        {
            bool validation = e is DevExpress.ExpressApp.Validation.ValidationException;
            DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, validation ? "Chyba validace" : "Chyba",
                MessageBoxButtons.OK, validation ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
        }
    }

    /// <summary>List views and dashboards from the main window replace its view; other views get windows of their own.</summary>
    public class ShowInMultipleWindowsStrategy : ShowViewStrategyBase
    {
        public ShowInMultipleWindowsStrategy(XafApplication application) : base(application) { }

        public override void ShowView(ShowViewParameters parameters, ShowViewSource showViewSource)
        {
            View view = parameters.CreatedView;
            Window source = showViewSource != null ? showViewSource.SourceFrame as Window : null;
            bool current = parameters.TargetWindow == TargetWindow.Current
                || (parameters.TargetWindow == TargetWindow.Default && source != null && source.IsMain && !(view is DetailView));
            if (current && source != null && parameters.Controllers.Count == 0)
            {
                source.SetView(view);
                return;
            }
            bool modal = parameters.TargetWindow == TargetWindow.NewModalWindow;
            Window window = Application.CreateWindow(TemplateContext.View, parameters.Controllers, parameters.CreateAllControllers, false);
            ViewForm form = new ViewForm();
            window.SetTemplate(form);
            form.SetWindow(window);
            window.SetView(view);
            Form owner = Application.MainWindow != null ? Application.MainWindow.Form : null;
            if (modal) form.ShowDialog(owner);
            else form.Show(owner);
        }
    }
}
