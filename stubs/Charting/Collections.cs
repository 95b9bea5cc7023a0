// Stand-in for the Windows Forms charting control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: the element collections. They keep what they are given, name
// unnamed elements ("Series1", "ChartArea1", …) and tell their chart to repaint.
using System.Collections.ObjectModel;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        internal Chart chart;
        internal ChartElementCollection() { }
        internal virtual Chart Owner { get { return chart; } }

        internal virtual void Attach(T item, int replacing) { item.chart = Owner; }

        protected override void InsertItem(int index, T item) { Attach(item, -1); base.InsertItem(index, item); Owner?.Changed(); }
        protected override void SetItem(int index, T item) { Attach(item, index); base.SetItem(index, item); Owner?.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Owner?.Changed(); }
        protected override void ClearItems() { base.ClearItems(); Owner?.Changed(); }
    }

    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        readonly string prefix;
        internal ChartNamedElementCollection(string prefix) { this.prefix = prefix; }

        public T this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0) throw new ArgumentException(string.Format("A chart element with the name '{0}' could not be found in the '{1}'.", name, GetType().Name));
                return this[i];
            }
        }

        public virtual T FindByName(string name) { int i = IndexOf(name); return i < 0 ? null : this[i]; }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++) if (this[i].Name == name) return i;
            return -1;
        }

        internal override void Attach(T item, int replacing)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = 1;
                while (IndexOf(prefix + n.ToString(CultureInfo.InvariantCulture)) >= 0) n++;
                item.Name = prefix + n.ToString(CultureInfo.InvariantCulture);
            }
            int at = IndexOf(item.Name);
            if (at >= 0 && at != replacing && !ReferenceEquals(this[at], item))
                throw new ArgumentException(string.Format("A chart element with the name '{0}' already exists in the '{1}'.", item.Name, GetType().Name));
            base.Attach(item, replacing);
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart c) : base("Series") { chart = c; }
        public Series Add(string name) { var s = new Series(name); Add(s); return s; }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart c) : base("ChartArea") { chart = c; }
        public ChartArea Add(string name) { var a = new ChartArea(name); Add(a); return a; }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart c) : base("Legend") { chart = c; }
        public Legend Add(string name) { var l = new Legend(name); Add(l); return l; }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart c) : base("Title") { chart = c; }
        /// <summary>Adds a title showing the given text (it gets the next free name).</summary>
        public Title Add(string name) { var t = new Title(name); Add(t); return t; }
    }

    /// <summary>
    /// Only the inherited Add exists in this stub; the library's LegendItemsCollection also has
    /// Add(Color, string), which builds an item from a colour and a text.
    /// </summary>
    public class LegendItemsCollection : ChartElementCollection<LegendItem> { internal LegendItemsCollection() { } }
    public class LegendCellCollection : ChartNamedElementCollection<LegendCell> { internal LegendCellCollection() : base("Cell") { } }
    public class LegendCellColumnCollection : ChartNamedElementCollection<LegendCellColumn> { internal LegendCellColumnCollection() : base("Column") { } }
    /// <summary>
    /// This stub also lacks the library's Add(double fromPosition, double toPosition, string text),
    /// which makes a label spanning a range of axis values.
    /// </summary>
    public class CustomLabelsCollection : ChartElementCollection<CustomLabel> { internal CustomLabelsCollection() { } }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }
        internal override Chart Owner { get { return series.chart; } }

        internal bool AllXZero
        {
            get { foreach (DataPoint p in this) if (p.XValue != 0) return false; return true; }
        }

        int Append(DataPoint p) { Add(p); return Count - 1; }

        public int AddY(double yValue) { return Append(new DataPoint { YValues = new[] { yValue } }); }

        public int AddXY(double xValue, double yValue) { return Append(new DataPoint { XValue = xValue, YValues = new[] { yValue } }); }

        /// <summary>A DateTime or number x is the point's x value; any other x (a string) becomes its axis label.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var p = new DataPoint();
            if (xValue is DateTime) p.XValue = ((DateTime)xValue).ToOADate();
            else if (xValue is string || xValue == null) { p.AxisLabel = (string)xValue ?? ""; p.XValue = 0; }
            else p.XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            p.YValues = new double[Math.Max(1, yValue.Length)];
            for (int i = 0; i < yValue.Length; i++)
                p.YValues[i] = yValue[i] is DateTime ? ((DateTime)yValue[i]).ToOADate() : Convert.ToDouble(yValue[i], CultureInfo.InvariantCulture);
            return Append(p);
        }
    }
}
