// Stands in for System.Web.DataVisualization (not the real product): the Chart control; binds its series and renders them as a PNG <img>.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    /// <summary>
    /// A line chart. DataBind reads the rows of DataSource into each series' points (x label, y value);
    /// Render draws title, axes, lines and legend with System.Drawing and writes an img whose src is the
    /// PNG as a data: URI, so no image handler or temporary file is needed.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class Chart : WebControl
    {
        static readonly Color[] Palette = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146) };
        readonly SeriesCollection series = new SeriesCollection();
        readonly TitleCollection titles = new TitleCollection();
        readonly LegendCollection legends = new LegendCollection();
        /// <summary>
        /// ChartAreas is kept only for markup and never read, so everything is drawn in one plot
        /// area, whereas the real control lays out each chart area it holds.
        /// </summary>
        readonly ChartAreaCollection chartAreas = new ChartAreaCollection();

        public Chart() { Width = Unit.Pixel(300); Height = Unit.Pixel(300); }

        public object DataSource { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public SeriesCollection Series { get { return series; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TitleCollection Titles { get { return titles; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public LegendCollection Legends { get { return legends; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ChartAreaCollection ChartAreas { get { return chartAreas; } }

        public override void DataBind()
        {
            base.DataBind();
            IEnumerable rows = DataSource as DataSet != null
                ? (((DataSet)DataSource).Tables.Count > 0 ? ((DataSet)DataSource).Tables[0].DefaultView : null)
                : DataSource is IListSource ? ((IListSource)DataSource).GetList() : DataSource as IEnumerable;
            foreach (Series s in series)
            {
                s.Points.Clear();
                if (rows == null) continue;
                // Only the first name in YValueMembers is read, while the real control binds every
                // listed Y member.
                string y = (s.YValueMembers ?? "").Split(',')[0].Trim();
                int i = 0;
                foreach (object row in rows)
                {
                    i++;
                    string x = String.IsNullOrEmpty(s.XValueMember) ? i.ToString(CultureInfo.InvariantCulture) : Convert.ToString(DataBinder.GetPropertyValue(row, s.XValueMember), CultureInfo.InvariantCulture);
                    object v = y.Length == 0 ? null : DataBinder.GetPropertyValue(row, y);
                    s.Points.Add(new System.Collections.Generic.KeyValuePair<string, double>(x, v == null || v is DBNull ? double.NaN : Convert.ToDouble(v, CultureInfo.InvariantCulture)));
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            int w = (int)Width.Value, h = (int)Height.Value;
            AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/png;base64," + Convert.ToBase64String(DrawPng(w, h)));
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }

        byte[] DrawPng(int w, int h)
        {
            var cats = new System.Collections.Generic.List<string>();
            double lo = 0, hi = 0;
            foreach (Series s in series)
                foreach (var p in s.Points)
                {
                    if (!cats.Contains(p.Key)) cats.Add(p.Key);
                    if (!double.IsNaN(p.Value)) { lo = Math.Min(lo, p.Value); hi = Math.Max(hi, p.Value); }
                }
            if (hi <= lo) hi = lo + 1;
            double step = NiceStep((hi - lo) / 5);
            lo = Math.Floor(lo / step) * step; hi = Math.Ceiling(hi / step) * step;

            using (var bmp = new Bitmap(w, h))
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            using (var bold = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
            {
                g.Clear(Color.White);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                float top = 8;
                foreach (Title t in titles)
                {
                    SizeF ts = g.MeasureString(t.Text, bold);
                    g.DrawString(t.Text, bold, Brushes.Black, (w - ts.Width) / 2, top);
                    top += ts.Height + 2;
                }
                top += 6;

                float legendW = 0;
                if (legends.Count > 0 && series.Count > 0)
                {
                    foreach (Series s in series) legendW = Math.Max(legendW, g.MeasureString(s.Name, font).Width);
                    legendW += 34;
                    float lx = w - legendW - 6, ly = top, lh = series.Count * 16 + 6;
                    // Only the first legend's border color is used, and every series is listed in
                    // it, while the real control lets each series name its legend or stay out of
                    // it.
                    Color border = legends[0].BorderColor;
                    if (!border.IsEmpty) using (var pen = new Pen(border)) g.DrawRectangle(pen, lx, ly, legendW, lh);
                    for (int i = 0; i < series.Count; i++)
                    {
                        float rowY = ly + 4 + i * 16;
                        using (var pen = new Pen(ColorOf(series[i], i), Math.Max(2, series[i].BorderWidth)))
                            g.DrawLine(pen, lx + 5, rowY + 7, lx + 25, rowY + 7);
                        g.DrawString(series[i].Name, font, Brushes.Black, lx + 29, rowY);
                    }
                    legendW += 12;
                }

                float labelW = 0;
                for (double v = lo; v <= hi + step / 2; v += step) labelW = Math.Max(labelW, g.MeasureString(Label(v), font).Width);
                float left = labelW + 10, right = w - legendW - 10, bottom = h - font.Height - 12;
                if (right - left < 10 || bottom - top < 10) return Png(bmp);

                using (var grid = new Pen(Color.Gainsboro))
                    for (double v = lo; v <= hi + step / 2; v += step)
                    {
                        float y = (float)(bottom - (v - lo) / (hi - lo) * (bottom - top));
                        g.DrawLine(grid, left, y, right, y);
                        g.DrawLine(Pens.Black, left - 4, y, left, y);
                        SizeF ls = g.MeasureString(Label(v), font);
                        g.DrawString(Label(v), font, Brushes.Black, left - 5 - ls.Width, y - ls.Height / 2);
                    }
                float slot = cats.Count == 0 ? 0 : (right - left) / cats.Count;
                int every = 1;
                foreach (string c in cats) every = Math.Max(every, (int)Math.Ceiling((g.MeasureString(c, font).Width + 4) / Math.Max(slot, 1)));
                for (int i = 0; i < cats.Count; i += every)
                {
                    float x = left + (i + 0.5f) * slot;
                    SizeF cs = g.MeasureString(cats[i], font);
                    g.DrawLine(Pens.Black, x, bottom, x, bottom + 4);
                    g.DrawString(cats[i], font, Brushes.Black, x - cs.Width / 2, bottom + 5);
                }

                // Every series is drawn as a line whatever its ChartType, unlike the real control,
                // which draws each series by its chart type.
                for (int si = 0; si < series.Count; si++)
                    using (var pen = new Pen(ColorOf(series[si], si), Math.Max(1, series[si].BorderWidth)))
                    {
                        PointF? last = null;
                        foreach (var p in series[si].Points)
                        {
                            if (double.IsNaN(p.Value)) { last = null; continue; }
                            var pt = new PointF(left + (cats.IndexOf(p.Key) + 0.5f) * slot, (float)(bottom - (p.Value - lo) / (hi - lo) * (bottom - top)));
                            if (last.HasValue) g.DrawLine(pen, last.Value, pt);
                            else using (var dot = new SolidBrush(pen.Color)) g.FillRectangle(dot, pt.X - pen.Width / 2, pt.Y - pen.Width / 2, pen.Width, pen.Width);
                            last = pt;
                        }
                    }
                g.DrawLine(Pens.Black, left, top, left, bottom);
                g.DrawLine(Pens.Black, left, bottom, right, bottom);
                return Png(bmp);
            }
        }

        static Color ColorOf(Series s, int i) { return s.Color.IsEmpty ? Palette[i % Palette.Length] : s.Color; }

        static string Label(double v) { return v.ToString("#,0.##", CultureInfo.InvariantCulture); }

        static double NiceStep(double raw)
        {
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / mag;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
        }

        static byte[] Png(Bitmap bmp)
        {
            using (var ms = new MemoryStream()) { bmp.Save(ms, ImageFormat.Png); return ms.ToArray(); }
        }
    }
}
