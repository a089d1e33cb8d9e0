/*
 * Draws bars in named rows against a time line. AddChartBar stores each bar with its row index and
 * names the row. Every paint, whether from OnPaint or SaveImage, runs Draw: it clears the area,
 * draws the time header, then the row names and grid lines from firstVisibleRow down, then each
 * bar at the rectangle BarBounds gives. XOf places times between the right edge and a label
 * column, whose width is cached until the rows or row font change. OnMouseMove finds the row and
 * bar under the pointer, exposes them through MouseOverRowText and MouseOverRowValue, recolours
 * the hovered bar and shows the owner-drawn tooltip built by ToolTipLines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ScheduleViewer
{
    /// <summary>
    /// draws the bars of each row against a time line that runs from FromDate to ToDate, or through ToDate's day for a range of days
    /// </summary>
    public class GanttChart : Control
    {
        class ChartBar
        {
            public object Value;
            public DateTime FromTime, ToTime;
            public Color Color, HoverColor;
            public int RowIndex;
        }

        /// <summary>
        /// Grid steps in hours. DrawTimeLine keeps the first step that leaves at least 60 pixels
        /// between ticks.
        /// </summary>
        static readonly int[] hourSteps = { 1, 2, 3, 6, 12, 24, 48, 168 };

        readonly List<ChartBar> bars = new List<ChartBar>();
        /// <summary>
        /// Sorted so Draw goes from top to bottom and ScrollOneDown can read the highest index with
        /// Keys.Last(). A row's y comes from its key, so a gap in the indexes leaves a blank row.
        /// </summary>
        readonly SortedDictionary<int, string> rows = new SortedDictionary<int, string>();
        Font rowFont = new Font("Verdana", 8F);
        /// <summary>
        /// -1 means LabelWidth must measure again. Every change to the rows or to the row font sets
        /// it back to -1.
        /// </summary>
        int labelWidth = -1;
        int firstVisibleRow;
        /// <summary>
        /// Kept so that OnMouseMove repaints and moves the tooltip only when the pointer enters
        /// another bar.
        /// </summary>
        ChartBar barUnderMouse;

        public GanttChart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            // OwnerDraw hands sizing and painting to ToolTip_Popup and ToolTip_Draw, which show
            // the lines of ToolTipLines instead of the text passed to Show.
            ToolTip = new ToolTip { OwnerDraw = true };
            ToolTip.Popup += ToolTip_Popup;
            ToolTip.Draw += ToolTip_Draw;
        }

        public bool AllowManualEditBar { get; set; }
        public Font DateFont { get; set; } = new Font("Verdana", 8F);
        public Font TimeFont { get; set; } = new Font("Verdana", 8F);
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public List<string> ToolTipText { get; set; }
        public string ToolTipTextTitle { get; set; } = "";
        public int barHeight { get; set; } = 9;
        public Pen GridColor { get; set; } = Pens.LightGray;
        public string MouseOverRowText { get; private set; } = "";
        public object MouseOverRowValue { get; private set; }
        public ToolTip ToolTip { get; }

        /// <summary>
        /// the font of the row names
        /// </summary>
        public Font rowTextFont
        {
            get { return rowFont; }
            set
            {
                rowFont = value;
                labelWidth = -1;
                Invalidate();
            }
        }

        public Font RowFont
        {
            get { return rowTextFont; }
            set { rowTextFont = value; }
        }

        public void AddChartBar(string rowText, object barValue, DateTime fromTime, DateTime toTime, Color color, Color hoverColor, int rowIndex)
        {
            bars.Add(new ChartBar { Value = barValue, FromTime = fromTime, ToTime = toTime, Color = color, HoverColor = hoverColor, RowIndex = rowIndex });
            // a bundled bar's row text only marks the row it joins: the row keeps the name of its own bars
            string name;
            // The first bar names a new row; after that, only a name that trims to a dot is
            // replaced. Example: a padded "." followed by "Staff A" gives "Staff A", but "Staff A"
            // followed by "Staff B" keeps "Staff A".
            if (!rows.TryGetValue(rowIndex, out name) || name.Trim() == ".")
            {
                rows[rowIndex] = rowText;
                labelWidth = -1;
            }
            Invalidate();
        }

        public void RemoveBars()
        {
            bars.Clear();
            rows.Clear();
            labelWidth = -1;
            // Clearing the hovered bar stops a removed bar from being drawn in its hover colour.
            // firstVisibleRow is kept, so the scroll position survives a reload.
            barUnderMouse = null;
            Invalidate();
        }

        public void ScrollOneDown()
        {
            if (rows.Count > 0 && firstVisibleRow < rows.Keys.Last())
            {
                firstVisibleRow++;
                Invalidate();
            }
        }

        public void ScrollOneup()
        {
            if (firstVisibleRow > 0)
            {
                firstVisibleRow--;
                Invalidate();
            }
        }

        /// <summary>
        /// writes the chart as it is drawn to the file: JPEG for a .jpg name, else PNG
        /// </summary>
        public void SaveImage(string path)
        {
            using (var image = new Bitmap(Width, Height))
            using (var file = new FileStream(path, FileMode.Create))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    Draw(g);
                }
                image.Save(file, Path.GetExtension(path).Equals(".jpg", StringComparison.OrdinalIgnoreCase) ? ImageFormat.Jpeg : ImageFormat.Png);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Example: with a 30-pixel header, barHeight 9, y 50 and firstVisibleRow 2, (50 - 30)
            // / 9 = 2, so the row is 4. A y inside the header gives -1.
            int row = e.Y < HeaderHeight() ? -1 : (e.Y - HeaderHeight()) / barHeight + firstVisibleRow;
            string name;
            MouseOverRowText = rows.TryGetValue(row, out name) ? name : "";
            // Where bars overlap, the one added first wins. A bar outside the time line has
            // Rectangle.Empty bounds, which contain no point.
            ChartBar bar = bars.FirstOrDefault(b => b.RowIndex == row && BarBounds(b).Contains(e.Location));
            MouseOverRowValue = bar?.Value;
            base.OnMouseMove(e);
            if (bar != barUnderMouse)
            {
                barUnderMouse = bar;
                Invalidate();
                if (bar != null && ToolTip.Active)
                {
                    ToolTip.Show(ToolTipTextTitle, this, e.X + 12, e.Y + 12);
                }
                else
                {
                    ToolTip.Hide(this);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MouseOverRowText = "";
            MouseOverRowValue = null;
            barUnderMouse = null;
            ToolTip.Hide(this);
            Invalidate();
            base.OnMouseLeave(e);
        }

        int HeaderHeight()
        {
            return DateFont.Height + TimeFont.Height + 4;
        }

        int LabelWidth()
        {
            if (labelWidth < 0)
            {
                // The widest row name plus a 6-pixel margin. DefaultIfEmpty(0) gives 6 when there
                // are no rows; Max alone would throw on an empty sequence.
                labelWidth = rows.Values.Select(text => TextRenderer.MeasureText(text, rowTextFont).Width).DefaultIfEmpty(0).Max() + 6;
            }
            return labelWidth;
        }

        /// <summary>
        /// where the time line ends: ToDate, or the end of ToDate's day when the range is one day or more
        /// </summary>
        DateTime TimeLineEnd()
        {
            // Example: 08:00 to 18:00 on one day ends at 18:00. Midnight Monday to midnight
            // Tuesday is a full day, so it ends at Wednesday's midnight and Tuesday is shown
            // whole.
            return ToDate - FromDate >= TimeSpan.FromDays(1) ? ToDate.Date.AddDays(1) : ToDate;
        }

        /// <summary>
        /// the place of a time on the time line, clipped to FromDate..TimeLineEnd()
        /// </summary>
        int XOf(DateTime time)
        {
            // Example: Width 800, label 100, and 08:00 to 18:00 is 600 minutes; 13:00 gives 300 /
            // 600 = 0.5, so x = 100 + Round(0.5 * 699) = 450. Times outside the line are clipped
            // to its edges. A zero or negative span puts every time at the left edge.
            double span = (TimeLineEnd() - FromDate).TotalMinutes;
            double share = span <= 0 ? 0 : (time - FromDate).TotalMinutes / span;
            return LabelWidth() + (int)Math.Round(Math.Max(0, Math.Min(1, share)) * (Width - LabelWidth() - 1));
        }

        /// <summary>
        /// where the bar is drawn; empty when it lies outside FromDate..TimeLineEnd() or above the first visible row
        /// </summary>
        Rectangle BarBounds(ChartBar bar)
        {
            // The range is half-open: a bar ending exactly at FromDate, or starting exactly at the
            // line's end, is not drawn. The width is at least one pixel, so a zero-length bar
            // still shows.
            if (bar.ToTime <= FromDate || bar.FromTime >= TimeLineEnd() || bar.RowIndex < firstVisibleRow)
            {
                return Rectangle.Empty;
            }
            int left = XOf(bar.FromTime);
            return new Rectangle(left, HeaderHeight() + (bar.RowIndex - firstVisibleRow) * barHeight, Math.Max(1, XOf(bar.ToTime) - left), barHeight);
        }

        void Draw(Graphics g)
        {
            g.Clear(BackColor);
            DrawTimeLine(g);
            foreach (KeyValuePair<int, string> row in rows.Where(r => r.Key >= firstVisibleRow))
            {
                int top = HeaderHeight() + (row.Key - firstVisibleRow) * barHeight;
                TextRenderer.DrawText(g, row.Value, rowTextFont, new Point(2, top), ForeColor);
                g.DrawLine(GridColor, 0, top + barHeight, Width, top + barHeight);
            }
            foreach (ChartBar bar in bars)
            {
                Rectangle bounds = BarBounds(bar);
                if (bounds.IsEmpty)
                {
                    continue;
                }
                Color color = bar == barUnderMouse ? bar.HoverColor : bar.Color;
                using (var brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, bounds);
                }
                g.DrawRectangle(Pens.Gray, bounds);
                var info = bar.Value as BarInformation;
                if (info != null)
                {
                    // GetBrightness is the HSL lightness, so Blue (0.5) gets white text and
                    // LightBlue (about 0.79) gets black. A Value of any other type draws no text.
                    TextRenderer.DrawText(g, info.subject, rowTextFont, bounds, color.GetBrightness() <= 0.5 ? Color.White : Color.Black,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                }
            }
        }

        /// <summary>
        /// the dates and times above the rows, with a grid line at each time, a step that leaves room for the text
        /// </summary>
        void DrawTimeLine(Graphics g)
        {
            int top = HeaderHeight();
            g.DrawLine(GridColor, 0, top - 1, Width, top - 1);
            DateTime end = TimeLineEnd();
            if (end <= FromDate)
            {
                return;
            }
            // Example: Width 700, label 100 and 10 hours give 60 pixels an hour, so the step is 1
            // hour. 48 hours on 600 pixels give 12.5 pixels an hour, so 6 hours (75 pixels) is the
            // first step to reach 60.
            double pixelsPerHour = (Width - LabelWidth()) / (end - FromDate).TotalHours;
            int step = hourSteps.FirstOrDefault(hours => hours * pixelsPerHour >= 60);
            // FirstOrDefault gives 0 when no step reaches 60 pixels. The largest step is then
            // used, even if its labels overlap.
            if (step == 0)
            {
                step = hourSteps.Last();
            }
            // Ticks lie on multiples of the step, counted from FromDate's midnight. Example:
            // FromDate 08:30 with step 3 gives 8.5 / 3, which rounds up to 3, so the first tick is
            // 09:00.
            DateTime tick = FromDate.Date.AddHours(Math.Ceiling((FromDate - FromDate.Date).TotalHours / step) * step);
            DateTime lastDate = DateTime.MinValue;
            for (; tick <= end; tick = tick.AddHours(step))
            {
                int x = XOf(tick);
                g.DrawLine(GridColor, x, DateFont.Height, x, Height);
                if (tick.Date != lastDate)
                {
                    TextRenderer.DrawText(g, tick.ToShortDateString(), DateFont, new Point(x + 2, 0), ForeColor);
                    lastDate = tick.Date;
                }
                TextRenderer.DrawText(g, tick.ToString("HH:mm"), TimeFont, new Point(x + 2, DateFont.Height + 2), ForeColor);
            }
        }

        /// <summary>
        /// the tooltip's lines: the title, then ToolTipText; a line that starts with [b] is bold
        /// </summary>
        List<(string Text, bool Bold)> ToolTipLines()
        {
            return new[] { "[b]" + ToolTipTextTitle }.Concat(ToolTipText ?? new List<string>())
                .Select(line => line.StartsWith("[b]") ? (line.Substring(3), true) : (line, false)).ToList();
        }

        void ToolTip_Popup(object sender, PopupEventArgs e)
        {
            List<(string Text, bool Bold)> lines = ToolTipLines();
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                // Every line gets the bold font's height, the same step ToolTip_Draw uses, and the
                // width is the widest line plus 8; the two handlers must measure alike. Font here
                // is the control's Font, not rowTextFont.
                e.ToolTipSize = new Size(lines.Max(line => TextRenderer.MeasureText(line.Text, line.Bold ? bold : Font).Width) + 8,
                    lines.Count * bold.Height + 6);
            }
        }

        void ToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                int y = 3;
                foreach ((string Text, bool Bold) line in ToolTipLines())
                {
                    TextRenderer.DrawText(e.Graphics, line.Text, line.Bold ? bold : Font, new Point(4, y), SystemColors.InfoText);
                    y += bold.Height;
                }
            }
        }
    }
}
