// Stand-in for the DevExpress XAF framework (not available here): the Windows Forms list editor. It shows the
// list view's objects in a grid (a column per visible member of the model), reports the focused and selected
// rows, lets the conditional appearance colour the rows and shows the changes of the objects its rows read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Templates;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class GridListEditor : ListEditor, IRowAppearanceEditor
    {
        private GridControl grid;
        private bool filling;
        /// <summary>Per row, the objects its values are read from (its own object and the referenced ones).</summary>
        private readonly Dictionary<DataGridViewRow, List<object>> rowSources = new Dictionary<DataGridViewRow, List<object>>();

        public GridListEditor(IModelListView model) : base(model) { }

        public GridControl Grid { get { return grid; } }
        public GridView GridView { get { return grid != null ? grid.MainView : null; } }

        public event EventHandler<RowAppearanceEventArgs> QueryRowAppearance;

        /// <summary>
        /// Every column is a plain text column filled with formatted strings, and the grid is not
        /// bound to the objects; XAF's GridListEditor binds the collection to an XtraGrid and
        /// chooses an editor for each member's type.
        /// </summary>
        protected override object CreateControlsCore()
        {
            grid = new GridControl();
            grid.AutoGenerateColumns = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = true;
            grid.RowHeadersVisible = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.Dock = DockStyle.Fill;
            grid.BackgroundColor = SystemColors.Window;
            foreach (IModelMemberViewItem column in Model.Columns)
            {
                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.Name = column.Id;
                gridColumn.DataPropertyName = column.PropertyName;
                gridColumn.HeaderText = column.Caption;
                gridColumn.Tag = column;
                grid.Columns.Add(gridColumn);
            }
            grid.SelectionChanged += delegate
            {
                if (filling) return;
                OnSelectionChanged();
                OnFocusedObjectChanged();
            };
            grid.CellDoubleClick += (sender, e) => { if (e.RowIndex >= 0) OnProcessSelectedItem(); };
            grid.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter && FocusedObject != null) { e.Handled = true; OnProcessSelectedItem(); }
            };
            if (ListView != null && ListView.ObjectSpace != null) ListView.ObjectSpace.ObjectChanged += ObjectSpace_ObjectChanged;
            return grid;
        }

        /// <summary>The rows that show a changed object, or a value read from it, read their values again.</summary>
        private void ObjectSpace_ObjectChanged(object sender, ObjectChangedEventArgs e)
        {
            if (grid == null) return;
            foreach (KeyValuePair<DataGridViewRow, List<object>> row in rowSources.Where(r => r.Value.Contains(e.Object)).ToList())
            {
                row.Value.Clear();
                for (int i = 0; i < Model.Columns.Count; i++)
                    row.Key.Cells[i].Value = FormatValue(row.Key.Tag, Model.Columns[i], row.Value);
            }
        }

        public override void Dispose()
        {
            if (ListView != null && ListView.ObjectSpace != null) ListView.ObjectSpace.ObjectChanged -= ObjectSpace_ObjectChanged;
            base.Dispose();
        }

        /// <summary>One row per object; the row's Tag is the object.</summary>
        protected override void AssignDataSourceToControl(object dataSource)
        {
            if (grid == null) return;
            object focused = FocusedObject;
            filling = true;
            try
            {
                grid.Rows.Clear();
                rowSources.Clear();
                IEnumerable objects = dataSource as IEnumerable;
                if (objects != null)
                {
                    foreach (object obj in objects)
                    {
                        List<object> sources = new List<object>();
                        int index = grid.Rows.Add(Model.Columns.Select(c => FormatValue(obj, c, sources)).ToArray());
                        grid.Rows[index].Tag = obj;
                        rowSources[grid.Rows[index]] = sources;
                    }
                }
                grid.ClearSelection();
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == focused) ?? grid.Rows.Cast<DataGridViewRow>().FirstOrDefault();
                if (row != null)
                {
                    grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                    row.Selected = true;
                }
            }
            finally
            {
                filling = false;
            }
            RefreshAppearance();
            OnSelectionChanged();
            OnFocusedObjectChanged();
        }

        /// <summary>The member's value as text: DisplayFormat ("G", "{0} m"), enum display names, object captions; an unset date is empty.</summary>
        private static object FormatValue(object obj, IModelMemberViewItem column, List<object> sources)
        {
            object value = GetPathValue(obj, column.PropertyName, sources);
            if (value == null || Equals(value, DateTime.MinValue)) return null;
            string format = column.DisplayFormat;
            if (!string.IsNullOrEmpty(format))
                return format.Contains("{0") ? string.Format(format, value) : (value is IFormattable ? ((IFormattable)value).ToString(format, null) : value.ToString());
            if (value is Enum)
            {
                FieldInfo field = value.GetType().GetField(value.ToString());
                return field != null ? ModelAttributes.GetDisplayName(field) ?? value.ToString() : value.ToString();
            }
            // Booleans become fixed text in this stub, while the XtraGrid in XAF shows a check box
            // for a boolean column.
            if (value is bool) return (bool)value ? "Ano" : "Ne";
            return value.ToString();
        }

        private static object GetPathValue(object obj, string path, List<object> sources)
        {
            foreach (string part in path.Split('.'))
            {
                if (obj == null) return null;
                if (!sources.Contains(obj)) sources.Add(obj);
                PropertyInfo property = obj.GetType().GetProperty(part);
                obj = property != null ? property.GetValue(obj, null) : null;
            }
            if (obj is DevExpress.Xpo.XPBaseObject && !sources.Contains(obj)) sources.Add(obj);
            return obj;
        }

        public void RefreshAppearance()
        {
            if (grid == null) return;
            foreach (DataGridViewRow row in grid.Rows)
            {
                RowAppearanceEventArgs args = new RowAppearanceEventArgs(row.Tag);
                if (QueryRowAppearance != null) QueryRowAppearance(this, args);
                row.DefaultCellStyle.BackColor = args.BackColor ?? Color.Empty;
                row.DefaultCellStyle.ForeColor = args.FontColor ?? Color.Empty;
            }
        }

        public override void Refresh()
        {
            AssignDataSourceToControl(DataSource);
        }

        public override object FocusedObject
        {
            get { return grid != null && grid.CurrentRow != null ? grid.CurrentRow.Tag : null; }
            set
            {
                if (grid == null) return;
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == value);
                if (row == null) return;
                grid.ClearSelection();
                grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                row.Selected = true;
            }
        }

        public override SelectionType SelectionType { get { return SelectionType.Full; } }

        /// <summary>The selected rows' objects in row order.</summary>
        public override IList GetSelectedObjects()
        {
            if (grid == null) return new object[0];
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Selected && r.Tag != null).Select(r => r.Tag).ToArray();
        }

        public override IContextMenuTemplate ContextMenuTemplate { get { return null; } }
    }
}
