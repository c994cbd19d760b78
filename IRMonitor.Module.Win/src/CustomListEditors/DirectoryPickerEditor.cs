/*
 * Provides a string property editor that lets the user pick a folder through a button rather than
 * by typing. The detail-view control made in CreateControlCore and the grid repository item made
 * in CreateRepositoryItem both send their button clicks to one handler. That handler opens a
 * folder browser that starts at the current value and writes the chosen path back only when the
 * user confirms. The repository item hides its text box, so grid cells show only the button.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;

namespace IRMonitor.Module.Win.CustomListEditors
{
    /// <summary>
    /// The false argument keeps this from being the default string editor, so a property uses it
    /// only when the model selects it.
    /// </summary>
    [PropertyEditor(typeof(string), false)]
    public class DirectoryPickerEditor : StringPropertyEditor
    {
        public DirectoryPickerEditor(Type objectType, IModelMemberViewItem info) : base(objectType, info) { }

        /// <summary>
        /// Holds only the detail-view control; grid editors made from the repository item are not
        /// tracked here.
        /// </summary>
        private ButtonEdit btnEdit;
        protected override object CreateControlCore()
        {
            btnEdit = new ButtonEdit();
            btnEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(btnEdit_ButtonClick);
            return btnEdit;
        }

        /// <summary>
        /// Handles the button of the detail view's editor and, through the repository item, of the
        /// grid cell's editor, which is the sender.
        /// </summary>
        void btnEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The sender is whichever editor was clicked, detail view or grid cell, so the value
            // is read from it and written back to it rather than to btnEdit.
            ButtonEdit edit = (ButtonEdit)sender;
            using (FolderBrowserDialog browser = new FolderBrowserDialog())
            {
                // A null value leaves the dialog at its own starting folder.
                if (edit.EditValue != null)
                {
                    browser.SelectedPath = edit.EditValue.ToString();
                }
                // Cancelling leaves the current value unchanged.
                if (browser.ShowDialog() == DialogResult.OK)
                {
                    edit.EditValue = browser.SelectedPath;
                }
            }
        }
       

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItemButtonEdit item = new RepositoryItemButtonEdit();
            item.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(btnEdit_ButtonClick);
            return item;
        }

        /// <summary>
        /// With the text editor hidden, a grid cell's path can only be changed through the dialog.
        /// </summary>
        protected override void SetupRepositoryItem(RepositoryItem item)
        {
            ((RepositoryItemButtonEdit)item).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        }

        /// <summary>
        /// The handler is detached before disposal, and the field is cleared so a second call skips
        /// this block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (btnEdit != null)
            {
                btnEdit.ButtonClick -= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(btnEdit_ButtonClick);
                btnEdit.Dispose();
                btnEdit = null;
            }
            base.Dispose(disposing);
        }
    }
}
