// Stand-in for the DevExpress controls (DevExpress.XtraCharts): series with their points, views and labels. A
// series bound to a data source takes its points from the rows (argument member and first value member).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Series views create the label type that matches them, and a series gets its points either
    /// from direct calls on Points or from a bound data source. Setting DataSource,
    /// ArgumentDataMember or the value members only marks the data as changed. The points are
    /// rebuilt later, when Points is next read and a source, a non-empty argument member and at
    /// least one value member are all set, and the rebuild replaces every point. Rows come from a
    /// DataTable, an IListSource or any IEnumerable, and fields are read from DataRow, DataRowView
    /// or by property name. A field that cannot be found or converted becomes 0. Each change calls
    /// the owning chart's OnSeriesChanged. SeriesCollection.EndUpdate makes that call once the last
    /// open BeginUpdate is closed.
    /// </summary>
    public abstract class SeriesLabelBase : ChartElement
    {
        protected SeriesLabelBase()
        {
            Visible = true;
            PointOptions = new PointOptions();
        }

        public bool Visible { get; set; }

        public bool LineVisible { get; set; }

        public bool Antialiasing { get; set; }

        public Color TextColor { get; set; }

        public PointOptions PointOptions { get; set; }

        public ResolveOverlappingMode ResolveOverlappingMode { get; set; }

        public int ResolveOverlappingMinIndent { get; set; }
    }

    public class Pie3DSeriesLabel : SeriesLabelBase
    {
        public Pie3DSeriesLabel()
        {
            PointOptions = new PiePointOptions();
        }

        public PieSeriesLabelPosition Position { get; set; }
    }

    public class Doughnut3DSeriesLabel : Pie3DSeriesLabel
    {
        public int LineLength { get; set; }
    }

    public class Bar3DSeriesLabel : SeriesLabelBase
    {
        public bool ShowForZeroValues { get; set; }
    }

    public class StackedBar3DSeriesLabel : Bar3DSeriesLabel
    {
    }

    public abstract class SeriesViewBase : ChartElement
    {
        internal abstract SeriesLabelBase CreateLabel();

        internal static SeriesViewBase Create(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.Pie3D:
                    return new Pie3DSeriesView();
                case ViewType.Doughnut3D:
                    return new Doughnut3DSeriesView();
                case ViewType.StackedBar3D:
                    return new StackedBar3DSeriesView();
                default:
                    return new SideBySideBar3DSeriesView();
            }
        }
    }

    public class Pie3DSeriesView : SeriesViewBase
    {
        public PieExplodeMode ExplodeMode { get; set; }

        internal override SeriesLabelBase CreateLabel()
        {
            return new Pie3DSeriesLabel();
        }
    }

    /// <summary>
    /// A pie with a hole of HoleRadiusPercent of its radius.
    /// </summary>
    public class Doughnut3DSeriesView : Pie3DSeriesView
    {
        public Doughnut3DSeriesView()
        {
            HoleRadiusPercent = 60;
        }

        public int Depth { get; set; }

        public int HoleRadiusPercent { get; set; }

        internal override SeriesLabelBase CreateLabel()
        {
            return new Doughnut3DSeriesLabel();
        }
    }

    /// <summary>
    /// Bars; BarWidth is the share of an argument's slot that the bar takes.
    /// </summary>
    public abstract class Bar3DSeriesView : SeriesViewBase
    {
        protected Bar3DSeriesView()
        {
            BarWidth = 0.6;
        }

        public Bar3DModel Model { get; set; }

        public double BarWidth { get; set; }
    }

    /// <summary>
    /// Bars of several series stand side by side; with ColorEach each point has its own colour.
    /// </summary>
    public class SideBySideBar3DSeriesView : Bar3DSeriesView
    {
        public bool ColorEach { get; set; }

        internal override SeriesLabelBase CreateLabel()
        {
            return new Bar3DSeriesLabel();
        }
    }

    /// <summary>
    /// Bars of several series stand on top of each other.
    /// </summary>
    public class StackedBar3DSeriesView : Bar3DSeriesView
    {
        internal override SeriesLabelBase CreateLabel()
        {
            return new StackedBar3DSeriesLabel();
        }
    }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = argument;
            Values = values ?? new double[0];
        }

        /// <summary>
        /// Values that are not numbers (null, DBNull) count as 0.
        /// </summary>
        public SeriesPoint(object argument, object[] values)
        {
            Argument = argument;
            Values = new double[values == null ? 0 : values.Length];
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = ToDouble(values[i]);
            }
        }

        public object Argument { get; private set; }

        public double[] Values { get; private set; }

        internal double Value
        {
            get { return Values.Length > 0 ? Values[0] : 0; }
        }

        internal static double ToDouble(object value)
        {
            if (value == null || value is DBNull)
            {
                return 0;
            }
            try
            {
                return Convert.ToDouble(value);
            }
            catch (FormatException)
            {
                return 0;
            }
        }
    }

    public class SeriesPointCollection : IEnumerable<SeriesPoint>
    {
        private readonly List<SeriesPoint> points = new List<SeriesPoint>();
        private readonly Series series;

        internal SeriesPointCollection(Series series)
        {
            this.series = series;
        }

        public int Count
        {
            get { return points.Count; }
        }

        public SeriesPoint this[int index]
        {
            get { return points[index]; }
        }

        public void Add(SeriesPoint point)
        {
            points.Add(point);
            series.OnChanged();
        }

        public void AddRange(SeriesPoint[] newPoints)
        {
            points.AddRange(newPoints);
            series.OnChanged();
        }

        public void Clear()
        {
            points.Clear();
            series.OnChanged();
        }

        internal void Load(IEnumerable<SeriesPoint> newPoints)
        {
            points.Clear();
            points.AddRange(newPoints);
        }

        public IEnumerator<SeriesPoint> GetEnumerator()
        {
            return points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return points.GetEnumerator();
        }
    }

    public class ValueDataMemberCollection : IEnumerable<string>
    {
        private readonly List<string> members = new List<string>();
        private readonly Series series;

        internal ValueDataMemberCollection(Series series)
        {
            this.series = series;
        }

        public int Count
        {
            get { return members.Count; }
        }

        public string this[int index]
        {
            get { return members[index]; }
        }

        public void AddRange(string[] newMembers)
        {
            members.AddRange(newMembers);
            series.OnDataChanged();
        }

        public void Clear()
        {
            members.Clear();
            series.OnDataChanged();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return members.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return members.GetEnumerator();
        }
    }

    /// <summary>
    /// The look that series created later get.
    /// </summary>
    public class SeriesTemplate
    {
        public SeriesLabelBase Label { get; set; }

        public SeriesViewBase View { get; set; }
    }

    public class Series : ChartElement
    {
        private readonly SeriesPointCollection points;
        private readonly ValueDataMemberCollection valueDataMembers;
        private SeriesViewBase view;
        private object dataSource;
        private string argumentDataMember;
        private bool dataChanged;

        public Series()
            : this(string.Empty, ViewType.SideBySideBar3D)
        {
        }

        public Series(string name, ViewType viewType)
        {
            points = new SeriesPointCollection(this);
            valueDataMembers = new ValueDataMemberCollection(this);
            Name = name;
            View = SeriesViewBase.Create(viewType);
            LegendPointOptions = new PointOptions();
            SynchronizePointOptions = true;
        }

        public string Name { get; set; }

        public SeriesLabelBase Label { get; set; }

        /// <summary>
        /// A series without a label gets the label that suits the view.
        /// </summary>
        public SeriesViewBase View
        {
            get { return view; }
            set
            {
                view = value;
                if (Label == null && value != null)
                {
                    Label = value.CreateLabel();
                }
                OnChanged();
            }
        }

        public PointOptions LegendPointOptions { get; set; }

        /// <summary>
        /// With true the legend uses the label's point options instead of LegendPointOptions.
        /// </summary>
        public bool SynchronizePointOptions { get; set; }

        public SeriesPointCollection Points
        {
            get
            {
                Bind();
                return points;
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnDataChanged(); }
        }

        public string ArgumentDataMember
        {
            get { return argumentDataMember; }
            set { argumentDataMember = value; OnDataChanged(); }
        }

        public ValueDataMemberCollection ValueDataMembers
        {
            get { return valueDataMembers; }
        }

        internal ChartControl Chart { get; set; }

        internal PointOptions EffectiveLegendPointOptions
        {
            get { return SynchronizePointOptions || LegendPointOptions == null ? Label.PointOptions : LegendPointOptions; }
        }

        internal void OnChanged()
        {
            if (Chart != null)
            {
                Chart.OnSeriesChanged();
            }
        }

        internal void OnDataChanged()
        {
            dataChanged = true;
            OnChanged();
        }

        /// <summary>
        /// Refills the points from the data source once source and members are all set.
        /// </summary>
        private void Bind()
        {
            if (!dataChanged || dataSource == null || string.IsNullOrEmpty(argumentDataMember) || valueDataMembers.Count == 0)
            {
                return;
            }
            dataChanged = false;
            List<SeriesPoint> rows = new List<SeriesPoint>();
            foreach (object row in GetRows(dataSource))
            {
                object[] values = new object[valueDataMembers.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = GetField(row, valueDataMembers[i]);
                }
                rows.Add(new SeriesPoint(GetField(row, argumentDataMember), values));
            }
            points.Load(rows);
        }

        private static IEnumerable GetRows(object source)
        {
            DataTable table = source as DataTable;
            if (table != null)
            {
                return table.Rows;
            }
            IListSource listSource = source as IListSource;
            return listSource != null ? listSource.GetList() : source as IEnumerable ?? new object[0];
        }

        private static object GetField(object row, string member)
        {
            DataRow dataRow = row as DataRow;
            if (dataRow != null)
            {
                return dataRow[member];
            }
            DataRowView rowView = row as DataRowView;
            if (rowView != null)
            {
                return rowView[member];
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? null : property.GetValue(row);
        }
    }

    public class SeriesCollection : IEnumerable<Series>
    {
        private readonly List<Series> series = new List<Series>();
        private readonly ChartControl chart;
        private int updateCount;

        internal SeriesCollection(ChartControl chart)
        {
            this.chart = chart;
        }

        public int Count
        {
            get { return series.Count; }
        }

        public Series this[int index]
        {
            get { return series[index]; }
        }

        internal bool Updating
        {
            get { return updateCount > 0; }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                chart.OnSeriesChanged();
            }
        }

        public int Add(Series item)
        {
            series.Add(item);
            item.Chart = chart;
            chart.OnSeriesChanged();
            return series.Count - 1;
        }

        public Series Add(string name, ViewType viewType)
        {
            Series item = new Series(name, viewType);
            Add(item);
            return item;
        }

        public void Clear()
        {
            foreach (Series item in series)
            {
                item.Chart = null;
            }
            series.Clear();
            chart.OnSeriesChanged();
        }

        public IEnumerator<Series> GetEnumerator()
        {
            return series.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return series.GetEnumerator();
        }
    }
}
