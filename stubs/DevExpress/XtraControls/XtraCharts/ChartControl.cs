// Stand-in for the DevExpress controls (DevExpress.XtraCharts.ChartControl): keeps its series and draws them
// plainly with GDI+: pie and doughnut series as flat pies, bar series as side-by-side or stacked bars with a value
// axis, plus point labels and a legend. The 3D renderer is not rebuilt.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, ISupportInitialize
    {
        private readonly SeriesCollection series;
        private readonly PaletteRepository paletteRepository = new PaletteRepository();
        private readonly RectangularBorder borderOptions = new RectangularBorder();
        private readonly Legend legend = new Legend();
        private readonly SeriesTemplate seriesTemplate = new SeriesTemplate();

        public ChartControl()
        {
            series = new SeriesCollection(this);
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

        public SeriesCollection Series
        {
            get { return series; }
        }

        /// <summary>
        /// The series as an array, as designer code writes them.
        /// </summary>
        public Series[] SeriesSerializable
        {
            get { return new List<Series>(series).ToArray(); }
            set
            {
                series.BeginUpdate();
                series.Clear();
                foreach (Series item in value)
                {
                    series.Add(item);
                }
                series.EndUpdate();
            }
        }

        public SeriesTemplate SeriesTemplate
        {
            get { return seriesTemplate; }
        }

        public Diagram Diagram { get; set; }

        public RectangularBorder BorderOptions
        {
            get { return borderOptions; }
        }

        public Legend Legend
        {
            get { return legend; }
        }

        public string PaletteName { get; set; }

        public PaletteRepository PaletteRepository
        {
            get { return paletteRepository; }
        }

        /// <summary>
        /// The appearance name is only stored: painting never reads it, so the chart keeps a white
        /// background and the control's own fonts and colours, whereas in DevExpress the named
        /// appearance restyles the chart.
        /// </summary>
        public string AppearanceNameSerializable { get; set; }

        /// <summary>
        /// BeginInit keeps no state in this stub, so each change made between BeginInit and EndInit
        /// can repaint at once; the DevExpress chart holds back such updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        internal void OnSeriesChanged()
        {
            if (series.Updating)
            {
                return;
            }
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke((MethodInvoker)Invalidate);
            }
            else
            {
                Invalidate();
            }
        }

        /// <summary>
        /// The colour a point is drawn with: from the palette, then as the CustomDrawSeriesPoint handlers
        /// set it.
        /// </summary>
        private Color GetPointColor(Series item, SeriesPoint point, int colorIndex)
        {
            DrawOptions options = new DrawOptions(paletteRepository.Get(PaletteName).GetColor(colorIndex));
            if (CustomDrawSeriesPoint != null)
            {
                CustomDrawSeriesPoint(this, new CustomDrawSeriesPointEventArgs(item, point, options));
            }
            return options.Color;
        }

        private static double Total(Series item)
        {
            double total = 0;
            foreach (SeriesPoint point in item.Points)
            {
                total += Math.Abs(point.Value);
            }
            return total;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle area = ClientRectangle;
            if (borderOptions.Visible)
            {
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }
            area.Inflate(-10, -10);
            if (series.Count == 0 || area.Width < 20 || area.Height < 20)
            {
                return;
            }
            List<KeyValuePair<string, Color>> legendItems = new List<KeyValuePair<string, Color>>();
            bool pies = series[0].View is Pie3DSeriesView;
            Rectangle plot = area;
            if (legend.Visible)
            {
                // The legend entries are gathered first, with the same colours the plot uses below.
                CollectLegend(pies, legendItems);
                int legendWidth = 0;
                foreach (KeyValuePair<string, Color> item in legendItems)
                {
                    legendWidth = Math.Max(legendWidth, TextRenderer.MeasureText(g, item.Key, Font).Width + 22);
                }
                legendWidth = Math.Min(legendWidth, area.Width / 3);
                plot = new Rectangle(area.X, area.Y, area.Width - legendWidth - 10, area.Height);
                DrawLegend(g, legendItems, new Rectangle(plot.Right + 10, area.Y, legendWidth, area.Height));
            }
            if (pies)
            {
                DrawPies(g, plot);
            }
            else
            {
                DrawBars(g, plot);
            }
        }

        private void CollectLegend(bool pies, List<KeyValuePair<string, Color>> items)
        {
            Series first = series[0];
            SideBySideBar3DSeriesView sideBySide = first.View as SideBySideBar3DSeriesView;
            if (pies || (sideBySide != null && sideBySide.ColorEach))
            {
                double total = Total(first);
                for (int i = 0; i < first.Points.Count; i++)
                {
                    SeriesPoint point = first.Points[i];
                    PointOptions options = first.EffectiveLegendPointOptions;
                    string text = options.PointView == PointView.Values || options.PointView == PointView.Undefined
                        ? Convert.ToString(point.Argument) : options.GetText(first, point, total);
                    items.Add(new KeyValuePair<string, Color>(text, GetPointColor(first, point, i)));
                }
                return;
            }
            for (int i = 0; i < series.Count; i++)
            {
                items.Add(new KeyValuePair<string, Color>(series[i].Name, paletteRepository.Get(PaletteName).GetColor(i)));
            }
        }

        private void DrawLegend(Graphics g, List<KeyValuePair<string, Color>> items, Rectangle bounds)
        {
            int y = bounds.Y;
            foreach (KeyValuePair<string, Color> item in items)
            {
                if (y + Font.Height > bounds.Bottom)
                {
                    break;
                }
                using (SolidBrush brush = new SolidBrush(item.Value))
                {
                    g.FillRectangle(brush, bounds.X, y + 2, 12, 10);
                }
                TextRenderer.DrawText(g, item.Key, Font, new Rectangle(bounds.X + 18, y, bounds.Width - 18, Font.Height), ForeColor,
                    TextFormatFlags.EndEllipsis);
                y += Font.Height + 4;
            }
        }

        /// <summary>
        /// One pie per series, Dimension pies to a row; slices go clockwise from the top.
        /// </summary>
        private void DrawPies(Graphics g, Rectangle plot)
        {
            SimpleDiagram3D diagram = Diagram as SimpleDiagram3D;
            int columns = Math.Max(1, Math.Min(series.Count, diagram != null && diagram.Dimension > 0 ? diagram.Dimension : 3));
            int rows = (series.Count + columns - 1) / columns;
            int cellWidth = plot.Width / columns, cellHeight = plot.Height / rows;
            for (int s = 0; s < series.Count; s++)
            {
                Rectangle cell = new Rectangle(plot.X + (s % columns) * cellWidth, plot.Y + (s / columns) * cellHeight, cellWidth, cellHeight);
                DrawPie(g, series[s], cell);
            }
        }

        private void DrawPie(Graphics g, Series item, Rectangle cell)
        {
            double total = Total(item);
            bool outside = !(item.Label is Pie3DSeriesLabel) || ((Pie3DSeriesLabel)item.Label).Position != PieSeriesLabelPosition.Inside;
            int margin = item.Label.Visible && outside ? Math.Min(cell.Width, cell.Height) / 5 + 20 : 10;
            int diameter = Math.Max(10, Math.Min(cell.Width, cell.Height) - 2 * margin);
            Rectangle pie = new Rectangle(cell.X + (cell.Width - diameter) / 2, cell.Y + (cell.Height - diameter) / 2, diameter, diameter);
            if (total <= 0)
            {
                g.DrawEllipse(SystemPens.ControlDark, pie);
                return;
            }
            float angle = -90;
            List<KeyValuePair<float, string>> labels = new List<KeyValuePair<float, string>>();
            for (int i = 0; i < item.Points.Count; i++)
            {
                SeriesPoint point = item.Points[i];
                float sweep = (float)(Math.Abs(point.Value) / total * 360);
                using (SolidBrush brush = new SolidBrush(GetPointColor(item, point, i)))
                {
                    if (sweep > 0)
                    {
                        g.FillPie(brush, pie, angle, sweep);
                        g.DrawPie(Pens.White, pie, angle, sweep);
                    }
                }
                if (item.Label.Visible && sweep > 0)
                {
                    labels.Add(new KeyValuePair<float, string>(angle + sweep / 2, item.Label.PointOptions.GetText(item, point, total)));
                }
                angle += sweep;
            }
            Doughnut3DSeriesView doughnut = item.View as Doughnut3DSeriesView;
            if (doughnut != null)
            {
                int hole = diameter * Math.Max(0, Math.Min(100, doughnut.HoleRadiusPercent)) / 100;
                using (SolidBrush back = new SolidBrush(BackColor))
                {
                    g.FillEllipse(back, pie.X + (diameter - hole) / 2, pie.Y + (diameter - hole) / 2, hole, hole);
                }
            }
            Color textColor = item.Label.TextColor.IsEmpty ? ForeColor : item.Label.TextColor;
            foreach (KeyValuePair<float, string> label in labels)
            {
                DrawPieLabel(g, pie, label.Key, label.Value, outside, item.Label.LineVisible, textColor);
            }
        }

        private void DrawPieLabel(Graphics g, Rectangle pie, float angle, string text, bool outside, bool line, Color color)
        {
            double radians = angle * Math.PI / 180;
            float radius = pie.Width / 2f;
            PointF center = new PointF(pie.X + radius, pie.Y + radius);
            Size size = TextRenderer.MeasureText(g, text, Font);
            float distance = outside ? radius + 18 : radius * 0.65f;
            PointF anchor = new PointF(center.X + (float)Math.Cos(radians) * distance, center.Y + (float)Math.Sin(radians) * distance);
            if (outside && line)
            {
                g.DrawLine(SystemPens.ControlDark, center.X + (float)Math.Cos(radians) * radius, center.Y + (float)Math.Sin(radians) * radius,
                    anchor.X, anchor.Y);
            }
            float x = outside ? (Math.Cos(radians) >= 0 ? anchor.X + 2 : anchor.X - size.Width - 2) : anchor.X - size.Width / 2f;
            TextRenderer.DrawText(g, text, Font, new Point((int)x, (int)(anchor.Y - size.Height / 2f)), color);
        }

        /// <summary>
        /// Arguments along the bottom in the order they first appear; values from zero upwards with
        /// grid lines. Stacked series pile up, others stand side by side.
        /// </summary>
        private void DrawBars(Graphics g, Rectangle plot)
        {
            List<string> arguments = new List<string>();
            foreach (Series item in series)
            {
                foreach (SeriesPoint point in item.Points)
                {
                    string argument = Convert.ToString(point.Argument);
                    if (!arguments.Contains(argument))
                    {
                        arguments.Add(argument);
                    }
                }
            }
            if (arguments.Count == 0)
            {
                return;
            }
            bool stacked = series[0].View is StackedBar3DSeriesView;
            double max = 0;
            foreach (string argument in arguments)
            {
                double sum = 0;
                foreach (Series item in series)
                {
                    foreach (SeriesPoint point in item.Points)
                    {
                        if (Convert.ToString(point.Argument) == argument)
                        {
                            // Negative values count as zero here, so the value axis always starts
                            // at zero; DevExpress bar charts extend the value axis below zero for
                            // negative points.
                            sum = stacked ? sum + Math.Max(0, point.Value) : Math.Max(sum, point.Value);
                        }
                    }
                }
                max = Math.Max(max, sum);
            }
            double step = NiceStep(max <= 0 ? 1 : max);
            double top = Math.Ceiling((max <= 0 ? 1 : max) / step) * step;
            int axisWidth = TextRenderer.MeasureText(g, top.ToString("N0"), Font).Width + 8;
            Rectangle bars = new Rectangle(plot.X + axisWidth, plot.Y + Font.Height, plot.Width - axisWidth, plot.Height - 2 * Font.Height - 8);
            if (bars.Width < 10 || bars.Height < 10)
            {
                return;
            }
            for (double value = 0; value <= top + step / 2; value += step)
            {
                int y = bars.Bottom - (int)(value / top * bars.Height);
                g.DrawLine(Pens.Gainsboro, bars.X, y, bars.Right, y);
                string text = value.ToString("N0");
                Size size = TextRenderer.MeasureText(g, text, Font);
                TextRenderer.DrawText(g, text, Font, new Point(bars.X - size.Width - 4, y - size.Height / 2), ForeColor);
            }
            g.DrawLine(SystemPens.ControlDark, bars.X, bars.Bottom, bars.Right, bars.Bottom);
            float slot = bars.Width / (float)arguments.Count;
            int labelEvery = 1;
            int widest = 0;
            foreach (string argument in arguments)
            {
                widest = Math.Max(widest, TextRenderer.MeasureText(g, argument, Font).Width + 6);
            }
            while (widest > slot * labelEvery)
            {
                labelEvery++;
            }
            for (int a = 0; a < arguments.Count; a++)
            {
                if (a % labelEvery == 0)
                {
                    Size size = TextRenderer.MeasureText(g, arguments[a], Font);
                    TextRenderer.DrawText(g, arguments[a], Font, new Point((int)(bars.X + slot * a + (slot - size.Width) / 2), bars.Bottom + 4), ForeColor);
                }
                DrawArgument(g, arguments[a], bars, slot, a, top, stacked);
            }
        }

        private void DrawArgument(Graphics g, string argument, Rectangle bars, float slot, int argumentIndex, double top, bool stacked)
        {
            Bar3DSeriesView firstView = series[0].View as Bar3DSeriesView;
            float groupWidth = slot * (float)Math.Max(0.05, Math.Min(1, firstView == null ? 0.6 : firstView.BarWidth));
            float barWidth = stacked ? groupWidth : groupWidth / series.Count;
            float x = bars.X + slot * argumentIndex + (slot - groupWidth) / 2;
            double stackBase = 0;
            for (int s = 0; s < series.Count; s++)
            {
                Series item = series[s];
                for (int p = 0; p < item.Points.Count; p++)
                {
                    SeriesPoint point = item.Points[p];
                    if (Convert.ToString(point.Argument) != argument)
                    {
                        continue;
                    }
                    SideBySideBar3DSeriesView sideBySide = item.View as SideBySideBar3DSeriesView;
                    int colorIndex = sideBySide != null && sideBySide.ColorEach ? p : s;
                    // A negative point becomes a bar of no height, and its label is drawn only
                    // when ShowForZeroValues is set, where DevExpress would draw the bar downwards
                    // from zero.
                    double value = Math.Max(0, point.Value);
                    float bottom = bars.Bottom - (float)(stackBase / top * bars.Height);
                    float height = (float)(value / top * bars.Height);
                    RectangleF bar = new RectangleF(stacked ? x : x + barWidth * s, bottom - height, Math.Max(1, barWidth - 2), height);
                    Color color = GetPointColor(item, point, colorIndex);
                    if (height > 0)
                    {
                        using (LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(bar.X - 1, bar.Y, bar.Width + 2, Math.Max(1, bar.Height)),
                            ControlPaint.Light(color), color, LinearGradientMode.Horizontal))
                        {
                            g.FillRectangle(brush, bar);
                        }
                    }
                    Bar3DSeriesLabel label = item.Label as Bar3DSeriesLabel;
                    if (item.Label.Visible && (value > 0 || (label != null && label.ShowForZeroValues)))
                    {
                        string text = item.Label.PointOptions.GetText(item, point, 0);
                        Size size = TextRenderer.MeasureText(g, text, Font);
                        float textY = stacked ? bar.Y + (bar.Height - size.Height) / 2 : bar.Y - size.Height - 1;
                        if (!stacked || bar.Height >= size.Height)
                        {
                            TextRenderer.DrawText(g, text, Font, new Point((int)(bar.X + (bar.Width - size.Width) / 2), (int)textY),
                                item.Label.TextColor.IsEmpty ? ForeColor : item.Label.TextColor);
                        }
                    }
                    if (stacked)
                    {
                        stackBase += value;
                    }
                }
            }
        }

        /// <summary>
        /// A round step (1, 2 or 5 times a power of ten) that divides the range into about five parts.
        /// </summary>
        private static double NiceStep(double range)
        {
            double rough = range / 5;
            double power = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double fraction = rough / power;
            double nice = fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10;
            return Math.Max(1, nice * power);
        }
    }
}
