// Stand-in for the DevExpress controls (DevExpress.XtraCharts): chart enumerations, point/label options,
// palettes, diagrams and the other settings objects. Settings of the 3D renderer (rotation, zoom, models) are kept
// only; the chart draws flat (see ChartControl.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Pie3D, Doughnut3D, SideBySideBar3D, StackedBar3D }

    public enum RotationOrder { XYZ, XZY, YXZ, YZX, ZXY, ZYX }

    public enum RotationType { UseAngles, UseMouseStandard, UseMouseAdvanced }

    public enum ResolveOverlappingMode { None, Default, HideOverlapped, JustifyAroundPoint, JustifyAllAroundPoint }

    public enum Bar3DModel { Box, Cylinder, Cone, Pyramid }

    public enum NumericFormat { General, Number, Percent, Currency, Scientific, FixedPoint }

    public enum PointView { Argument, Values, ArgumentAndValues, SeriesName, SeriesNameAndValues, Undefined }

    public enum PieSeriesLabelPosition { Inside, Outside, TwoColumns, Radial, Tangent }

    public enum PieExplodeMode { None, All, MinValue, MaxValue, UseFilters, UsePoints, Others }

    public enum PaletteScaleMode { Repeat, Extrapolate }

    /// <summary>
    /// Base of the chart's settings objects; designer code opens and closes their initialisation.
    /// </summary>
    public abstract class ChartElement : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class NumericOptions
    {
        public NumericOptions()
        {
            Precision = 2;
        }

        public NumericFormat Format { get; set; }

        public int Precision { get; set; }

        internal string FormatValue(double value)
        {
            switch (Format)
            {
                case NumericFormat.Number:
                    return value.ToString("N" + Precision, CultureInfo.CurrentCulture);
                case NumericFormat.Percent:
                    return value.ToString("P" + Precision, CultureInfo.CurrentCulture);
                case NumericFormat.Currency:
                    return value.ToString("C" + Precision, CultureInfo.CurrentCulture);
                case NumericFormat.FixedPoint:
                    return value.ToString("F" + Precision, CultureInfo.CurrentCulture);
                case NumericFormat.Scientific:
                    return value.ToString("E" + Precision, CultureInfo.CurrentCulture);
                default:
                    return value.ToString(CultureInfo.CurrentCulture);
            }
        }
    }

    public class PercentOptions
    {
        public PercentOptions()
        {
            ValueAsPercent = true;
        }

        /// <summary>
        /// With true a pie point's value shows as its share of the series total.
        /// </summary>
        public bool ValueAsPercent { get; set; }
    }

    /// <summary>
    /// What a point's label or legend entry says: argument and/or value, and how the value is formatted.
    /// </summary>
    public class PointOptions
    {
        private readonly NumericOptions valueNumericOptions = new NumericOptions();

        public PointOptions()
        {
            PointView = PointView.Values;
        }

        public PointView PointView { get; set; }

        public NumericOptions ValueNumericOptions
        {
            get { return valueNumericOptions; }
        }

        internal string GetText(Series series, SeriesPoint point, double total)
        {
            string value = valueNumericOptions.FormatValue(GetValue(point.Value, total));
            string argument = point.Argument == null ? string.Empty : point.Argument.ToString();
            switch (PointView)
            {
                case PointView.Argument:
                    return argument;
                case PointView.ArgumentAndValues:
                    return argument + ": " + value;
                case PointView.SeriesName:
                    return series.Name;
                case PointView.SeriesNameAndValues:
                    return series.Name + ": " + value;
                default:
                    return value;
            }
        }

        internal virtual double GetValue(double value, double total)
        {
            return value;
        }
    }

    public class PiePointOptions : PointOptions
    {
        private readonly PercentOptions percentOptions = new PercentOptions();

        public PercentOptions PercentOptions
        {
            get { return percentOptions; }
        }

        internal override double GetValue(double value, double total)
        {
            return percentOptions.ValueAsPercent ? (total == 0 ? 0 : value / total) : value;
        }
    }

    public class PaletteEntry
    {
        /// <summary>
        /// Points are filled plainly with the first colour; the second (gradient end) is not used.
        /// </summary>
        public PaletteEntry(Color color, Color color2)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }

    public class Palette
    {
        private readonly List<PaletteEntry> entries;

        /// <summary>
        /// The entries repeat whatever the scale mode.
        /// </summary>
        public Palette(string name, PaletteScaleMode scaleMode, PaletteEntry[] entries)
        {
            this.entries = new List<PaletteEntry>(entries);
        }

        /// <summary>
        /// The colour of the n-th series or point; the entries repeat.
        /// </summary>
        internal Color GetColor(int index)
        {
            return entries.Count == 0 ? Color.Gray : entries[index % entries.Count].Color;
        }
    }

    /// <summary>
    /// Palettes by name. Names not added here fall back to a built-in set of distinct colours.
    /// </summary>
    public class PaletteRepository
    {
        private static readonly Palette BuiltIn = new Palette("Default", PaletteScaleMode.Repeat, new PaletteEntry[]
        {
            new PaletteEntry(Color.FromArgb(0, 114, 198), Color.Empty), new PaletteEntry(Color.FromArgb(0, 171, 169), Color.Empty),
            new PaletteEntry(Color.FromArgb(140, 191, 38), Color.Empty), new PaletteEntry(Color.FromArgb(240, 150, 9), Color.Empty),
            new PaletteEntry(Color.FromArgb(229, 20, 0), Color.Empty), new PaletteEntry(Color.FromArgb(162, 0, 255), Color.Empty),
            new PaletteEntry(Color.FromArgb(230, 113, 184), Color.Empty), new PaletteEntry(Color.FromArgb(160, 80, 0), Color.Empty),
            new PaletteEntry(Color.FromArgb(51, 153, 51), Color.Empty), new PaletteEntry(Color.FromArgb(27, 161, 226), Color.Empty),
        });

        private readonly Dictionary<string, Palette> palettes = new Dictionary<string, Palette>();

        public void Add(string name, Palette palette)
        {
            palettes[name] = palette;
        }

        internal Palette Get(string name)
        {
            Palette palette;
            return name != null && palettes.TryGetValue(name, out palette) ? palette : BuiltIn;
        }
    }

    public class RectangularBorder
    {
        public RectangularBorder()
        {
            Visible = true;
        }

        public bool Visible { get; set; }
    }

    public class Legend
    {
        public Legend()
        {
            Visible = true;
        }

        public bool Visible { get; set; }
    }

    public class ScrollingRange
    {
        public bool SideMarginsEnabled { get; set; }
    }

    public class AxisRange
    {
        private readonly ScrollingRange scrollingRange = new ScrollingRange();

        public bool SideMarginsEnabled { get; set; }

        public ScrollingRange ScrollingRange
        {
            get { return scrollingRange; }
        }
    }

    public class Axis3D
    {
        private readonly AxisRange range = new AxisRange();

        public AxisRange Range
        {
            get { return range; }
        }
    }

    public abstract class Diagram : ChartElement
    {
    }

    public abstract class Diagram3D : Diagram
    {
        public int RotationAngleX { get; set; }

        public int RotationAngleY { get; set; }

        public RotationOrder RotationOrder { get; set; }

        public RotationType RotationType { get; set; }

        public bool RuntimeRotation { get; set; }

        public bool RuntimeZooming { get; set; }

        public int ZoomPercent { get; set; }

        public string RotationMatrixSerializable { get; set; }
    }

    /// <summary>
    /// The diagram of pie series: the pies stand in rows of Dimension pies.
    /// </summary>
    public class SimpleDiagram3D : Diagram3D
    {
        public SimpleDiagram3D()
        {
            Dimension = 3;
        }

        public int Dimension { get; set; }
    }

    /// <summary>
    /// The diagram of bar series: arguments along X, values along Y.
    /// </summary>
    public class XYDiagram3D : Diagram3D
    {
        private readonly Axis3D axisX = new Axis3D();
        private readonly Axis3D axisY = new Axis3D();

        public Axis3D AxisX
        {
            get { return axisX; }
        }

        public Axis3D AxisY
        {
            get { return axisY; }
        }

        public int LabelsResolveOverlappingMinIndent { get; set; }
    }

    public class DrawOptions
    {
        internal DrawOptions(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    /// <summary>
    /// Raised before a point is drawn; a handler may change the colour it is drawn with.
    /// </summary>
    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        internal CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, DrawOptions drawOptions)
        {
            Series = series;
            SeriesPoint = point;
            SeriesDrawOptions = drawOptions;
        }

        public Series Series { get; private set; }

        public SeriesPoint SeriesPoint { get; private set; }

        public DrawOptions SeriesDrawOptions { get; private set; }
    }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);
}
