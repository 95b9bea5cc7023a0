// Stand-in for the chart types of System.Windows.Forms.DataVisualization.Charting (.NET Framework), whose Mono
// build throws NotImplementedException: the members the project calls, holding their values, with a plain
// painter (Painter.cs) for the screen, images and printing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public interface INamed { string Name { get; set; } }

    /// <summary>A collection whose items are also found by name; Add(name) makes a new item.</summary>
    public class NamedCollection<T> : Collection<T> where T : class, INamed, new()
    {
        public T this[string name]
        {
            get
            {
                T found = FindByName(name);
                if (found == null) throw new ArgumentException("No chart element named " + name);
                return found;
            }
            set { int i = IndexOf(name); if (i < 0) Add(value); else this[i] = value; }
        }
        public T FindByName(string name) { foreach (T t in this) if (t.Name == name) return t; return null; }
        public int IndexOf(string name) { for (int i = 0; i < Count; i++) if (this[i].Name == name) return i; return -1; }
        public virtual T Add(string name) { T t = new T(); t.Name = name; Add(t); return t; }
        public string NextUniqueName() { int n = Count + 1; while (IndexOf(typeof(T).Name + n) >= 0) n++; return typeof(T).Name + n; }
    }

    public class SeriesCollection : NamedCollection<Series> { }
    public class ChartAreaCollection : NamedCollection<ChartArea> { }
    public class LegendCollection : NamedCollection<Legend> { }
    public class TitleCollection : NamedCollection<Title>
    {
        public override Title Add(string text) { Title t = new Title(text); Add(t); return t; }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            Series = new SeriesCollection();
            ChartAreas = new ChartAreaCollection();
            Legends = new LegendCollection();
            Titles = new TitleCollection();
            BorderSkin = new BorderSkin();
            Printing = new PrintingManager(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public SeriesCollection Series { get; private set; }
        public ChartAreaCollection ChartAreas { get; private set; }
        public LegendCollection Legends { get; private set; }
        public TitleCollection Titles { get; private set; }
        public BorderSkin BorderSkin { get; set; }
        public PrintingManager Printing { get; private set; }
        public AntiAliasingStyles AntiAliasing { get; set; } = AntiAliasingStyles.All;
        public TextAntiAliasingQuality TextAntiAliasingQuality { get; set; }
        public ChartColorPalette Palette { get; set; } = ChartColorPalette.BrightPastel;
        public Color[] PaletteCustomColors { get; set; } = new Color[0];
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public ChartHatchStyle BackHatchStyle { get; set; }
        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public int BorderlineWidth { get; set; } = 1;
        public bool IsSoftShadows { get; set; }
        public string BackImage { get; set; }

        public event EventHandler<ScrollBarEventArgs> AxisScrollBarClicked;
        public event EventHandler<ViewEventArgs> AxisViewChanged;
        public event EventHandler<CursorEventArgs> CursorPositionChanged;
        public event EventHandler<CursorEventArgs> SelectionRangeChanged;
        public event EventHandler<CustomizeLegendEventArgs> CustomizeLegend;
        public event EventHandler<ChartPaintEventArgs> PostPaint;
        public event EventHandler<ChartPaintEventArgs> PrePaint;

        public void BeginInit() { }
        public void EndInit() { }
        public void ResetAutoValues() { }
        public void DataBind() { }
        public void Update() { Invalidate(); }

        internal void RaiseScrollBarClicked(ScrollBarEventArgs e) { AxisScrollBarClicked?.Invoke(this, e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Painter.Paint(this, e.Graphics, ClientRectangle);
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (FileStream stream = File.Create(imageFileName)) SaveImage(stream, format);
        }

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            SaveImage(imageStream, format == ChartImageFormat.Jpeg ? System.Drawing.Imaging.ImageFormat.Jpeg
                : format == ChartImageFormat.Bmp ? System.Drawing.Imaging.ImageFormat.Bmp
                : format == ChartImageFormat.Tiff ? System.Drawing.Imaging.ImageFormat.Tiff
                : format == ChartImageFormat.Gif ? System.Drawing.Imaging.ImageFormat.Gif
                : System.Drawing.Imaging.ImageFormat.Png);
        }

        public void SaveImage(Stream imageStream, System.Drawing.Imaging.ImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics g = Graphics.FromImage(bmp)) Painter.Paint(this, g, new Rectangle(0, 0, bmp.Width, bmp.Height));
                bmp.Save(imageStream, format);
            }
        }

        public HitTestResult HitTest(int x, int y) { return Painter.HitTest(this, x, y); }
        public HitTestResult HitTest(int x, int y, ChartElementType requestedElement) { return HitTest(x, y); }
        public HitTestResult HitTest(int x, int y, bool ignoreTransparent) { return HitTest(x, y); }
    }

    public class PrintingManager
    {
        private readonly Chart m_Chart;
        public PrintingManager(Chart chart)
        {
            m_Chart = chart;
            PrintDocument = new PrintDocument();
            PrintDocument.PrintPage += (s, e) =>
            {
                Rectangle r = e.MarginBounds;
                Painter.Paint(m_Chart, e.Graphics, r);
            };
        }
        public PrintDocument PrintDocument { get; set; }
        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
                using (PrintDialog dlg = new PrintDialog { Document = PrintDocument })
                    if (dlg.ShowDialog() != DialogResult.OK) return;
            PrintDocument.Print();
        }
        public void PrintPreview()
        {
            using (PrintPreviewDialog dlg = new PrintPreviewDialog { Document = PrintDocument }) dlg.ShowDialog();
        }
        public void PageSetup()
        {
            using (PageSetupDialog dlg = new PageSetupDialog { Document = PrintDocument }) dlg.ShowDialog();
        }
        public void PrintPaint(Graphics graphics, Rectangle position) { Painter.Paint(m_Chart, graphics, position); }
    }
}
