// Stand-in for System.Windows.Forms.DataVisualization's Chart control, since Mono's own
// assembly throws NotImplementedException. It keeps the data the program puts in, recomputes
// the axes from it and paints plainly: each series as a line over its area's plot, and the
// legend's custom items as rows of cell texts at the bottom.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control
    {
        public Chart()
        {
            Series = new SeriesCollection(this);
            Serializer = new ChartSerializer(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; }
        public LegendCollection Legends { get; } = new LegendCollection();
        public ChartSerializer Serializer { get; }

        public void ResetAutoValues()
        {
            ComputeAutoValues();
            Invalidate();
        }

        // Each area's automatic axis limits become the range of its series' points (Y2 for
        // secondary series), taking in 0 when IsStartedFromZero.
        private void ComputeAutoValues()
        {
            foreach (ChartArea area in ChartAreas)
            {
                var points = Series.Where(s => s.ChartArea == area.Name)
                    .SelectMany(s => s.Points.Where(p => !double.IsNaN(p.XValue) && !double.IsNaN(p.YValues[0]))
                    .Select(p => new { s.YAxisType, p.XValue, Y = p.YValues[0] })).ToList();
                SetRange(area.AxisX, points.Select(p => p.XValue), false);
                SetRange(area.AxisY, points.Where(p => p.YAxisType == AxisType.Primary).Select(p => p.Y), area.AxisY.IsStartedFromZero);
                SetRange(area.AxisY2, points.Where(p => p.YAxisType == AxisType.Secondary).Select(p => p.Y), area.AxisY2.IsStartedFromZero);
            }
        }

        private static void SetRange(Axis axis, IEnumerable<double> values, bool fromZero)
        {
            if (!values.Any()) return;
            double min = values.Min(), max = values.Max();
            if (fromZero)
            {
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }
            if (min == max)
            {
                min -= 1;
                max += 1;
            }
            axis.SetAutoValues(min, max);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ComputeAutoValues();
            // Only enabled custom items are drawn, all in one block along the bottom. The real
            // Legend also lists one entry per series by itself and docks at the right by default.
            List<LegendItem> items = Legends.SelectMany(l => l.CustomItems).Where(i => i.Enabled).ToList();
            int rowHeight = Font.Height + 4;
            RectangleF areas = new RectangleF(0, 0, Width, Height - items.Count * rowHeight);
            foreach (ChartArea area in ChartAreas)
                DrawArea(e.Graphics, area, Percent(area.Position, areas));
            DrawLegend(e.Graphics, items, areas.Bottom, rowHeight);
        }

        private static RectangleF Percent(ElementPosition pos, RectangleF r)
        {
            return new RectangleF(r.X + r.Width * pos.X / 100, r.Y + r.Height * pos.Y / 100, r.Width * pos.Width / 100, r.Height * pos.Height / 100);
        }

        private void DrawArea(Graphics g, ChartArea area, RectangleF rect)
        {
            if (area.BackColor.A != 0)
                using (var brush = new SolidBrush(area.BackColor)) g.FillRectangle(brush, rect);
            RectangleF plot = Percent(area.InnerPlotPosition, rect);
            List<Series> series = Series.Where(s => s.ChartArea == area.Name).ToList();
            bool dates = series.Any(s => s.XValueType == ChartValueType.DateTime);

            // Four fixed horizontal grid lines split the plot into fifths, whatever the data. The
            // real chart places grid lines at the axis interval and also draws vertical ones for
            // the X axis.
            if (area.AxisY.MajorGrid.Enabled)
                for (int k = 1; k < 5; k++)
                    g.DrawLine(Pens.LightGray, plot.Left, plot.Top + plot.Height * k / 5, plot.Right, plot.Top + plot.Height * k / 5);
            DrawAxis(g, area.AxisX, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            DrawAxis(g, area.AxisY, plot.Left, plot.Top, plot.Left, plot.Bottom);
            // Only the two end labels are drawn, whereas the real chart labels each interval along
            // the axis.
            if (area.AxisX.LabelStyle.Enabled && !double.IsNaN(area.AxisX.Minimum))
            {
                DrawText(g, Label(area.AxisX, area.AxisX.Minimum, dates), plot.Left, plot.Bottom + 2, false);
                DrawText(g, Label(area.AxisX, area.AxisX.Maximum, dates), plot.Right, plot.Bottom + 2, true);
            }
            DrawYLabels(g, area.AxisY, plot.Left, plot, true);
            if (series.Any(s => s.YAxisType == AxisType.Secondary))
            {
                DrawAxis(g, area.AxisY2, plot.Right, plot.Top, plot.Right, plot.Bottom);
                DrawYLabels(g, area.AxisY2, plot.Right, plot, false);
            }

            g.SetClip(RectangleF.Inflate(plot, 4, 4));
            foreach (Series s in series)
                DrawSeries(g, s, area.AxisX, s.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY, plot);
            g.ResetClip();
        }

        private static void DrawAxis(Graphics g, Axis axis, float x1, float y1, float x2, float y2)
        {
            if (axis.LineWidth > 0 && axis.LineColor.A != 0)
                using (var pen = new Pen(axis.LineColor, axis.LineWidth)) g.DrawLine(pen, x1, y1, x2, y2);
        }

        // Maximum at the top and minimum at the bottom on the outer side of x, the title inside.
        private void DrawYLabels(Graphics g, Axis axis, float x, RectangleF plot, bool left)
        {
            float h = Font.Height;
            // The title is drawn horizontally inside the plot at its top corner. The real chart
            // places it outside the labels and rotates it by default.
            DrawText(g, axis.Title, left ? x + 4 : x - 4, plot.Top, !left);
            if (!axis.LabelStyle.Enabled || double.IsNaN(axis.Minimum)) return;
            DrawText(g, Label(axis, axis.Maximum, false), left ? x - 2 : x + 2, plot.Top - h / 2, left);
            DrawText(g, Label(axis, axis.Minimum, false), left ? x - 2 : x + 2, plot.Bottom - h / 2, left);
        }

        private static string Label(Axis axis, double value, bool date)
        {
            // Numeric labels always use G4 here and ignore LabelStyle.Format, which the real chart
            // also applies to numbers.
            return date ? DateTime.FromOADate(value).ToString(axis.LabelStyle.Format) : value.ToString("G4");
        }

        private void DrawText(Graphics g, string text, float x, float y, bool alignRight)
        {
            using (var format = new StringFormat { Alignment = alignRight ? StringAlignment.Far : StringAlignment.Near })
                g.DrawString(text, Font, Brushes.Black, x, y, format);
        }

        // A NaN point breaks the line.
        private static void DrawSeries(Graphics g, Series s, Axis ax, Axis ay, RectangleF plot)
        {
            if (s.Color.A == 0 || double.IsNaN(ax.Minimum) || double.IsNaN(ax.Maximum) || double.IsNaN(ay.Minimum) || double.IsNaN(ay.Maximum)) return;
            var line = new List<PointF>();
            using (var pen = new Pen(s.Color, 2))
            using (var marker = new SolidBrush(s.MarkerColor.IsEmpty ? s.Color : s.MarkerColor))
            {
                foreach (DataPoint p in s.Points.Concat(new DataPoint[] { null }))
                {
                    if (p == null || double.IsNaN(p.XValue) || double.IsNaN(p.YValues[0]))
                    {
                        if (line.Count > 1) g.DrawLines(pen, line.ToArray());
                        line.Clear();
                        continue;
                    }
                    var pt = new PointF(plot.Left + (float)((p.XValue - ax.Minimum) / (ax.Maximum - ax.Minimum)) * plot.Width,
                        plot.Bottom - (float)((p.YValues[0] - ay.Minimum) / (ay.Maximum - ay.Minimum)) * plot.Height);
                    line.Add(pt);
                    // Every marker style is drawn here as a filled circle, whereas the real chart
                    // draws the shape the style names, such as a square or a diamond.
                    if (s.MarkerStyle != MarkerStyle.None || p.MarkerStyle != MarkerStyle.None)
                        g.FillEllipse(marker, pt.X - s.MarkerSize / 2f, pt.Y - s.MarkerSize / 2f, s.MarkerSize, s.MarkerSize);
                }
            }
        }

        // One row per enabled custom item, one column per cell; a series symbol is a short line
        // in the item's colour.
        private void DrawLegend(Graphics g, List<LegendItem> items, float top, int rowHeight)
        {
            if (items.Count == 0) return;
            var widths = new float[items.Max(i => i.Cells.Count)];
            foreach (LegendItem item in items)
                for (int k = 0; k < item.Cells.Count; k++)
                    widths[k] = Math.Max(widths[k], item.Cells[k].CellType == LegendCellType.SeriesSymbol ? 30 : g.MeasureString(item.Cells[k].Text, Font).Width + 8);
            foreach (LegendItem item in items)
            {
                float x = 4;
                for (int k = 0; k < item.Cells.Count; k++)
                {
                    LegendCell cell = item.Cells[k];
                    if (cell.BackColor.A != 0)
                        using (var brush = new SolidBrush(cell.BackColor)) g.FillRectangle(brush, x, top, widths[k], rowHeight);
                    if (cell.CellType == LegendCellType.SeriesSymbol)
                        using (var pen = new Pen(item.Color, 2)) g.DrawLine(pen, x + 4, top + rowHeight / 2, x + widths[k] - 4, top + rowHeight / 2);
                    else
                        DrawText(g, cell.Text, x + 4, top + 2, false);
                    x += widths[k];
                }
                top += rowHeight;
            }
        }
    }

    // Save writes the chart's areas, series (with their points) and legends, every field of them;
    // Load replaces the target chart's areas, series and legends with what was saved.
    public class ChartSerializer
    {
        private readonly Chart chart;

        internal ChartSerializer(Chart chart)
        {
            this.chart = chart;
        }

        // Kept for the caller; everything is always carried.
        public SerializationContents Content { get; set; } = SerializationContents.Default;

        /// <summary>
        /// Writes binary data built from every field found by reflection, whereas the real
        /// ChartSerializer writes XML. Files saved by one therefore cannot be loaded by the other.
        /// </summary>
        public void Save(Stream stream)
        {
            using (var w = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                Write(w, typeof(ChartAreaCollection), chart.ChartAreas);
                Write(w, typeof(SeriesCollection), chart.Series);
                Write(w, typeof(LegendCollection), chart.Legends);
            }
        }

        public void Load(Stream stream)
        {
            using (var r = new BinaryReader(stream, Encoding.UTF8, true))
            {
                Read(r, typeof(ChartAreaCollection), chart.ChartAreas);
                Read(r, typeof(SeriesCollection), chart.Series);
                Read(r, typeof(LegendCollection), chart.Legends);
            }
            chart.Invalidate();
        }

        private static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        private static void Write(BinaryWriter w, Type t, object value)
        {
            if (t == typeof(string)) w.Write((string)value ?? "");
            else if (t == typeof(double)) w.Write((double)value);
            else if (t == typeof(float)) w.Write((float)value);
            else if (t == typeof(bool)) w.Write((bool)value);
            else if (t == typeof(int) || t.IsEnum) w.Write(Convert.ToInt32(value));
            else if (t == typeof(Color))
            {
                // Known colours stay known, so that comparisons such as == Color.Yellow still hold.
                Color c = (Color)value;
                w.Write(c.IsEmpty ? -1 : c.IsKnownColor ? (int)c.ToKnownColor() : 0);
                w.Write(c.ToArgb());
            }
            else if (value is IList)
            {
                IList list = (IList)value;
                w.Write(list.Count);
                foreach (object item in list) Write(w, item.GetType(), item);
            }
            else
                foreach (FieldInfo f in Fields(t)) Write(w, f.FieldType, f.GetValue(value));
        }

        // Collections and element objects are filled in place; other values are returned.
        private static object Read(BinaryReader r, Type t, object current)
        {
            if (t == typeof(string)) return r.ReadString();
            if (t == typeof(double)) return r.ReadDouble();
            if (t == typeof(float)) return r.ReadSingle();
            if (t == typeof(bool)) return r.ReadBoolean();
            if (t == typeof(int)) return r.ReadInt32();
            if (t.IsEnum) return Enum.ToObject(t, r.ReadInt32());
            if (t == typeof(Color))
            {
                int known = r.ReadInt32(), argb = r.ReadInt32();
                return known < 0 ? Color.Empty : known > 0 ? Color.FromKnownColor((KnownColor)known) : Color.FromArgb(argb);
            }
            if (t.IsArray)
            {
                Array array = Array.CreateInstance(t.GetElementType(), r.ReadInt32());
                for (int i = 0; i < array.Length; i++) array.SetValue(Read(r, t.GetElementType(), null), i);
                return array;
            }
            if (current is IList)
            {
                IList list = (IList)current;
                list.Clear();
                Type itemType = t;
                while (!itemType.IsGenericType || itemType.GetGenericTypeDefinition() != typeof(Collection<>)) itemType = itemType.BaseType;
                itemType = itemType.GetGenericArguments()[0];
                for (int n = r.ReadInt32(); n > 0; n--)
                    list.Add(Read(r, itemType, Activator.CreateInstance(itemType)));
                return list;
            }
            foreach (FieldInfo f in Fields(t))
            {
                object value = Read(r, f.FieldType, f.GetValue(current));
                if (!f.IsInitOnly) f.SetValue(current, value);
            }
            return current;
        }
    }
}
