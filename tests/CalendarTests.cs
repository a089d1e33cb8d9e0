using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static ScheduleViewer.Tests.Harness;

namespace ScheduleViewer.Tests
{
    /// <summary>
    /// the jobs that reach the stand-in Exchange server and the example store: 14 to 16 December 2026
    /// </summary>
    public class CalendarTests
    {
        [Fact]
        public void Test_credentials_reports_the_host_and_does_nothing_without_a_password()
        {
            using (Form1 form = Start(Account(StartServer())))
            {
                // With a reachable server, the feedback names the host. The process-wide
                // certificate callback then in place accepts a certificate with no policy errors.
                // It refuses chain errors whether or not a chain is passed, and also when a name
                // mismatch is added.
                Click(form, "Button2_Click");
                Assert.Equal("Logged on successfully to localhost", Get<TextBox>(form, "Feedback").Text);
                RemoteCertificateValidationCallback validate = ServicePointManager.ServerCertificateValidationCallback;
                X509Certificate2 certificate = SelfSigned();
                Assert.True(validate(null, certificate, null, SslPolicyErrors.None));
                var chain = new X509Chain();
                chain.Build(certificate);
                Assert.False(validate(null, certificate, chain, SslPolicyErrors.RemoteCertificateChainErrors));
                Assert.False(validate(null, certificate, null, SslPolicyErrors.RemoteCertificateChainErrors | SslPolicyErrors.RemoteCertificateNameMismatch));
            }
            // Without a Password line, the click writes no feedback at all.
            using (Form1 form = Start("[User]", "EmailAddress=admin@example.com"))
            {
                Click(form, "Button2_Click");
                Assert.Equal("", Get<TextBox>(form, "Feedback").Text);
            }
        }

        /// <summary>
        /// a self-signed certificate for CN=localhost
        /// </summary>
        static X509Certificate2 SelfSigned()
        {
            return new X509Certificate2(Convert.FromBase64String(""
            + "MIICBjCCAW+gAwIBAgIUa7HGD2uCDk2I9ZClCR3WlXcHEegwDQYJKoZIhvcNAQELBQAwFDESMBAGA1UEAwwJbG9jYWxob3N0MCAX"
            + "DTI2MTIxNTAyMzU0NFoYDzIxMjYxMTIxMDIzNTQ0WjAUMRIwEAYDVQQDDAlsb2NhbGhvc3QwgZ8wDQYJKoZIhvcNAQEBBQADgY0A"
            + "MIGJAoGBAPtpGUPNPVrvni3SF26/nH+qtDDeNzj3D6P6rVR6/ydTqfj3RzohhDQ+psMfsr5so3iNFL7ydw3PllW4GLSMxTEOtleH"
            + "lXPmdyOuv/PaXJ3UZPswmNoxYgAgveWvwvmRbUMW5EcjvWpugBp1O2rRWje4SoPLSag4EIHGp1MxCOorAgMBAAGjUzBRMB0GA1Ud"
            + "DgQWBBQRzH63jcBupyBMhkRLfbOOzDwgAjAfBgNVHSMEGDAWgBQRzH63jcBupyBMhkRLfbOOzDwgAjAPBgNVHRMBAf8EBTADAQH/"
            + "MA0GCSqGSIb3DQEBCwUAA4GBAMB7vfHE56TpGLj539b0Pc+5S+oD651U1rLcDvHPxd3NdrDWUWxeKQ9AFIYlIXWLv+dO6Da99QLK"
            + "NaAIt8z8qGKULvL9NWi95FXLn+7pgQA7cwQv3HqJCyeaxCKb9q2S5dMDQSfLziekw6en+GkiiK2MNaeyW/sNYZ7/RsI1W/sK"));
        }

        [Fact]
        public void Test_credentials_without_a_manual_url_says_to_set_it()
        {
            // No ManualURL is configured, so the stub's AutodiscoverUrl throws. Exactly one
            // message box must come up, and it must point to the setting.
            using (Form1 form = Start("[User]", "EmailAddress=admin@example.com", "Password=secret"))
            {
                List<string> messages = AnswerMessageBoxes(() => Click(form, "Button2_Click"));
                Assert.Contains("[Override] ManualURL", Assert.Single(messages));
            }
        }

        /// <summary>
        /// Hooks Feedback's TextChanged before the click, so every intermediate text is collected,
        /// not just the last. The handler stays attached, so later calls on the same form also add
        /// to this list.
        /// </summary>
        static List<string> Add(Form1 form, string path)
        {
            var feedback = new List<string>();
            Get<TextBox>(form, "Feedback").TextChanged += (s, e) => feedback.Add(((TextBox)s).Text);
            Get<TextBox>(form, "TextBox1").Text = path;
            Click(form, "Button1_Click");
            return feedback;
        }

        [Fact]
        public void Adding_a_group_calendar_lists_and_saves_it_once()
        {
            using (Form1 form = Start(Account(StartServer())))
            {
                // The second path differs only in case, so it counts as the same calendar. One
                // entry is kept, in the first spelling, and GCindex counts one saved path.
                Add(form, "/Office_1/Staff");
                Add(form, "/OFFICE_1/staff");
                Assert.Equal(new[] { "/Office_1/Staff" }, Get<ListBox>(form, "ListBox1").Items.Cast<string>());
                Assert.Equal("1", INIWrapper.GetINIValue(Config, "Indexes", "GCindex"));
                Assert.Equal("/Office_1/Staff", INIWrapper.GetINIValue(Config, "GroupCalendars", "1"));
            }
        }

        [Theory]
        [InlineData("/Office_1/Notes", "GroupCalendars must be of type Calendar. This is not a calendar")]
        [InlineData("/Office_1/Sales", "the folder was not found in the exchange store")]
        public void A_folder_that_is_not_a_calendar_or_is_missing_is_not_added(string path, string why)
        {
            using (Form1 form = Start(Account(StartServer())))
            {
                // The reason is looked for among all feedback texts. GCindex staying 0 shows that
                // nothing was saved.
                Assert.Contains(why, Add(form, path));
                Assert.Empty(Get<ListBox>(form, "ListBox1").Items);
                Assert.Equal("0", INIWrapper.GetINIValue(Config, "Indexes", "GCindex"));
            }
        }

        [Fact]
        public void Calendar_paths_start_at_the_account_calendar_when_it_is_the_root()
        {
            // With GcadminCalendarIsGcroot set, paths are looked up under the account's calendar
            // instead of the public folders. So /Office_1/Staff is not found there, while
            // /Project_X is.
            using (Form1 form = Start(Account(StartServer()).Concat(new[] { "[GcadminCalendarIsGcroot]", "Value=True" }).ToArray()))
            {
                Add(form, "/Office_1/Staff");
                Add(form, "/Project_X");
                Assert.Equal(new[] { "/Project_X" }, Get<ListBox>(form, "ListBox1").Items.Cast<string>());
            }
        }

        [Fact]
        public void Showing_a_calendar_draws_owner_and_invitees_coloured_by_response_and_is_remembered()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                List<BarInformation> bars = Bars(form);
                // Finds the colour of one person's bar by row name and start hour.
                Func<string, int, Color> color = (name, hour) => bars.Single(b => b.RowText == name && b.FromTime.Hour == hour).Color;
                // The invitee codes in alice's subject decide the colours: A gives Blue, D gives
                // Red, T gives LightBlue and U gives DarkGray. bob's 13:00 bar is Purple.
                Assert.Equal(Color.Blue, color("bob", 9));
                Assert.Equal(Color.Red, color("carol", 9));
                Assert.Equal(Color.LightBlue, color("dave", 9));
                Assert.Equal(Color.DarkGray, color("erin", 9));
                Assert.Equal(Color.Purple, color("bob", 13));
                Assert.Equal("Budget review {bob-A|carol-D|dave-T|erin-U}", bars.Single(b => b.RowText == "alice").subject.Trim());
                GanttChart chart = Get<GanttChart>(form, "GanttChart1");
                // The day's chart runs from 08:00 to 18:00 of the picked date, and the selected
                // calendar's index 0 is saved.
                Assert.Equal(new[] { Monday.AddHours(8), Monday.AddHours(18) }, new[] { chart.FromDate, chart.ToDate });
                Assert.Equal(9, chart.barHeight);
                Assert.Equal("0", INIWrapper.GetINIValue(Config, "SelectedCalendar", "Index"));
            }
            // A new form restores the selected calendar but starts at today's 08:00, not at the
            // date picked before.
            using (Form1 form = Show())
            {
                Assert.Equal(0, Get<ListBox>(form, "ListBox1").SelectedIndex);
                Assert.Equal(DateTime.Today.AddHours(8), Get<GanttChart>(form, "GanttChart1").FromDate);
            }
        }

        [Fact]
        public void A_long_subject_takes_its_invitees_from_the_body()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday.AddDays(1)))
            {
                // The next day's 14:00 appointment has a long subject, so its invitees come from
                // the body. bob's LightBlue matches the colour of a T code.
                ShowCalendar(form);
                List<BarInformation> bars = Bars(form).Where(b => b.FromTime.Hour == 14).ToList();
                Assert.Equal(new[] { "alice", "bob", "carol", "dave" }, bars.Select(b => b.RowText).OrderBy(n => n));
                Assert.Equal(Color.LightBlue, bars.Single(b => b.RowText == "bob").Color);
            }
        }

        [Theory]
        [InlineData("[bob] budget {draft")]
        [InlineData("[bob] budget {carol-A} v2 {draft")]
        public void A_subject_with_an_opening_brace_only_still_shows_its_owner(string subject)
        {
            // Edits the store before the server starts, giving bob's budget appointment a subject
            // that ends in an unclosed brace group.
            string url = StartServer(store => store.Descendants("appointment").Single(a => ((string)a.Attribute("subject")).StartsWith("[bob] budget"))
                .SetAttributeValue("subject", subject));
            using (Form1 form = StartWithStaff(url, Monday.AddDays(2)))
            {
                ShowCalendar(form);
                // Only the owner's row and erin's row appear, and erin's bar is WhiteSmoke. Even
                // the complete {carol-A} group in the second subject gives carol no row.
                Assert.Equal(new[] { "bob", "erin" }, Bars(form).Select(b => b.RowText).OrderBy(n => n));
                Assert.Equal(Color.WhiteSmoke, Bars(form).Single(b => b.RowText == "erin").Color);
            }
        }

        [Fact]
        public void A_failed_logon_or_a_calendar_not_found_leaves_an_empty_chart_and_the_normal_cursor()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                // A wrong password makes the server answer 401, which reaches the user as one
                // message box. The chart is emptied and the cursor goes back to default.
                INIWrapper.WriteINIValue(Config, "User", "Password", "wrong");
                Assert.Contains("401", Assert.Single(AnswerMessageBoxes(() => ShowCalendar(form))));
                Assert.Empty(Bars(form));
                Assert.Equal(Cursors.Default, form.Cursor);
                // A blank ManualURL leads to autodiscover, which the stub refuses, so the message
                // starts with Logon error.
                INIWrapper.WriteINIValue(Config, "Override", "ManualURL", "");
                Assert.StartsWith("Logon error", Assert.Single(AnswerMessageBoxes(() => ShowCalendar(form))));
                Assert.Equal(Cursors.Default, form.Cursor);
            }
        }

        [Fact]
        public void Users_set_to_HIDE_in_Users_txt_leave_the_chart_and_new_ones_are_recorded()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                // Written before showing, so the HIDE entry applies to this load. A user missing
                // from the file is appended as SHOW.
                File.WriteAllLines(Beside("Users.txt"), new[] { "carol=HIDE" });
                ShowCalendar(form);
                Assert.DoesNotContain(Bars(form), b => b.RowText == "carol");
                Assert.Contains(Bars(form), b => b.RowText == "dave");
                Assert.Contains("dave=SHOW", File.ReadAllLines(Beside("Users.txt")));
            }
        }

        [Fact]
        public void A_bundled_user_is_drawn_on_the_row_of_the_user_it_joins()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                // Bundles erin onto dave's row. erin's bar keeps its own DarkGray colour but
                // carries the dot row text and the same Index as dave's bars. AddChartBar keeps
                // dave's own name for that row. Users without a bundle are recorded with an empty
                // target.
                File.WriteAllLines(Beside("BundleUsers.txt"), new[] { "dave=erin" });
                ShowCalendar(form);
                List<BarInformation> bars = Bars(form);
                Assert.DoesNotContain(bars, b => b.RowText == "erin");
                BarInformation bundled = bars.Single(b => b.RowText == "            .");
                Assert.Equal(Color.DarkGray, bundled.Color);
                Assert.Equal(bars.First(b => b.RowText == "dave").Index, bundled.Index);
                Assert.Contains("alice=", File.ReadAllLines(Beside("BundleUsers.txt")));
            }
        }

        [Fact]
        public void Users_txt_and_BundleUsers_txt_that_cannot_be_created_leave_each_user_on_a_row()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                // Directories at the two file paths make creating the files fail. The test expects
                // at least one message box, then one row per user with five distinct indexes. The
                // finally block removes the directories so later tests can write the files.
                Directory.CreateDirectory(Beside("Users.txt"));
                Directory.CreateDirectory(Beside("BundleUsers.txt"));
                try
                {
                    Assert.NotEmpty(AnswerMessageBoxes(() => ShowCalendar(form)));
                }
                finally
                {
                    Directory.Delete(Beside("Users.txt"));
                    Directory.Delete(Beside("BundleUsers.txt"));
                }
                List<BarInformation> bars = Bars(form);
                Assert.Equal(new[] { "alice", "bob", "carol", "dave", "erin" }, bars.Select(b => b.RowText).Distinct().OrderBy(n => n));
                Assert.Equal(5, bars.Select(b => b.Index).Distinct().Count());
            }
        }

        [Fact]
        public void Picking_several_days_loads_the_appointments_of_each()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                Get<ListBox>(form, "ListBox1").SelectedIndex = 0;
                // Selecting a calendar and a two-day range loads both days. The chart starts at
                // Monday's midnight and, through TimeLineEnd, runs to the end of the last day.
                Get<MonthCalendar>(form, "MonthCalendar1").SelectionRange = new SelectionRange(Monday, Monday.AddDays(1));
                Assert.Equal(Monday, Get<GanttChart>(form, "GanttChart1").FromDate);
                List<BarInformation> bars = Bars(form);
                Assert.Equal(new[] { Monday, Monday.AddDays(1) }, bars.Select(b => b.FromTime.Date).Distinct().OrderBy(d => d));
                // Bounds is read by the same index as Bars, so bounds[i] belongs to bars[i]. The
                // first Tuesday bar must be visible, and every Monday bar must end at or before
                // its left edge.
                Rectangle[] bounds = Bounds(Get<GanttChart>(form, "GanttChart1"));
                Rectangle lastDay = bounds[bars.FindIndex(b => b.FromTime.Date == Monday.AddDays(1))];
                Assert.False(lastDay.IsEmpty);
                Assert.All(bounds.Where((r, i) => bars[i].FromTime.Date == Monday), r => Assert.True(r.Right <= lastDay.Left));
            }
        }

        [Fact]
        public void Each_auto_refresh_tick_reloads_the_chart()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                // Emptying the chart by hand proves that the bars present after the tick come from
                // the reload.
                Get<GanttChart>(form, "GanttChart1").RemoveBars();
                Click(form, "Timer1_Tick");
                Assert.NotEmpty(Bars(form));
            }
        }

        [Fact]
        public void Showing_upcoming_hours_runs_the_chart_from_now()
        {
            DateTime soon = DateTime.Now.AddHours(1);
            // Adds a [kim] appointment starting an hour from now to the Staff folder, so it falls
            // in the upcoming-hours window whatever day the test runs.
            string url = StartServer(store => store.Descendants("folder").Single(f => (string)f.Attribute("name") == "Staff").Add(
                new XElement("appointment", new XAttribute("start", soon), new XAttribute("end", soon.AddHours(1)), new XAttribute("subject", "[kim] Standup"))));
            using (Form1 form = StartWithStaff(url, Monday))
            {
                ShowCalendar(form);
                Get<CheckBox>(form, "CheckBox3").Checked = true;
                GanttChart chart = Get<GanttChart>(form, "GanttChart1");
                // CheckBox3 switches to upcoming hours: the chart starts between the test's start
                // and now and spans 8 hours. The date picker is disabled, and the choice is saved
                // under KioskMode.
                Assert.InRange(chart.FromDate, soon.AddHours(-1), DateTime.Now);
                Assert.Equal(TimeSpan.FromHours(8), chart.ToDate - chart.FromDate);
                Assert.Contains(Bars(form), b => b.RowText == "kim");
                Assert.False(Get<MonthCalendar>(form, "MonthCalendar1").Enabled);
                Assert.Equal("True", INIWrapper.GetINIValue(Config, "KioskMode", "Selected"));
            }
        }

        [Fact]
        public void Bars_show_the_location_and_the_subject_as_chosen()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                // CheckBox5 turns the location on, and the bar then holds only "Room 1". Adding
                // CheckBox4 puts the subject after two spaces, and both choices are saved under
                // BarInfo.
                Get<CheckBox>(form, "CheckBox5").Checked = true;
                Assert.Equal("Room 1", Bars(form).Single(b => b.RowText == "alice").subject);
                Get<CheckBox>(form, "CheckBox4").Checked = true;
                Assert.Equal("Room 1  Budget review {bob-A|carol-D|dave-T|erin-U}", Bars(form).Single(b => b.RowText == "alice").subject);
                Assert.Equal("True", INIWrapper.GetINIValue(Config, "BarInfo", "ShowLocation"));
                Assert.Equal("True", INIWrapper.GetINIValue(Config, "BarInfo", "ShowSubject"));
            }
        }

        [Fact]
        public void Category_colours_come_from_the_account_category_list_and_leave_the_location_shown()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                // With category colours on, all 9:00 bars take Green and the 13:00 bar takes Blue,
                // from the account's category list. Turning them off leaves the location setting
                // on and saves UseCatColor as False.
                Get<CheckBox>(form, "CheckBox5").Checked = true;
                Get<CheckBox>(form, "CheckBox6").Checked = true;
                Assert.All(Bars(form).Where(b => b.FromTime.Hour == 9), b => Assert.Equal(Color.Green, b.Color));
                Assert.Equal(Color.Blue, Bars(form).Single(b => b.FromTime.Hour == 13).Color);
                Get<CheckBox>(form, "CheckBox6").Checked = false;
                Assert.True(pub.gblShowLocationInBar);
                Assert.Equal("False", INIWrapper.GetINIValue(Config, "BarInfo", "UseCatColor"));
            }
        }

        [Fact]
        public void Declined_invitations_can_be_removed_and_leave_the_location_shown()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                Get<CheckBox>(form, "CheckBox5").Checked = true;
                // CheckBox7 drops carol's declined bar while dave's stays. Unchecking it brings
                // carol back without clearing the location setting.
                Get<CheckBox>(form, "CheckBox7").Checked = true;
                Assert.DoesNotContain(Bars(form), b => b.RowText == "carol");
                Assert.Contains(Bars(form), b => b.RowText == "dave");
                Get<CheckBox>(form, "CheckBox7").Checked = false;
                Assert.True(pub.gblShowLocationInBar);
                Assert.Contains(Bars(form), b => b.RowText == "carol");
            }
        }

        [Fact]
        public void Removing_the_user_under_the_mouse_hides_it_in_Users_txt()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                GanttChart chart = Get<GanttChart>(form, "GanttChart1");
                // Hovering bob's bar sets the chart's row under the mouse, and the opening context
                // menu then names bob. The click writes bob=HIDE to Users.txt, and bob's bars are
                // gone.
                Hover(chart, Centre(chart, b => b.RowText == "bob"));
                Call(form, "ContextMenuStrip1_Opening", null, new CancelEventArgs());
                Assert.Equal("remove bob", Get<ToolStripMenuItem>(form, "ToolStripMenuItem1").Text);
                Click(form, "ToolStripMenuItem1_Click");
                Assert.Contains("bob=HIDE", File.ReadAllLines(Beside("Users.txt")));
                Assert.DoesNotContain(Bars(form), b => b.RowText == "bob");
            }
        }

        [Fact]
        public void Text_size_grows_by_two_shrinks_by_one_and_not_to_two()
        {
            using (Form1 form = StartWithStaff(StartServer(), Monday))
            {
                ShowCalendar(form);
                GanttChart chart = Get<GanttChart>(form, "GanttChart1");
                // Button7 adds 2 points to the 8-point row font, and Button8 takes 1 away, saving
                // 9. At 3 points Button8 changes nothing, so 2 is not reached.
                Click(form, "Button7_Click");
                Assert.Equal(10, chart.rowTextFont.Size);
                Click(form, "Button8_Click");
                Assert.Equal(9, chart.rowTextFont.Size);
                Assert.Equal("9", INIWrapper.GetINIValue(Config, "TextSize", "Value"));
                chart.rowTextFont = new Font(chart.rowTextFont.Name, 3);
                Click(form, "Button8_Click");
                Assert.Equal(3, chart.rowTextFont.Size);
            }
        }
    }
}
