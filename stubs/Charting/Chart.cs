// Stand-in for the Windows Forms charting control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: the Chart control itself. A plain Control whose collections keep
// what they are given; it paints through Painter.cs (the framework's renderer is not rebuilt),
// saves and prints that picture, and answers hit tests from the same layout.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this);
            ChartAreas = new ChartAreaCollection(this);
            Legends = new LegendCollection(this);
            Titles = new TitleCollection(this);
            Printing = new PrintingManager(this);
        }

        public AntiAliasingStyles AntiAliasing { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        public ChartAreaCollection ChartAreas { get; }
        public LegendCollection Legends { get; }
        public ChartColorPalette Palette { get; set; }
        public PrintingManager Printing { get; }
        public SeriesCollection Series { get; }
        public TextAntiAliasingQuality TextAntiAliasingQuality { get; set; }
        public TitleCollection Titles { get; }

        /// <summary>Raised as the mouse moves over the chart, with what lies under it.</summary>
        public event EventHandler<ToolTipEventArgs> GetToolTipText;
        /// <summary>Never raised: this stand-in draws no axis scroll bars.</summary>
        public event EventHandler<ScrollBarEventArgs> AxisScrollBarClicked;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal void Changed()
        {
            if (IsHandleCreated && !InvokeRequired) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Painter.Paint(this, e.Graphics, ClientRectangle, null, true);
        }

        // What the code's mouse handlers change (series shown, zoom, legend images) shows at once.
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Changed(); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); Changed(); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); Changed(); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            GetToolTipText?.Invoke(this, new ToolTipEventArgs(HitTest(e.X, e.Y)));
        }

        Bitmap Render(List<Painter.Hit> hits)
        {
            var bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bmp))
                Painter.Paint(this, g, new Rectangle(0, 0, bmp.Width, bmp.Height), hits, true);
            return bmp;
        }

        /// <summary>Lays the chart out at its size (axis pixel positions, hit regions).</summary>
        internal List<Painter.Hit> Arrange()
        {
            var hits = new List<Painter.Hit>();
            Render(hits).Dispose();
            return hits;
        }

        /// <summary>The topmost element drawn at (x, y).</summary>
        public HitTestResult HitTest(int x, int y)
        {
            List<Painter.Hit> hits = Arrange();
            for (int i = hits.Count - 1; i >= 0; i--)
                if (hits[i].Rect.Contains(x, y)) return new HitTestResult(hits[i].Type, hits[i].Obj);
            return new HitTestResult(ChartElementType.Nothing, null);
        }

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            using (Bitmap bmp = Render(null))
                bmp.Save(imageStream, format == ChartImageFormat.Bmp ? ImageFormat.Bmp : ImageFormat.Png);
        }
    }

    /// <summary>Prints the chart's picture on one page through a PrintDocument.</summary>
    public class PrintingManager
    {
        readonly PrintDocument document = new PrintDocument();

        internal PrintingManager(Chart chart)
        {
            document.PrintPage += (s, e) => Painter.Paint(chart, e.Graphics, e.MarginBounds, null, false);
        }

        public void PageSetup()
        {
            using (var dialog = new PageSetupDialog { Document = document }) dialog.ShowDialog();
        }

        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
                using (var dialog = new PrintDialog { Document = document })
                    if (dialog.ShowDialog() != DialogResult.OK) return;
            document.Print();
        }

        public void PrintPreview()
        {
            using (var dialog = new PrintPreviewDialog { Document = document }) dialog.ShowDialog();
        }
    }
}
