using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScheduleViewer.Tests
{
    /// <summary>
    /// starts Form1 as Program does, with config.ini beside the program, and reaches its controls and handlers
    /// </summary>
    static class Harness
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly string testDir = AppDomain.CurrentDomain.BaseDirectory;
        static int nextPort = 20000 + DateTime.Now.Millisecond * 20;

        /// <summary>
        /// the first day of the example store's appointments
        /// </summary>
        public static readonly DateTime Monday = new DateTime(2026, 12, 14);

        public static string Config => Beside("config.ini");

        public static string Beside(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        /// <summary>
        /// serves a copy of the example store, changed by edit, and returns its URL
        /// </summary>
        public static string StartServer(Action<XElement> edit = null)
        {
            XDocument store = XDocument.Load(Path.Combine(testDir, "..", "..", "..", "..", "stubs", "ExchangeServer", "store.xml"));
            edit?.Invoke(store.Root);
            string file = Path.GetTempFileName();
            store.Save(file);
            string url = "http://localhost:" + nextPort++ + "/";
            ExchangeServer.Server.Start(file, url);
            return url;
        }

        public static string[] Account(string url)
        {
            return new[] { "[User]", "EmailAddress=admin@example.com", "Password=secret", "[Override]", "ManualURL=" + url };
        }

        /// <summary>
        /// writes the shipped config.ini and the lines beside the program, then shows Form1
        /// </summary>
        public static Form1 Start(params string[] lines)
        {
            WriteConfig(lines);
            return Show();
        }

        public static void WriteConfig(params string[] lines)
        {
            foreach (string name in new[] { "ini.ini", "Users.txt", "BundleUsers.txt" })
            {
                File.Delete(Beside(name));
            }
            File.WriteAllLines(Config, File.ReadAllLines(Path.Combine(testDir, "config.ini")).Concat(lines));
        }

        public static Form1 Show()
        {
            pub.gblShowLocationInBar = pub.gblShowSubjectInBar = false;
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Start with the account, the stand-in server, the calendar /Office_1/Staff in the list and the given day
        /// </summary>
        public static Form1 StartWithStaff(string url, DateTime day, params string[] lines)
        {
            WriteConfig(Account(url).Concat(new[] { "[GroupCalendars]", "1=/Office_1/Staff" }).Concat(lines).ToArray());
            INIWrapper.WriteINIValue(Config, "Indexes", "GCindex", "1");
            Form1 form = Show();
            Get<MonthCalendar>(form, "MonthCalendar1").SetDate(day);
            return form;
        }

        /// <summary>
        /// selects the first calendar and clicks it, as the user does to load the chart
        /// </summary>
        public static void ShowCalendar(Form1 form)
        {
            Get<ListBox>(form, "ListBox1").SelectedIndex = 0;
            Call(form, "ListBox1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        public static T Get<T>(object target, string name)
        {
            PropertyInfo property = target.GetType().GetProperty(name, Any);
            return (T)(property != null ? property.GetValue(target) : target.GetType().GetField(name, Any).GetValue(target));
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, Any).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static void Click(Form1 form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// the bars on the chart: each bar's BarInformation
        /// </summary>
        public static List<BarInformation> Bars(Form1 form)
        {
            return ChartBars(Get<GanttChart>(form, "GanttChart1"))
                .Select(bar => (BarInformation)bar.GetType().GetField("Value").GetValue(bar)).ToList();
        }

        /// <summary>
        /// where the chart draws each of its bars, in the order they were added
        /// </summary>
        public static Rectangle[] Bounds(GanttChart chart)
        {
            return ChartBars(chart).Select(bar => (Rectangle)Call(chart, "BarBounds", bar)).ToArray();
        }

        static IEnumerable<object> ChartBars(GanttChart chart)
        {
            return ((System.Collections.IEnumerable)Get<object>(chart, "bars")).Cast<object>();
        }

        /// <summary>
        /// the middle of the first bar whose BarInformation fits
        /// </summary>
        public static Point Centre(GanttChart chart, Func<BarInformation, bool> which)
        {
            object bar = ChartBars(chart).First(b => which((BarInformation)b.GetType().GetField("Value").GetValue(b)));
            Rectangle bounds = (Rectangle)Call(chart, "BarBounds", bar);
            return new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
        }

        public static void Hover(GanttChart chart, Point point)
        {
            Call(chart, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
        }

        /// <summary>
        /// runs the action, closing each message box it opens; returns their texts
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add(Get<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
