/*
 * Hosts a user control in place of a list. The list view's caption is read as a type name, and
 * that type is created by reflection when the controls are built. It is then asked to load its own
 * data through IUserControlHostEditor, and Refresh forwards to the same call. The data source is
 * ignored, no selection is offered and there is no context menu.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors;
using DevExpress.ExpressApp.Templates;
using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace IRMonitor.Module.Win.CustomListEditors
{
    [ListEditor(typeof(object), false)]
    public class UserControlHostEditor : ListEditor
    {
        /// <summary>
        /// The caption is read once, when the editor is constructed.
        /// </summary>
        public UserControlHostEditor(IModelListView info) : base(info) { controlType = info.Caption; }
        private XtraUserControl control;
        private string controlType;
        protected override object CreateControlsCore()
        {
            // Type.GetType returns null for a name it cannot resolve, and CreateInstance then
            // throws.
            Type objectType = Type.GetType(controlType);
            control = (XtraUserControl)Activator.CreateInstance(objectType);
            // The created type must derive from XtraUserControl and implement
            // IUserControlHostEditor, or a cast throws.
            IUserControlHostEditor accessor = (IUserControlHostEditor)control;
            accessor.RefreshData();
            return control;
        }
        /// <summary>
        /// Left empty because the hosted control loads its own data.
        /// </summary>
        protected override void AssignDataSourceToControl(object dataSource)
        {
        }
        public override void Refresh()
        {
            // Called before the control exists, this does nothing.
            if (control == null) return;
            IUserControlHostEditor accessor = (IUserControlHostEditor)control;
            accessor.RefreshData();
        }
        public override void Dispose()
        {
            if (control != null)
            {
                control.Dispose();
                control = null;
            }
            base.Dispose();
        }
        public override SelectionType SelectionType
        {
            get { return SelectionType.None; }
        }
        public override System.Collections.IList GetSelectedObjects()
        {
            return new object[] { };
        }
        public override IContextMenuTemplate ContextMenuTemplate
        {
            get { return null; }
        }
    }
}
