// Stand-in for the DevExpress controls (DevExpress.XtraGrid): the grid is a read-only Windows Forms DataGridView
// that shows the rows of its DataSource; its GridView gives the columns by field name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private GridView mainView;

        public GridControl()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoGenerateColumns = true;
            MainView = new GridView();
        }

        public GridView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                }
            }
        }

        /// <summary>
        /// Binds the data source now, so columns exist before the grid is first shown.
        /// </summary>
        public void ForceInitialize()
        {
            if (!IsHandleCreated)
            {
                CreateControl();
            }
            if (BindingContext == null)
            {
                BindingContext = new BindingContext();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowShowHide = true;
            ShowInCustomizationForm = true;
        }

        public bool AllowShowHide { get; set; }

        public bool ShowInCustomizationForm { get; set; }
    }

    /// <summary>
    /// A grid column, bound to a field of the data source.
    /// </summary>
    public class GridColumn
    {
        private readonly OptionsColumn optionsColumn = new OptionsColumn();

        internal GridColumn(DataGridViewColumn column)
        {
            Column = column;
        }

        internal DataGridViewColumn Column { get; private set; }

        public string FieldName
        {
            get { return string.IsNullOrEmpty(Column.DataPropertyName) ? Column.Name : Column.DataPropertyName; }
        }

        public bool Visible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }

        public OptionsColumn OptionsColumn
        {
            get { return optionsColumn; }
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly DevExpress.XtraGrid.Views.Grid.GridView view;

        internal GridColumnCollection(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            this.view = view;
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            if (view.GridControl == null)
            {
                yield break;
            }
            foreach (DataGridViewColumn column in view.GridControl.Columns)
            {
                yield return view.GetColumn(column);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The view of a grid control: its columns and column sizing.
    /// </summary>
    public class GridView : Component, ISupportInitialize
    {
        private readonly Dictionary<DataGridViewColumn, GridColumn> columns = new Dictionary<DataGridViewColumn, GridColumn>();

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridControl GridControl { get; set; }

        public GridColumnCollection Columns { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Sizes each column to its header and cell contents.
        /// </summary>
        public void BestFitColumns()
        {
            if (GridControl != null)
            {
                GridControl.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        /// <summary>
        /// Replaces the columns by one per field of the data source.
        /// </summary>
        public void PopulateColumns()
        {
            if (GridControl == null)
            {
                return;
            }
            object dataSource = GridControl.DataSource;
            GridControl.DataSource = null;
            GridControl.Columns.Clear();
            columns.Clear();
            GridControl.AutoGenerateColumns = true;
            GridControl.DataSource = dataSource;
        }

        internal GridColumn GetColumn(DataGridViewColumn column)
        {
            GridColumn result;
            if (!columns.TryGetValue(column, out result))
            {
                result = new GridColumn(column);
                columns.Add(column, result);
            }
            return result;
        }
    }
}
