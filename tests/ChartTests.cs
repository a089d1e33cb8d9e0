/*
 * Drives the schedule chart in two ways: through a running Form1 that the harness fills with staff
 * for Monday, and through bare GanttChart instances that Chart builds from pairs of hours. The
 * form tests hover over bars, save a snapshot and page through rows, reaching private members by
 * name through Get and Call. The bare-chart tests compare the bar rectangles from Bounds with the
 * chart's time range and row layout. Drawn renders the chart off screen to tell whether a colour
 * was actually painted inside a bar.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ScheduleViewer.Tests.Harness;

namespace ScheduleViewer.Tests
{
    /// <summary>
    /// the chart: hover, snap shot and paging through Form1, and the rules of where a bar is drawn
    /// </summary>
    public class ChartTests
    {
        [Fact]
        public void Hovering_a_bar_gives_its_row_its_information_and_the_tooltip_lines()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                GanttChart chart = Get<GanttChart>(form, "GanttChart1");
                // Pointing at the centre of the matching bar fills the mouse-over properties, and
                // the row value is the BarInformation the bar was added with, so its FromTime can
                // be compared with the booked start.
                Hover(chart, Centre(chart, b => b.RowText == "alice"));
                var info = (BarInformation)chart.MouseOverRowValue;
                Assert.Equal("alice", chart.MouseOverRowText);
                Assert.Equal(Monday.AddHours(9), info.FromTime);
                Assert.Equal("alice", chart.ToolTipTextTitle);
                Assert.Equal(new[]
                {
                    "[b]Date:",
                    "From " + Monday.ToLongDateString() + " - 09:00",
                    "To " + Monday.ToLongDateString() + " - 10:30",
                    "[b]Budget review {bob-A|carol-D|dave-T|erin-U}"
                }, chart.ToolTipText);
                Hover(chart, Centre(chart, b => b.HoverColor == Color.Khaki));
                Assert.True(Drawn(chart, Color.Khaki));
                // Leaving the chart must clear the hovered bar, so a fresh render no longer shows
                // the hover colour anywhere inside a bar.
                Call(chart, "OnMouseLeave", EventArgs.Empty);
                Assert.Null(chart.MouseOverRowValue);
                Assert.False(Drawn(chart, Color.Khaki));
            }
        }

        [Fact]
        public void Snap_shot_writes_the_chart_without_the_panel_as_a_jpeg()
        {
            // Any file left from an earlier run is removed first, so reading it below shows that
            // this click wrote it.
            string snapshot = Path.Combine(Path.GetTempPath(), "snapshot.jpg");
            File.Delete(snapshot);
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                AnswerMessageBoxes(() => Click(form, "Button6_Click"));
                byte[] jpeg = File.ReadAllBytes(snapshot);
                // A JPEG begins with these two bytes, so an image saved in another format would
                // fail here.
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2));
                using (var image = Image.FromStream(new MemoryStream(jpeg)))
                {
                    // The image is the form width less 40 wide, which is the width the panel test
                    // expects for the chart once the side panel is hidden.
                    Assert.Equal(form.Width - 40, image.Width);
                }
            }
        }

        [Fact]
        public void Page_down_and_page_up_move_the_rows_within_those_there_are()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                GanttChart chart = Get<GanttChart>(form, "GanttChart1");
                // ProcessCmdKey returns true when it handles the key. With the staff the harness
                // loads, one page down from the top starts the view at row 4, so the first bar
                // lies above the view and its rectangle is empty.
                Assert.True(PressKey(form, Keys.Next));
                Assert.Equal(4, Get<int>(chart, "firstVisibleRow"));
                Assert.True(Bounds(chart)[0].IsEmpty);
                PressKey(form, Keys.Prior);
                Assert.Equal(0, Get<int>(chart, "firstVisibleRow"));
            }
        }

        /// <summary>
        /// whether any of the chart's bars is drawn with a pixel of the colour
        /// </summary>
        static bool Drawn(GanttChart chart, Color colour)
        {
            using (var image = new Bitmap(chart.Width, chart.Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    Call(chart, "Draw", g);
                }
                // Only pixels inside bar rectangles are scanned. Colours are compared by ARGB
                // because Color equality also compares whether a colour is named, so a pixel read
                // back would never equal Color.Khaki itself.
                return Bounds(chart).Any(r => Enumerable.Range(r.Left, r.Width).Any(x =>
                    Enumerable.Range(r.Top, r.Height).Any(y => image.GetPixel(x, y).ToArgb() == colour.ToArgb())));
            }
        }

        static bool PressKey(Form1 form, Keys key)
        {
            // The message for the form's handle is paired with the key, the two arguments
            // ProcessCmdKey takes. The method is protected, so it is found by reflection and its
            // boxed bool result is unboxed.
            object[] args = { Message.Create(form.Handle, 0x100, (IntPtr)key, IntPtr.Zero), key };
            return (bool)typeof(Form1).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        static GanttChart Chart(params DateTime[][] bars)
        {
            var chart = new GanttChart { Width = 600, Height = 300, FromDate = Monday.AddHours(8), ToDate = Monday.AddHours(18), barHeight = 10 };
            for (int i = 0; i < bars.Length; i++)
            {
                // Rows alternate between ann0 and ann1, with row index i % 2, so even bars share
                // row 0 and odd bars share row 1. Each subject is "bar" plus the bar's position.
                var info = new BarInformation("ann" + i % 2, bars[i][0], bars[i][1], Color.Blue, Color.Khaki, i % 2, "bar " + i);
                chart.AddChartBar(info.RowText, info, info.FromTime, info.ToTime, info.Color, info.HoverColor, info.Index);
            }
            return chart;
        }

        static DateTime[] Hours(double from, double to)
        {
            return new[] { Monday.AddHours(from), Monday.AddHours(to) };
        }

        [Fact]
        public void A_bar_is_placed_by_its_times_and_row_and_clipped_to_the_range()
        {
            using (GanttChart chart = Chart(Hours(9, 10), Hours(10, 12), Hours(6, 9), Hours(17, 20), Hours(19, 20)))
            {
                Rectangle[] bars = Bounds(chart);
                // Bar 0 runs from 09:00 to 10:00 in row 0 and bar 1 from 10:00 to 12:00 in row 1.
                // They meet edge to edge, bar 1 is twice as wide within a pixel of rounding, and
                // it sits one 10-pixel row lower.
                Assert.Equal(bars[0].Right, bars[1].Left);
                Assert.InRange(bars[1].Width - 2 * bars[0].Width, -1, 1);
                Assert.Equal(bars[0].Top + 10, bars[1].Top);
                // Bar 2 runs from 06:00 to 09:00 and is cut at the 08:00 start, leaving one hour
                // that ends where bar 0 begins. Bar 3 is cut at the last pixel. Bar 4 lies wholly
                // after 18:00, so its rectangle is empty.
                Assert.Equal(bars[0].Left, bars[2].Right);
                Assert.InRange(bars[2].Width - bars[0].Width, -1, 1);
                Assert.Equal(chart.Width - 1, bars[3].Right);
                Assert.True(bars[4].IsEmpty);
            }
        }

        [Fact]
        public void A_point_between_bars_gives_the_row_but_no_bar()
        {
            using (GanttChart chart = Chart(Hours(9, 10), Hours(10, 12), Hours(11, 12)))
            using (var window = new Form { Controls = { chart } })
            {
                window.Show();
                Rectangle[] bars = Bounds(chart);
                // Five pixels right of bar 0 is a point in row 0 between bar 0, which ends at
                // 10:00, and bar 2, which starts at 11:00, so the row is found but no bar.
                Hover(chart, new Point(bars[0].Right + 5, bars[0].Top + 5));
                Assert.Equal("ann0", chart.MouseOverRowText);
                Assert.Null(chart.MouseOverRowValue);
                Hover(chart, new Point(bars[2].Left + 5, bars[2].Top + 5));
                Assert.Equal("bar 2", ((BarInformation)chart.MouseOverRowValue).subject);
                // A point at y = 1, above the rows, gives an empty row text rather than null.
                Hover(chart, new Point(bars[0].Left, 1));
                Assert.Equal("", chart.MouseOverRowText);
            }
        }
    }
}
