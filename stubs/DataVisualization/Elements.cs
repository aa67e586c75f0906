// Stand-in for the data model of System.Windows.Forms.DataVisualization's Chart control, since
// Mono's own assembly throws NotImplementedException. Only the members the program calls.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Plain property bags stand in for the chart model. Named collections find an element by its
    /// Name. A series collection puts a series that has no area into the first chart area. Points
    /// store a DateTime as its OLE Automation date. An axis overwrites, from computed values, only
    /// the limits that were never set to a number.
    /// </summary>
    public enum SeriesChartType { Point, FastPoint, Bubble, Line }
    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum AxisType { Primary, Secondary }
    public enum LegendCellType { Text, SeriesSymbol, Image }
    [Flags] public enum SerializationContents { Default = 1, Data = 2, Appearance = 4, All = 7 }
    public enum ScrollType { SmallDecrement, SmallIncrement, LargeDecrement, LargeIncrement, First, Last }
    [Flags] public enum AreaAlignmentOrientations { None = 0, Vertical = 1, Horizontal = 2, All = 3 }
    [Flags] public enum AreaAlignmentStyles { None = 0, Position = 1, PlotPosition = 2, AxesView = 4, Cursor = 8, All = 15 }
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement, new()
    {
        public T this[string name]
        {
            // A name that is not there throws InvalidOperationException from First in this stub,
            // while the framework throws ArgumentException.
            get { return this.First(x => x.Name == name); }
        }

        /// <summary>
        /// This stub does not check names, so an empty or repeated name is kept as given. The
        /// framework gives an empty name a generated one and throws on a duplicate.
        /// </summary>
        public T Add(string name)
        {
            T item = new T { Name = name };
            Add(item);
            return item;
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea> { }
    public class LegendCollection : ChartNamedElementCollection<Legend> { }
    public class LegendItemsCollection : ChartNamedElementCollection<LegendItem> { }
    public class LegendCellCollection : ChartNamedElementCollection<LegendCell> { }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        // A series added without an area goes to the first one, as in the framework.
        protected override void InsertItem(int index, Series item)
        {
            if (item.ChartArea == "" && chart.ChartAreas.Count > 0)
                item.ChartArea = chart.ChartAreas[0].Name;
            base.InsertItem(index, item);
        }
    }

    public class DataPointCustomProperties
    {
        public MarkerStyle MarkerStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public string ToolTip { get; set; } = "";
    }

    public class DataPoint : DataPointCustomProperties
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        // A DateTime is kept as its OLE Automation date, like the framework does.
        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { XValue = ToDouble(xValue), YValues = yValue.Select(ToDouble).ToArray() });
            return Count - 1;
        }

        private static double ToDouble(object v)
        {
            return v is DateTime ? ((DateTime)v).ToOADate() : Convert.ToDouble(v);
        }
    }

    public class Series : ChartNamedElement
    {
        /// <summary>
        /// A new series is a line here. The framework's default is Column, which this enum does not
        /// have.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public string ChartArea { get; set; } = "";
        public Color Color { get; set; } = Color.Black;
        public Color BorderColor { get; set; } = Color.Empty;
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; }
        public Color MarkerColor { get; set; } = Color.Empty;
        public Color MarkerBorderColor { get; set; } = Color.Empty;
        public ChartValueType XValueType { get; set; }
        public AxisType YAxisType { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public DataPointCustomProperties EmptyPointStyle { get; } = new DataPointCustomProperties();
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    // X, Y, Width and Height in percent of the parent (the chart for Position, the area for
    // InnerPlotPosition). The defaults stand for the framework's automatic layout, whose Y is
    // not 0 either.
    public class ElementPosition
    {
        public ElementPosition() { }

        internal ElementPosition(float x, float y, float width, float height)
        {
            FromRectangleF(new RectangleF(x, y, width, height));
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        public RectangleF ToRectangleF()
        {
            return new RectangleF(X, Y, Width, Height);
        }

        public void FromRectangleF(RectangleF rect)
        {
            X = rect.X;
            Y = rect.Y;
            Width = rect.Width;
            Height = rect.Height;
        }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
        public bool Enabled { get; set; } = true;
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }

    public class TickMark : Grid { }

    // The stand-in always draws the whole axis range, so zoom and scroll only keep their settings.
    public class AxisScaleView
    {
        public bool Zoomable { get; set; } = true;
        public double SmallScrollMinSize { get; set; } = 1;
        public DateTimeIntervalType SmallScrollMinSizeType { get; set; }
        public void ZoomReset(int numberOfViews) { }
        public void Scroll(DateTime newPosition) { }
        public void Scroll(ScrollType scrollType) { }
    }

    public class Axis
    {
        // NaN means automatic; an automatic limit gets its value from Chart.ResetAutoValues.
        private double minimum = double.NaN, maximum = double.NaN;
        private bool autoMinimum = true, autoMaximum = true;

        public string Title { get; set; } = "";
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public bool IsStartedFromZero { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();

        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; autoMinimum = double.IsNaN(value); }
        }

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; autoMaximum = double.IsNaN(value); }
        }

        internal void SetAutoValues(double min, double max)
        {
            if (autoMinimum) minimum = min;
            if (autoMaximum) maximum = max;
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public ElementPosition Position { get; } = new ElementPosition(0, 3, 95, 94);
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition(10, 4, 80, 86);
        public AreaAlignmentOrientations AlignmentOrientation { get; set; } = AreaAlignmentOrientations.Vertical;
        public AreaAlignmentStyles AlignmentStyle { get; set; } = AreaAlignmentStyles.All;
        public string AlignWithChartArea { get; set; } = "NotSet";
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
    }

    public class Legend : ChartNamedElement
    {
        public LegendItemsCollection CustomItems { get; } = new LegendItemsCollection();
    }

    public class LegendItem : ChartNamedElement
    {
        public Color Color { get; set; } = Color.Empty;
        public bool Enabled { get; set; } = true;
        public LegendCellCollection Cells { get; } = new LegendCellCollection();
    }

    public class LegendCell : ChartNamedElement
    {
        public string Text { get; set; } = "";
        public Color BackColor { get; set; } = Color.Empty;
        public string ToolTip { get; set; } = "";
        public LegendCellType CellType { get; set; }
    }
}
