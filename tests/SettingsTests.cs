/*
 * Checks the settings side of Form1 without an Exchange server. Values entered in its controls are
 * written through INIWrapper to the Config file, and Form1_Load reads them back, including from a
 * config that ini.ini beside the program redirects to. Most tests open a form with Start, run
 * event handlers by name through Click and read private controls with Get. The last two tests
 * exercise INIWrapper's reading and writing on their own temporary files.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ScheduleViewer.Tests.Harness;

namespace ScheduleViewer.Tests
{
    /// <summary>
    /// the jobs that need no server: settings saved to config.ini and read back at the start
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void Start_reads_the_settings_back_from_the_config_that_ini_ini_points_at()
        {
            string config = Path.GetTempFileName();
            File.WriteAllLines(config, new[]
            {
                "[USER]", "EmailAddress=jd@example.com", "[Indexes]", "GCindex=0", "[WorkingHours]", "From=7", "To=17",
                "[Barhight]", "Hight=12", "[ShowUpcoming]", "Hours=5", "[AutoRefresh]", "Selected=True", "[KioskMode]", "Selected=True",
                "[BarInfo]", "ShowSubject=True", "ShowLocation=True", "UseCatColor=True", "[Meetings]", "HideDeclined=True",
                "[PanelVisible]", "Value=False", "[Maximized]", "Value=True", "[TextSize]", "Value=12"
            });
            WriteConfig();
            // ini.ini beside the program names the temporary file, so the load reads these values
            // rather than the fresh Config written just before.
            File.WriteAllLines(Beside("ini.ini"), new[] { "[iniLocation]", "Path=" + config });
            using (var form = new Form1())
            {
                // The form is never shown, so Form1_Load is run directly and the read happens at a
                // known point.
                Click(form, "Form1_Load");
                Assert.Equal("jd@example.com", Get<TextBox>(form, "TextBox2").Text);
                // The password box shows the mask even though this config has no Password key.
                Assert.Equal("*****", Get<TextBox>(form, "TextBox3").Text);
                Assert.Equal(new decimal[] { 7, 17, 12, 5 }, new[] { "NumericUpDown1", "NumericUpDown2", "NumericUpDown3", "NumericUpDown4" }
                    .Select(name => Get<NumericUpDown>(form, name).Value));
                Assert.All(new[] { "CheckBox2", "CheckBox3", "CheckBox4", "CheckBox5", "CheckBox6", "CheckBox7" },
                    name => Assert.True(Get<CheckBox>(form, name).Checked, name));
                // With every flag in the file set to True, the refresh timer runs and the month
                // calendar is disabled.
                Assert.True(Get<Timer>(form, "Timer1").Enabled);
                Assert.False(Get<MonthCalendar>(form, "MonthCalendar1").Enabled);
                Assert.True(pub.gblShowSubjectInBar && pub.gblShowLocationInBar);
                Assert.False(Get<Panel>(form, "Panel1").Visible);
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                Assert.Equal(12, Get<GanttChart>(form, "GanttChart1").rowTextFont.Size);
            }
        }

        [Fact]
        public void Entering_the_account_saves_it_and_masks_the_password()
        {
            using (Form1 form = Start())
            {
                Get<TextBox>(form, "TextBox2").Text = "jd@example.com";
                Click(form, "TextBox2_Leave");
                Get<TextBox>(form, "TextBox3").Text = "s3cret";
                Click(form, "TextBox3_Leave");
                // Leaving the password box replaces its text with the mask. Leaving it again with
                // only the mask in it keeps the password saved as entered, so the mask itself is
                // never stored.
                Assert.Equal("*****", Get<TextBox>(form, "TextBox3").Text);
                Click(form, "TextBox3_Leave");
                // The section is read as User while the file written in the first test uses USER;
                // reads ignore case, as the INI tests at the end show.
                Assert.Equal("jd@example.com", INIWrapper.GetINIValue(Config, "User", "EmailAddress"));
                Assert.Equal("s3cret", INIWrapper.GetINIValue(Config, "User", "Password"));
            }
        }

        [Fact]
        public void Server_older_than_2010_is_saved_and_the_next_logon_asks_for_Exchange2007_SP1()
        {
            using (Form1 form = Start(Account("http://localhost:1/")))
            {
                // Ticking the box writes 2007 at once, and unticking it writes 2010, with no logon
                // needed.
                Get<CheckBox>(form, "CheckBox1").Checked = true;
                Assert.Equal("2007", INIWrapper.GetINIValue(Config, "ExchangeServer", "Version"));
                Click(form, "Button2_Click");
                object service = Get<object>(form, "service");
                Assert.Equal("Exchange2007_SP1", Get<object>(service, "requestedServerVersion").ToString());
                Get<CheckBox>(form, "CheckBox1").Checked = false;
                Assert.Equal("2010", INIWrapper.GetINIValue(Config, "ExchangeServer", "Version"));
            }
            // Unticking above left 2010 in the config, so 2007 is written back to show that a new
            // form reads it on start and ticks the box itself.
            INIWrapper.WriteINIValue(Config, "ExchangeServer", "Version", "2007");
            using (Form1 form = Show())
            {
                Assert.True(Get<CheckBox>(form, "CheckBox1").Checked);
                Assert.Equal("Exchange2007_SP1", Get<object>(Get<object>(form, "service"), "requestedServerVersion").ToString());
            }
        }

        [Fact]
        public void Dayview_hours_keep_their_bounds_and_are_saved()
        {
            using (Form1 form = Start())
            {
                NumericUpDown from = Get<NumericUpDown>(form, "NumericUpDown1"), to = Get<NumericUpDown>(form, "NumericUpDown2");
                // Raising From to 20 pushes To to 21, keeping To above From. To is capped at 24,
                // From set to 24 becomes 0, and From 9 over To 5 lifts To to 10. NumericUpDown
                // throws on values outside its Minimum and Maximum, so these steps need the
                // controls to accept 30 and 24.
                from.Value = 20;
                Assert.Equal(21, to.Value);
                to.Value = 30;
                Assert.Equal(24, to.Value);
                from.Value = 24;
                Assert.Equal(0, from.Value);
                to.Value = 5;
                from.Value = 9;
                Assert.Equal(10, to.Value);
                Assert.Equal("9", INIWrapper.GetINIValue(Config, "WorkingHours", "From"));
                Assert.Equal("10", INIWrapper.GetINIValue(Config, "WorkingHours", "To"));
            }
        }

        [Fact]
        public void Bar_height_outside_2_to_30_becomes_9_and_is_saved()
        {
            using (Form1 form = Start())
            {
                NumericUpDown height = Get<NumericUpDown>(form, "NumericUpDown3");
                // Both 31 and 1 fall back to 9 rather than being clamped to 30 or 2, and only the
                // in-range 14 is checked in the file.
                height.Value = 31;
                Assert.Equal(9, height.Value);
                height.Value = 1;
                Assert.Equal(9, height.Value);
                height.Value = 14;
                Assert.Equal("14", INIWrapper.GetINIValue(Config, "Barhight", "Hight"));
            }
        }

        [Fact]
        public void Auto_refresh_starts_a_two_minute_timer_and_is_saved()
        {
            using (Form1 form = Start())
            {
                Get<CheckBox>(form, "CheckBox2").Checked = true;
                Assert.True(Get<Timer>(form, "Timer1").Enabled);
                // 120000 ms is two minutes.
                Assert.Equal(120000, Get<Timer>(form, "Timer1").Interval);
                Assert.Equal("True", INIWrapper.GetINIValue(Config, "AutoRefresh", "Selected"));
                Get<CheckBox>(form, "CheckBox2").Checked = false;
                Assert.False(Get<Timer>(form, "Timer1").Enabled);
            }
        }

        [Theory]
        [InlineData("Button3_Click", "Users.txt", "If you change that into HIDE then that user will no longer be visible in the schedule.")]
        [InlineData("Button4_Click", "BundleUsers.txt", "so it reads 'JD=John Doe'")]
        public void Hide_and_bundle_users_create_their_file_with_its_header(string button, string file, string headerLine)
        {
            using (Form1 form = Start())
            {
                // The click creates the file and then opens it. HandToDesktop lets the test
                // continue when opening is refused, since only the file's contents are checked.
                HandToDesktop(() => Click(form, button));
                Assert.Contains(headerLine, File.ReadAllLines(Beside(file)));
            }
        }

        /// <summary>
        /// Mono 6.8 runs the document itself instead of handing it to xdg-open, and fails with "Access denied"
        /// </summary>
        static void HandToDesktop(Action click)
        {
            try
            {
                // The filter catches only the access-denied failure, matched by native code or by
                // message; any other exception still fails the test.
                click();
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 5 || ex.Message == "Access denied")
            {
            }
        }

        [Fact]
        public void Hiding_the_panel_widens_the_chart_and_is_saved()
        {
            using (Form1 form = Start())
            {
                Panel panel = Get<Panel>(form, "Panel1");
                GanttChart chart = Get<GanttChart>(form, "GanttChart1");
                Click(form, "Button5_Click");
                Assert.False(panel.Visible);
                // While hidden, the panel gives its left edge to the chart, which takes the form
                // width less 40. Shown again, the chart starts 10 pixels right of the panel.
                Assert.Equal(panel.Left, chart.Left);
                Assert.Equal(form.Width - 40, chart.Width);
                Assert.Equal("False", INIWrapper.GetINIValue(Config, "PanelVisible", "Value"));
                Click(form, "Button5_Click");
                Assert.Equal(panel.Right + 10, chart.Left);
                Assert.Equal("True", INIWrapper.GetINIValue(Config, "PanelVisible", "Value"));
            }
        }

        /// <summary>
        /// Mono reports no maximized state from the window system (Xvfb, or a window manager), so this runs the form's
        /// Load and SizeChanged handlers on a form that is not shown, as the window system would call them
        /// </summary>
        [Fact]
        public void Maximizing_the_window_is_saved()
        {
            // A fresh config is written before the form is built, so Form1_Load starts from known
            // values.
            WriteConfig();
            using (var form = new Form1())
            {
                Click(form, "Form1_Load");
                form.WindowState = FormWindowState.Maximized;
                Click(form, "Form1_SizeChanged");
                Assert.Equal("True", INIWrapper.GetINIValue(Config, "Maximized", "Value"));
                form.WindowState = FormWindowState.Normal;
                Click(form, "Form1_SizeChanged");
                Assert.Equal("False", INIWrapper.GetINIValue(Config, "Maximized", "Value"));
            }
        }

        [Fact]
        public void Ini_values_missing_file_section_or_key_read_as_empty()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "[User]", "EmailAddress=a@b.c" });
            // A missing file, an absent section and an absent key all read as an empty string. The
            // last line shows that section and key names match regardless of case.
            Assert.Equal("", INIWrapper.GetINIValue(file + ".missing", "User", "EmailAddress"));
            Assert.Equal("", INIWrapper.GetINIValue(file, "Override", "EmailAddress"));
            Assert.Equal("", INIWrapper.GetINIValue(file, "User", "Password"));
            Assert.Equal("a@b.c", INIWrapper.GetINIValue(file, "USER", "emailaddress"));
        }

        [Fact]
        public void Ini_writes_replace_in_place_add_to_their_section_and_create_the_file()
        {
            // A new GUID name means the file does not yet exist, so the first write has to create
            // it.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            INIWrapper.WriteINIValue(file, "Indexes", "GCindex", "0");
            INIWrapper.WriteINIValue(file, "User", "EmailAddress", "a@b.c");
            INIWrapper.WriteINIValue(file, "INDEXES", "GCIndex", "2");
            INIWrapper.WriteINIValue(file, "Indexes", "Memberindex1", "3");
            // GCindex=0 creates [Indexes], and EmailAddress adds [User] at the end.
            // INDEXES/GCIndex finds the existing line despite the case and replaces its value,
            // keeping the stored spelling GCindex. Memberindex1 joins [Indexes] before [User]
            // rather than going to the end of the file.
            Assert.Equal(new[] { "[Indexes]", "GCindex=2", "Memberindex1=3", "[User]", "EmailAddress=a@b.c" }, File.ReadAllLines(file));
        }
    }
}
