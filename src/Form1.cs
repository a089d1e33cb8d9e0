/*
 * Drives a free/busy viewer window whose settings, credentials and numbered list of group calendar
 * paths live in an INI file. getdata is the central path: impersonateUser applies the stored
 * account, FindPublicFolder resolves the selected path, and appointments in the chosen window are
 * parsed for a bracketed owner and a braced attendee list with status markers. The resulting bars
 * are filtered through Users.txt, merged through BundleUsers.txt and renumbered before drawing.
 * UserIndexList and Usercounter are rebuilt on each load and decide which names get bars.
 * bisLoading holds handlers back while Form1_Load fills the controls, and most handlers store
 * their value and call getdata again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.Exchange.WebServices.Data;
using System.Collections;
using System.Drawing;
using System.Net;
using System.IO;
using System.Security.Cryptography;

namespace ScheduleViewer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared connection used by getdata, FindPublicFolder and getcolor.
        /// CheckBox1_CheckedChanged and Button2_Click replace it with a fresh instance, and the
        /// CheckBox1 replacement carries no credentials or URL, so impersonateUser must run before
        /// any query; getdata always calls it first.
        /// </summary>
        private ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010);
        /// <summary>
        /// Path of the settings file. Form1_Load may redirect it through ini.ini before anything
        /// else reads it, and cleanIniGCs passes it by reference to WritePrivateProfileString when
        /// deleting entries.
        /// </summary>
        string inifile = Application.StartupPath + @"\config.ini";

        /// <summary>
        /// Set to "2007" or "2010" only by CheckBox1_CheckedChanged; while it stays empty, every
        /// version test treats the server as the newer kind.
        /// </summary>
        string ServerVersion = "";
        /// <summary>
        /// When true, ValidateCertificate also accepts certificates that failed validation; it
        /// starts false.
        /// </summary>
        bool boolIgnoreCert = false;
        /// <summary>
        /// Maps each lower-cased user name seen in the current load to its first-seen order;
        /// getdata draws bars only for names in this map. Usercounter is the next order number and
        /// also advances for rejected names, so the numbers can have gaps.
        /// </summary>
        SortedDictionary<string, int> UserIndexList = new SortedDictionary<string, int>();
        int Usercounter = 0;
        /// <summary>
        /// True until Form1_Load has applied the stored settings; handlers that test it skip
        /// storing values or reloading while the controls are being filled.
        /// </summary>
        bool bisLoading = true;

        /// <summary>
        /// Row text of the last chart row the pointer rested on with a non-empty name; the context
        /// menu uses it to pick the user to hide.
        /// </summary>
        string lastTextUnderMouse = "";
        #region "dll imports"
        /// <summary>
        /// Win32 profile writer, used by cleanIniGCs only to delete entries: a null value removes
        /// one key, and a null key name removes the whole section.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern long WritePrivateProfileString([System.Runtime.InteropServices.MarshalAs(UnmanagedType.VBByRefStr)]
		ref System.String lpApplicationName, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.VBByRefStr)]
		ref System.String lpKeyName, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.VBByRefStr)]
		ref System.String lpString, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.VBByRefStr)]
		ref System.String lpFileName);
        #endregion

        public Form1()
        {
            // Form events are wired here before InitializeComponent; control events are hooked by
            // the property setters in the designer file as each control is assigned.
            Load += new EventHandler(Form1_Load);
            MouseMove += new MouseEventHandler(Form1_MouseMove);
            SizeChanged += new EventHandler(Form1_SizeChanged);
            InitializeComponent();
        }
        /// <summary>
        /// Tests the stored credentials by building a service for the chosen version and resolving
        /// its URL, with progress in the Feedback box. Values come from the INI file, not the text
        /// boxes, so they count only once they have been saved by leaving those boxes.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            string EmailAddress = "";
            string Password = "";

            try
            {
                EmailAddress = INIWrapper.GetINIValue(inifile, "USER", "EmailAddress");
                Password = INIWrapper.GetINIValue(inifile, "USER", "Password");
                // An empty address or password ends the test silently, without any message.
                if (Strings.Len(EmailAddress) < 1)
                {
                    return;
                }
                if (Strings.Len(Password) < 1)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // A read failure is reported, but the test still goes on with whatever values were
                // read.
                Interaction.MsgBox("problem reading account properties\n" + ex.Message);
            }

            try
            {
                Feedback.Visible = true;
                Feedback.Text = "Trying to log on to Exchange server with supplied credentials";
                Feedback.Refresh();
                // Only the exact string "2007" selects the older protocol; the initial empty value
                // falls to the 2010 branch.
                if (ServerVersion == "2007")
                {
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2007_SP1);
                }
                else
                {
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010);
                }
                service.Credentials = new WebCredentials(EmailAddress, Password);
                // Assigned before autodiscovery, so the lookup's own HTTPS calls are already
                // checked by this callback.
                ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;

                // A non-empty ManualURL in the Override section skips autodiscovery and points the
                // service straight at that address; otherwise the URL is looked up from the email
                // address.
                string strForceExchangeURL = INIWrapper.GetINIValue(inifile, "Override", "ManualURL");
                if (strForceExchangeURL != "")
                {
                    service.Url = new Uri(strForceExchangeURL);
                }
                else
                {
                    service.AutodiscoverUrl(EmailAddress);
                }
                // Either branch above leaves service.Url set, so its host can be shown.
                Feedback.Text = "Logged on successfully to " + service.Url.Host;
                Feedback.Refresh();
                // The one-second pause runs on the UI thread, freezing the form so the success
                // text stays readable before the box is hidden.
                System.Threading.Thread.Sleep(1000);
                Feedback.Visible = false;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("problem using account\n" + ex.Message);
                Feedback.Visible = false;
            }
        }

        /// <summary>
        /// Saves the typed password when focus leaves the box, then masks it. Any text containing
        /// an asterisk is taken for the mask and not saved, so a password that itself contains *
        /// can never be stored this way.
        /// </summary>
        private void TextBox3_Leave(object sender, System.EventArgs e)
        {
            if (Strings.InStr(TextBox3.Text, "*") != 0)
            {
                return;
            }
            INIWrapper.WriteINIValue(inifile, "User", "Password", TextBox3.Text);
            TextBox3.Text = "*****";
        }

        /// <summary>
        /// Writes the address on every leave, including unchanged or empty text.
        /// </summary>
        private void TextBox2_Leave(object sender, System.EventArgs e)
        {
            INIWrapper.WriteINIValue(inifile, "User", "EmailAddress", TextBox2.Text);
        }

        private void Form1_Load(object sender, EventArgs e)
        {


            // ini.ini beside the executable can point to a settings file elsewhere; a value
            // shorter than two characters falls back to config.ini in the startup folder.
            inifile = INIWrapper.GetINIValue(Application.StartupPath + @"\ini.ini", "iniLocation", "Path");
            if (Strings.Len(inifile) < 2)
            {
                inifile = Application.StartupPath + @"\config.ini";
            }
            TextBox2.Text = INIWrapper.GetINIValue(inifile, "USER", "EmailAddress");
            // The stored password is never shown, and the mask keeps TextBox3_Leave from writing
            // it back.
            TextBox3.Text = "*****";

            float intfontsize;
            int intGCindex = 0;

            intGCindex = Conversions.ToInteger(INIWrapper.GetINIValue(inifile, "Indexes", "GCindex"));
            // A zero group calendar count is written back so the GCindex key exists before
            // fillGClist and Button1_Click read it.
            if (intGCindex == 0)
            {
                INIWrapper.WriteINIValue(inifile, "Indexes", "GCindex", Conversions.ToString(0));
            }
            fillGClist();
            // These run while bisLoading is true, so the first three boxes' handlers return at
            // once. The boxes keep the default 0 to 100 range, so a stored value outside it throws
            // here. NumericUpDown4's handler has no such guard and clamps and rewrites its value
            // during load.
            NumericUpDown1.Value = Conversions.ToDecimal(INIWrapper.GetINIValue(inifile, "WorkingHours", "From"));
            NumericUpDown2.Value = Conversions.ToDecimal(INIWrapper.GetINIValue(inifile, "WorkingHours", "To"));
            NumericUpDown3.Value = Conversions.ToDecimal(INIWrapper.GetINIValue(inifile, "Barhight", "Hight"));
            NumericUpDown4.Value = Conversions.ToDecimal(INIWrapper.GetINIValue(inifile, "ShowUpcoming", "Hours"));

            // One hour is the shortest look-ahead for the upcoming view.
            if (NumericUpDown4.Value < 1)
            {
                NumericUpDown4.Value = 1;
            }

            // Legend swatches use the colours getdata gives the status markers: blue for plain or
            // accepted (A), red for declined (D), dark gray for unknown (U), light blue for
            // tentative (T).
            RichTextBox1.BackColor = Color.Blue;
            RichTextBox2.BackColor = Color.Red;
            RichTextBox3.BackColor = Color.DarkGray;
            RichTextBox4.BackColor = Color.LightBlue;

            // Checking a box raises its handler, which rewrites the same value and applies it:
            // CheckBox1 sets ServerVersion and rebuilds the service, CheckBox2 starts the timer,
            // CheckBox3 disables the calendar, CheckBox4 and CheckBox5 set the pub flags. Their
            // reloads are skipped because bisLoading is still true. Unchecked boxes raise nothing,
            // so ServerVersion stays empty when the stored version is 2010.
            if (INIWrapper.GetINIValue(inifile, "ExchangeServer", "Version") == "2007")
            {
                CheckBox1.Checked = true;
            }
            if (INIWrapper.GetINIValue(inifile, "AutoRefresh", "Selected") == "True")
            {
                CheckBox2.Checked = true;
            }
            if (INIWrapper.GetINIValue(inifile, "KioskMode", "Selected") == "True")
            {
                CheckBox3.Checked = true;
            }
            if (INIWrapper.GetINIValue(inifile, "BarInfo", "ShowSubject") == "True")
            {
                CheckBox4.Checked = true;
            }
            if (INIWrapper.GetINIValue(inifile, "BarInfo", "ShowLocation") == "True")
            {
                CheckBox5.Checked = true;
            }
            if (INIWrapper.GetINIValue(inifile, "BarInfo", "UseCatColor") == "True")
            {
                CheckBox6.Checked = true;
            }
            if (INIWrapper.GetINIValue(inifile, "Meetings", "HideDeclined") == "True")
            {
                CheckBox7.Checked = true;
            }

            // Cleared before the first load, so corrections getdata makes to the hour and bar
            // height boxes now pass through their handlers and get stored.
            bisLoading = false;

            if (INIWrapper.GetINIValue(inifile, "SelectedCalendar", "Index") != "")
            {
                // Restores the last chosen calendar by list position and loads it directly, since
                // setting the selection in code raises no MouseClick. The stored position must
                // still fall within the list.
                ListBox1.SelectedIndex = Conversions.ToInteger(INIWrapper.GetINIValue(inifile, "SelectedCalendar", "Index"));
                getdata();
            }
            if (INIWrapper.GetINIValue(inifile, "Maximized", "Value") == "True")
            {
                this.WindowState = FormWindowState.Maximized;
            }
            // Only the exact strings "True" and "False" change the panel; any other value keeps
            // the designer default of visible. Button5_Click stores exactly these strings.
            if (INIWrapper.GetINIValue(inifile, "PanelVisible", "Value") == "True")
            {
                Panel1.Visible = true;
            }
            else if (INIWrapper.GetINIValue(inifile, "PanelVisible", "Value") == "False")
            {
                Panel1.Visible = false;
            }


            // A stored text size replaces only the size of the row font, keeping its name, style
            // and unit; without one the chart keeps its own font.
            intfontsize = 8;
            if (INIWrapper.GetINIValue(inifile, "TextSize", "Value") != "")
            {
                intfontsize = Conversions.ToSingle(INIWrapper.GetINIValue(inifile, "TextSize", "Value"));
                GanttChart1.rowTextFont = new Font(GanttChart1.rowTextFont.Name, intfontsize, GanttChart1.rowTextFont.Style, GanttChart1.rowTextFont.Unit);
            }

            // Runs last, so the chart is placed for the panel state restored above.
            resizeform();
        }

        /// <summary>
        /// positions the chart depending on the visibility of the settings panel
        /// </summary>
        public void resizeform()
        {
            // With the panel hidden, the chart starts where the panel did and takes the form width
            // less 40 pixels. With it shown, the chart starts 10 pixels right of the panel and
            // also loses the panel's width; for example a 1200-pixel form and the 373-pixel panel
            // give a 787-pixel chart. The declined-meetings box sits outside the panel, so it is
            // hidden and shown with it here.
            if (!Panel1.Visible)
            {
                GanttChart1.Left = Panel1.Left;
                GanttChart1.Width = this.Width - 40;
                CheckBox7.Visible = false;
            }
            else
            {
                GanttChart1.Left = Panel1.Right + 10;
                GanttChart1.Width = this.Width - Panel1.Width - 40;
                CheckBox7.Visible = true;
                this.Refresh();
            }
        }

        /// <summary>
        /// Stores the chosen version and swaps in a new service of that version; the new instance
        /// has no credentials or URL until impersonateUser or Button2_Click sets them.
        /// </summary>
        private void CheckBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (CheckBox1.Checked)
            {
                INIWrapper.WriteINIValue(inifile, "ExchangeServer", "Version", "2007");
                ServerVersion = "2007";
                service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2007_SP1);
            }
            else if (CheckBox1.Checked == false)
            {
                INIWrapper.WriteINIValue(inifile, "ExchangeServer", "Version", "2010");
                ServerVersion = "2010";
                service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010);
            }
        }

        /// <summary>
        /// Installed as the process-wide certificate callback by Button2_Click, impersonateUser and
        /// CheckIfGCExists, so its answer applies to every HTTPS connection made afterwards.
        /// </summary>
        private bool ValidateCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // If there are no policy errors, validation succeeds
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
                return true;

            // If certificate validation has been overriden, validation succeeds
            if (boolIgnoreCert == true)
                return true;

            // Validation failed: chain errors (self-signed certificates included), name mismatch
            // and any other errors fail
            return false;
        }
        /// <summary>
        /// sets the credentials and the Exchange URL of the service for the given account
        /// </summary>
        /// <param name="email"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool impersonateUser(string email, string password)
        {
            // Applies the stored account to the shared service, keeping the version it was built
            // with. Any failure, such as autodiscovery not resolving the address, is shown and
            // becomes false, which makes getdata stop.
            try
            {
                // try to find the URL setting in the config.ini file
                Feedback.Text = "1: Will now try to request the Exchange URl from the autodiscover service ";
                // The text only appears if the Feedback box is already visible; this method never
                // shows it.
                Feedback.Refresh();


                service.Credentials = new WebCredentials(email, password);
                ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;

                string strForceExchangeURL = INIWrapper.GetINIValue(inifile, "Override", "ManualURL");
                if (strForceExchangeURL != "")
                {
                    service.Url = new Uri(strForceExchangeURL);
                }
                else
                {
                    service.AutodiscoverUrl(email);
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Logon error for user " + email + " : " + ex.Message);
                return false;
            }
            return true;
        }//function impersonateUser

        /// <summary>
        /// Checks a candidate group calendar path with its own service object, leaving the shared
        /// one untouched. It returns true only when the folder is found, has a display name and has
        /// folder class IPF.Appointment, the class Exchange gives calendar folders; every other
        /// outcome returns false after a message or a timed notice.
        /// </summary>
        public bool CheckIfGCExists(string gcpath)
        {
            // check if the groupcalendar exists
            Feedback.Visible = true;
            Feedback.Text = "Checking Exchange store for existence of " + gcpath;
            Feedback.Refresh();

            try
            {
                string gcadminemail = INIWrapper.GetINIValue(inifile, "USER", "EmailAddress");
                string gcadminpass = INIWrapper.GetINIValue(inifile, "USER", "Password");
                // Credentials come from the INI file; an empty address or password stops before
                // any network call.
                if (gcadminemail == "" | gcadminpass == "")
                {
                    Interaction.MsgBox("blank gcadmin name or password in config.ini file. Maybe a lack of read/write permissions.... Exiting.");
                    return false;
                }

                // This local variable hides the service field. The parameterless constructor picks
                // the newest version the library supports, and only the "2007" setting replaces
                // it.
                ExchangeService service = new ExchangeService();

                if (ServerVersion == "2007")
                {
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2007_SP1);
                }

                service.Credentials = new WebCredentials(gcadminemail, gcadminpass);
                ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;
                string strForceExchangeURL = INIWrapper.GetINIValue(inifile, "Override", "ManualURL");

                if (strForceExchangeURL != "")
                {
                    service.Url = new Uri(strForceExchangeURL);
                }
                else
                {
                    service.AutodiscoverUrl(gcadminemail);
                }
                Folder gcFolder = FindPublicFolder(service, gcpath);
                if (gcFolder != null)
                {
                    if (Strings.Len(gcFolder.DisplayName) == 0)
                    {
                        // not found anyway
                        return false;
                    }
                    if (gcFolder.FolderClass == "IPF.Appointment")
                    {
                        Feedback.Visible = false;
                        return true;
                    }
                    else
                    {
                        Feedback.Text = "GroupCalendars must be of type Calendar. This is not a calendar";
                        Feedback.Refresh();
                        // The three-second sleep on the UI thread keeps the message readable
                        // before the box is hidden.
                        System.Threading.Thread.Sleep(3000);
                        Feedback.Visible = false;
                        return false;
                    }
                }
                else
                {
                    Feedback.Text = "the folder was not found in the exchange store";
                    Feedback.Refresh();
                    System.Threading.Thread.Sleep(3000);
                    Feedback.Visible = false;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message);
                Feedback.Visible = false;
                return false;
            }
        }

        /// <summary>
        /// Walks a slash-separated path one level at a time, starting at the public folders root
        /// or, when GcadminCalendarIsGcroot is "True", at the account's own Calendar. Each step
        /// asks for direct children whose display name equals the segment and keeps the first.
        /// Returns null when a segment is missing or a call fails.
        /// </summary>
        public Folder FindPublicFolder(ExchangeService service, string FolderPath)
        {

            try
            {
                Microsoft.Exchange.WebServices.Data.Folder folder;

                if (INIWrapper.GetINIValue(inifile, "GcadminCalendarIsGcroot", "Value") == "True")
                {
                    folder = Folder.Bind(service, WellKnownFolderName.Calendar);
                }
                else
                {
                    folder = Folder.Bind(service, WellKnownFolderName.PublicFoldersRoot);
                }
                // The first segment is always skipped because paths are entered with a leading
                // slash: "/Office_1/Staff" splits into "", "Office_1" and "Staff", and two lookups
                // follow. A path without the leading slash loses its first folder name.
                string[] folderNames = FolderPath.Split('/');
                Folder resultFolder = folder;
                for (int i = 1; i <= folderNames.Length - 1; i++)
                {
                    //Build the filter
                    FolderView fvFolderView = new FolderView(1);

                    // A view size of one keeps only the first returned match when several children
                    // share a display name.
                    Microsoft.Exchange.WebServices.Data.SearchFilter sfSearchFilter = new SearchFilter.IsEqualTo(FolderSchema.DisplayName, folderNames[i]);

                    Microsoft.Exchange.WebServices.Data.FindFoldersResults findFolderResults = service.FindFolders(resultFolder.Id, sfSearchFilter, fvFolderView);
                    // A missing segment ends the walk with null rather than an exception.
                    if (findFolderResults.TotalCount == 0)
                    {
                        resultFolder = null;
                        break;
                    }
                    resultFolder = findFolderResults.Folders[0];
                }
                // A path with no slash skips the loop and returns the root folder itself.
                return resultFolder;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Rebuilds the list from GroupCalendars keys 1 to GCindex, dropping entries of five
        /// characters or fewer. Dropped entries make list positions differ from key numbers, which
        /// is why getdata uses the item text rather than its position.
        /// </summary>
        public void fillGClist()
        {
            // put all items of the groupcalendars in the listbox
            int GCindex = Conversions.ToInteger(INIWrapper.GetINIValue(inifile, "Indexes", "GCindex"));
            this.ListBox1.Items.Clear();

            for (int i = 1; i <= GCindex; i++)
            {
                string strGCfromforms = "";

                strGCfromforms = INIWrapper.GetINIValue(inifile, "GroupCalendars", Conversions.ToString(i));

                if (Strings.Len(strGCfromforms) > 5)
                {
                    ListBox1.Items.Add(strGCfromforms);
                }
            }
        }

        /// <summary>
        /// Compacts the numbered group calendar slots. For each slot whose read value is null, it
        /// pulls up the next filled slot, moving the path, its MembersOf- and PGC- sections and its
        /// two counters in Indexes, then deletes the old entries. Example: slots 1=/A, 2 missing,
        /// 3=/B, 4=/C end as 1=/A, 2=/B, 3=/C with GCIndex 3, because each move leaves an empty
        /// slot that the next pass fills.
        /// </summary>
        public void cleanIniGCs()
        {
            // clean the config.ini file. Reorganize every group calendar
            int GCindex;
            int intmembercount = Conversions.ToInteger(INIWrapper.GetINIValue(inifile, "Indexes", "GCIndex"));
            GCindex = 0;

            for (int i = 1; i <= intmembercount; i++)
            {
                string str = INIWrapper.GetINIValue(inifile, "GroupCalendars", Conversions.ToString(i));

                if (str == null) // found an empty one
                {
                    string strscan = "";
                    int j;
                    // Scans forward for the first non-empty slot; when none is found strscan holds
                    // the last empty read, so the move below is skipped.
                    for (j = i + 1; j <= intmembercount; j++) // search for next non-empty GC
                    {
                        strscan = INIWrapper.GetINIValue(inifile, "GroupCalendars", Conversions.ToString(j));
                        if (strscan != null & strscan != "")
                        {
                            break; // found one -> exit this for - next loop
                        }
                    }
                    if (strscan != null & strscan != "") // found a gc 
                    {
                        INIWrapper.WriteINIValue(inifile, "GroupCalendars", Conversions.ToString(i), strscan);
                        string section = "GroupCalendars";
                        string key = Conversions.ToString(j);
                        string value = null;
                        // A null value deletes key j, leaving slot j empty for a later pass of the
                        // outer loop.
                        WritePrivateProfileString(ref section, ref key, ref value, ref inifile);
                        // Records the highest slot filled so far; it becomes the new count at the
                        // end.
                        GCindex = i;
                        // now find the users of that other groupcalendar
                        int intmembercount2 = Conversions.ToInteger(INIWrapper.GetINIValue(inifile, "Indexes", "Memberindex" + Conversions.ToString(j)));

                        // Member entries 1 to the source calendar's count are copied to the
                        // target's section before the source section is removed.
                        for (int k = 1; k <= intmembercount2; k++)
                        {
                            string strnewscan1 = INIWrapper.GetINIValue(inifile, "MembersOf-" + Conversions.ToString(j), Conversions.ToString(k));
                            INIWrapper.WriteINIValue(inifile, "MembersOf-" + Conversions.ToString(i), Conversions.ToString(k), strnewscan1);
                        }
                        section = "MembersOf-" + Conversions.ToString(j);
                        key = null;
                        value = null;
                        // A null key deletes the whole MembersOf- section of the moved calendar.
                        WritePrivateProfileString(ref section, ref key, ref value, ref inifile);
                        int intpublicgroups = Conversions.ToInteger(INIWrapper.GetINIValue(inifile, "Indexes", "PGC-" + Conversions.ToString(j)));

                        for (int m = 1; m <= intpublicgroups; m++)
                        {
                            string strnewscan2 = INIWrapper.GetINIValue(inifile, "PGC-" + Conversions.ToString(j), Conversions.ToString(m));
                            INIWrapper.WriteINIValue(inifile, "PGC-" + Conversions.ToString(i), Conversions.ToString(m), strnewscan2);
                        }
                        section = "PGC-" + Conversions.ToString(j);
                        key = null;
                        value = null;
                        WritePrivateProfileString(ref section, ref key, ref value, ref inifile);

                        // The per-calendar counters move last, after their sections have been
                        // copied with the old numbers.
                        string strPGCinfo = INIWrapper.GetINIValue(inifile, "Indexes", "PGC-" + Conversions.ToString(j));
                        INIWrapper.WriteINIValue(inifile, "Indexes", "PGC-" + Conversions.ToString(i), strPGCinfo);
                        string strmemberinfo = INIWrapper.GetINIValue(inifile, "Indexes", "Memberindex" + Conversions.ToString(j));
                        INIWrapper.WriteINIValue(inifile, "Indexes", "Memberindex" + Conversions.ToString(i), strmemberinfo);
                        section = "Indexes";
                        key = "Memberindex" + Conversions.ToString(j);
                        value = null;
                        WritePrivateProfileString(ref section, ref key, ref value, ref inifile);
                        section = "Indexes";
                        key = "PGC-" + Conversions.ToString(j);
                        value = null;
                        WritePrivateProfileString(ref section, ref key, ref value, ref inifile);

                    }
                }
            }
            // The count is rewritten only when something moved, so a file with no empty slots
            // keeps its count.
            if (GCindex > 0)
            {
                INIWrapper.WriteINIValue(inifile, "Indexes", "GCIndex", Conversions.ToString(GCindex));
            }
        }

        /// <summary>
        /// Adds the typed path as a new group calendar when it is not stored yet, is longer than
        /// five characters and names an existing calendar folder. The entry takes key GCindex + 1,
        /// and the count is raised only after a read-back confirms the write; the list is then
        /// rebuilt and the slots compacted.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // The sample path used as a hint is refused outright.
            if (TextBox1.Text == "..example /Office_1/Staff")
            {
                Interaction.MsgBox("Please enter a groupcalendar path in the field to the right");
                return;
            }
            // Test if the entered group calendar does exists
            // put in ini file if ok otherwise throw error
            bool dup;
            int GCindex = Conversions.ToInteger(INIWrapper.GetINIValue(inifile, "Indexes", "GCindex"));

            dup = false;
            // Case is ignored, so "/office_1/staff" counts as a duplicate of "/Office_1/Staff"; a
            // duplicate is dropped without any message.
            for (int i = 1; i <= GCindex; i++)
            {
                string strGCfromforms = "";

                strGCfromforms = INIWrapper.GetINIValue(inifile, "GroupCalendars", Conversions.ToString(i));
                dup = false;
                if (Strings.UCase(strGCfromforms) == Strings.UCase(TextBox1.Text))
                {
                    dup = true;
                    break;
                }
            }

            if (dup == false & Strings.Len(TextBox1.Text) > 5)
            {
                if (CheckIfGCExists(TextBox1.Text))
                {
                    // The calendar exists

                    INIWrapper.WriteINIValue(inifile, "GroupCalendars", Conversions.ToString(GCindex + 1), TextBox1.Text);

                    // Reading the value back catches an INI file the process cannot write, before
                    // the count is raised to cover an entry that was never stored.
                    if ((Strings.UCase(Strings.Trim(INIWrapper.GetINIValue(inifile, "GroupCalendars", Conversions.ToString(GCindex + 1))))
                            != Strings.UCase(Strings.Trim(TextBox1.Text))))
                    {
                        Interaction.MsgBox("Please check write permissions on the selected config.ini file");
                        return;
                    }

                    INIWrapper.WriteINIValue(inifile, "Indexes", "GCindex", Conversions.ToString(GCindex + 1));
                }
                else
                {
                    Feedback.Text = "The folder " + TextBox1.Text + " can not be used as a groupcalendar.";
                    Feedback.Refresh();
                    // A short pause on the UI thread lets the rejection text be seen.
                    System.Threading.Thread.Sleep(800);
                }
            }
            // Runs even when nothing was added, so the list also reflects edits made to the file
            // by hand.
            fillGClist();
            cleanIniGCs();
        }
        /// <summary>
        /// Loads the selected group calendar into the chart. It logs on, resolves the folder, picks
        /// a time window from the calendar, working hours or kiosk setting, and turns each
        /// appointment into one bar per user named in its subject or body. The bars are filtered
        /// through Users.txt, merged through BundleUsers.txt, renumbered into consecutive rows and
        /// handed to the chart. It always returns null, so callers use it only for its effect.
        /// </summary>
        public object getdata()
        {

            this.Cursor = Cursors.WaitCursor;
            // this sub puts both the users accounts and the group calendars in the schedule viewer
            string EmailAddress = "";
            string Password = "";

            try
            {
                EmailAddress = INIWrapper.GetINIValue(inifile, "USER", "EmailAddress");
                Password = INIWrapper.GetINIValue(inifile, "USER", "Password");
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("problem reading  account properties\n" + ex.Message);
            }

            // Logon comes before the folder lookup because CheckBox1 may have replaced the service
            // with one that has no credentials.
            if (!impersonateUser(EmailAddress, Password))
            {
                this.Cursor = Cursors.Default;
                return null;
            }

            if (ListBox1.SelectedIndex == -1)
            {
                Interaction.MsgBox("Please select a calendar first");
                this.Cursor = Cursors.Default;
                return null;
            }

            // find the groupcalendar in the exchange store
            var gcFolder = FindPublicFolder(service, Conversions.ToString(ListBox1.SelectedItem));
            // The chart is cleared before the null check, so a path that no longer resolves leaves
            // an empty chart.
            GanttChart1.RemoveBars();
            GanttChart1.ResetText();
            if (gcFolder == null)
            {
                this.Cursor = Cursors.Default;
                return null;
            }

            // Numbering starts afresh on every load, so row order depends only on the appointments
            // in the current window.
            UserIndexList.Clear();
            Usercounter = 0;


            DateTime passDate;
            DateTime passDate1;



            // Dates only; a single-day selection has equal start and end.
            passDate = MonthCalendar1.SelectionRange.Start.Date;
            passDate1 = MonthCalendar1.SelectionRange.End.Date;
            bool isSeveralDays = false;
            if (DateTime.Compare(passDate, passDate1) == 0)
            {
                isSeveralDays = false;
            }
            else
            {
                isSeveralDays = true;
            }
            // A To hour of 0 is read as the end of the day, and a bar height of 0 falls back to
            // 10; both corrections are written into the controls.
            if (decimal.Compare(NumericUpDown2.Value, 0) == 0)
            {
                NumericUpDown2.Value = 24;
            }
            if (decimal.Compare(NumericUpDown3.Value, 0) == 0)
            {
                NumericUpDown3.Value = 10;
            }

            // For one day the window is that day's working hours: 2 March with hours 8 and 17
            // gives 08:00 to 17:00.
            if (!isSeveralDays)
            {
                passDate1 = passDate1.AddHours(Convert.ToDouble(NumericUpDown2.Value));
                passDate = passDate.AddHours(Convert.ToDouble(NumericUpDown1.Value));
            }

            // Kiosk mode ignores the calendar and shows the next N hours from now, so 14:05 with 3
            // hours gives 14:05 to 17:05; a zero length becomes ten minutes.
            if (CheckBox3.Checked)
            {
                // time range starts now and runs for the selected number of hours
                int tps = Convert.ToInt32(NumericUpDown4.Value);
                passDate = DateAndTime.Now;
                passDate1 = passDate.AddHours(tps);

                if (DateTime.Compare(passDate1, passDate) == 0)
                {
                    passDate1 = passDate.AddMinutes(10);
                }
            }

            // The chart range is set before the multi-day widening below. For 2 to 4 March with
            // hours 8 to 17, the chart spans 2 March 00:00 to 4 March 00:00, while the query runs
            // from 2 March 08:00 to 4 March 17:00.
            GanttChart1.FromDate = passDate;
            GanttChart1.ToDate = passDate1;

            CalendarView cView = new CalendarView(passDate, passDate1);

            // isSeveralDays still comes from the calendar selection, so in kiosk mode with a
            // multi-day selection the query window is also shifted by the working hours.
            if (!isSeveralDays)
            {
                cView.StartDate = passDate;
                cView.EndDate = passDate1;
            }
            else
            {
                cView.StartDate = passDate.AddHours(Convert.ToDouble(NumericUpDown1.Value));
                cView.EndDate = passDate1.AddHours(Convert.ToDouble(NumericUpDown2.Value));
            }

            var unFilteredAppointments = new List<BarInformation>();

            FindItemsResults<Appointment> appointments;

            // The query repeats while the result reports more items, and stops as soon as a call
            // returns nothing.
            do
            {

                appointments = service.FindAppointments(gcFolder.Id, cView);

                if (appointments.Count() <= 0)
                {
                    break;
                }
                // read all appintments and put in a bar
                foreach (Appointment appointment in appointments)
                {
                    string starttime, endtime;
                    string subject;
                    string myusername;
                    string location;
                    Color c1 = Color.Blue;
                    string loc;

                    starttime = appointment.Start.ToString();
                    endtime = appointment.End.ToString();
                    subject = "";
                    myusername = "";
                    loc = "";
                    location = "";

                    // The base colour comes from the free/busy status; any status not listed keeps
                    // blue.
                    switch (appointment.LegacyFreeBusyStatus)
                    {
                        // legacyfreebusystatus geeft de kleur
                        case LegacyFreeBusyStatus.Free:
                            c1 = Color.WhiteSmoke;
                            break;
                        case LegacyFreeBusyStatus.Tentative:
                            c1 = Color.LightBlue;
                            break;
                        case LegacyFreeBusyStatus.Busy:
                            c1 = Color.Blue;
                            break;
                        case LegacyFreeBusyStatus.OOF:
                            c1 = Color.Purple;
                            break;
                        case LegacyFreeBusyStatus.NoData:
                            c1 = Color.DarkKhaki;
                            break;
                    }
                    // With category colours on, the first category's colour replaces it. CatColor
                    // reads the category list from the server for each such appointment, and a
                    // name it cannot find gives Color.Empty.
                    if (CheckBox6.Checked && appointment.Categories.Count > 0)
                    {
                        string ss = appointment.Categories[0];
                        c1 = CatColor(service, false, "", 0, true, ss, false);
                    }

                    // retrieve the location of the meeting
                    location = appointment.Location;
                    // start analyzing the subject of the meeting (description of the appointment) IF NO BODY IS PRESENT
                    if (Strings.InStr(appointment.Subject, "]") > 0)
                    {
                        int n1 = 0;
                        int n2 = 0;

                        // Subjects are read as "[user]text", with n1 and n2 the 1-based positions
                        // of the first ] and [. For "[jdoe]Team call", n2 is 1 and n1 is 6, so the
                        // user is the four characters "jdoe" and loc and subject become "Team
                        // call". Without a [, the user is everything before the ].
                        n1 = Strings.InStr(appointment.Subject, "]");
                        n2 = Strings.InStr(appointment.Subject, "[");
                        loc = Strings.Mid(appointment.Subject, n1 + 1);
                        // Bar text is location plus text when both flags are on, location alone
                        // when only the location flag is on, and otherwise the text after the
                        // bracket.
                        if (pub.gblShowLocationInBar & pub.gblShowSubjectInBar)
                        {
                            loc = location + " " + loc;
                        }
                        if (pub.gblShowLocationInBar & (pub.gblShowSubjectInBar == false))
                        {
                            loc = location;
                        }
                        subject = Strings.Mid(appointment.Subject, n1 + 1);
                        myusername = Strings.Mid(appointment.Subject, n2 + 1, n1 - 1 - n2);
                        myusername = Strings.LCase(myusername);

                        // The bracketed user is registered in first-seen order; an empty name is
                        // not added but still advances the counter.
                        if (!UserIndexList.ContainsKey(myusername))
                        {
                            if (myusername != "")
                            {
                                UserIndexList.Add(myusername, Usercounter);
                            }
                            Usercounter = Usercounter + 1;
                        }
                        //
                        var arrnames = new ArrayList();
                        // if the subject has the list of users... 
                        if (Strings.Len(appointment.Subject) > 253)
                        {
                            // load the appointment so its body is available
                            appointment.Load();
                            // Subjects longer than 253 characters are parsed from the body
                            // instead, and the item must be loaded first because FindAppointments
                            // returns no body.
                            arrnames = extractusername(appointment.Body.ToString());
                        }
                        else
                        {
                            arrnames = extractusername(appointment.Subject);
                        }

                        // extractusername returns null when the last } comes before the last {;
                        // then no listed names are drawn for this appointment.
                        if ((arrnames != null))
                        {
                            for (int i = 0; i <= (arrnames.Count - 1); i++)
                            {
                                // Each entry still carries its marker, for example "b-a}". Any -A,
                                // -D, -U or -T found anywhere in the upper-cased entry sets the
                                // action, later tests overriding earlier ones; with no marker the
                                // action stays A.
                                string ss = Strings.LCase(Conversions.ToString(arrnames[i]));
                                string action = "A";
                                if (Strings.InStr(Strings.UCase(ss), "-A") != 0)
                                {
                                    action = "A";
                                }
                                if (Strings.InStr(Strings.UCase(ss), "-D") != 0)
                                {
                                    action = "D";
                                }
                                if (Strings.InStr(Strings.UCase(ss), "-U") != 0)
                                {
                                    action = "U";
                                }
                                if (Strings.InStr(Strings.UCase(ss), "-T") != 0)
                                {
                                    action = "T";
                                }
                                // The closing brace and every marker occurrence are stripped to
                                // leave the bare name, so "b-a}" becomes "b".
                                ss = Strings.LCase(Strings.Replace(Strings.UCase(ss), "}", "", 1, -1, CompareMethod.Binary));

                                //americanize
                                ss = Strings.LCase(Strings.Replace(Strings.UCase(ss), "-A", "", 1, -1, CompareMethod.Binary));
                                ss = Strings.LCase(Strings.Replace(Strings.UCase(ss), "-D", "", 1, -1, CompareMethod.Binary));
                                ss = Strings.LCase(Strings.Replace(Strings.UCase(ss), "-U", "", 1, -1, CompareMethod.Binary));
                                ss = Strings.LCase(Strings.Replace(Strings.UCase(ss), "-T", "", 1, -1, CompareMethod.Binary));
                                // Status colours replace the free/busy colour unless category
                                // colours are on. c1 persists through the loop, so the bar added
                                // below for the bracketed user takes the colour of the last listed
                                // entry.
                                if (CheckBox6.Checked == false)
                                {
                                    if (action == "A")
                                    {
                                        c1 = Color.Blue;
                                    }
                                    if (action == "D")
                                    {
                                        c1 = Color.Red;
                                    }
                                    if (action == "U")
                                    {
                                        c1 = Color.DarkGray;
                                    }
                                    if (action == "T")
                                    {
                                        c1 = Color.LightBlue;
                                    }
                                }
                                // add these agents in the sorted list
                                if (Strings.Len(ss) > 0 & Strings.InStr(ss, " ") == 0)
                                {
                                    // Only non-empty names without spaces that extractusername
                                    // registered get a bar; the Khaki hover colour marks them as
                                    // listed entries.
                                    int useridx = 0;

                                    if (UserIndexList.TryGetValue(ss, out useridx))
                                    {
                                        // Declined entries are dropped here when the hide-declined
                                        // box is ticked; the bracketed user's own bar below is not
                                        // subject to this test.
                                        if (CheckBox7.Checked & action == "D")
                                        {
                                            continue;
                                        }
                                        unFilteredAppointments.Add(
                                            new BarInformation(
                                                ss, 
                                                Conversions.ToDate(starttime),
                                                Conversions.ToDate(endtime), c1, Color.Khaki, useridx, loc));
                                    }
                                }
                            }
                        }
                    }
                    // The bracketed user's own bar, with a white hover colour; an appointment
                    // whose subject has no ] has no user and adds no bar at all.
                    if (Strings.Len(myusername) > 0 & Strings.InStr(myusername, " ") == 0)
                    {
                        int useridx = 0;
                        if (UserIndexList.TryGetValue(myusername, out useridx))
                        {
                            unFilteredAppointments.Add(
                                new BarInformation(
                                    myusername,
                                    Conversions.ToDate(starttime),
                                    Conversions.ToDate(endtime), c1, Color.White,
                                    useridx,
                                    loc));
                        }
                    }
                }
            } while (appointments.MoreAvailable);

            // Sorting by name groups each user's bars, so the pass below acts once per name.
            // counter numbers the visible users in this order, starting at 1.
            unFilteredAppointments.Sort((p1, p2) => p1.RowText.CompareTo(p2.RowText));
            // Sort the arraylist
            // first check that if a calendar name (row) is repeated , the item must be suppressed from the list
            string tmpRowText = "";
            string prevRowText = "";
            int counter = 0;
            bool hideUser = false;
            var dict = new Dictionary<string, int>();
            var lstBarInfoFiltered = new List<BarInformation>();


            // Bar height comes from the control, already corrected above when it was 0.
            GanttChart1.barHeight = Convert.ToInt32(NumericUpDown3.Value);
            foreach (BarInformation binfo in unFilteredAppointments)
            {
                tmpRowText = binfo.RowText;
                // search the string in the array only if the username has changed
                if (Strings.StrComp(tmpRowText, prevRowText) != 0)
                {
                    // For each new name: a name already in Users.txt is hidden when its line says
                    // HIDE, and an unknown name is appended as SHOW and shown. Hidden names do not
                    // advance counter, so visible rows stay consecutive. If Users.txt is missing
                    // and cannot be created, the name is counted without consulting a hide list.
                    if (UsersTextFileExists())
                    {
                        if (UsernameExists(tmpRowText))
                        {

                            if (UsernameIsDisabled(tmpRowText))
                            {
                                hideUser = true;
                            }
                            else
                            {
                                hideUser = false;
                                counter = counter + 1;
                            }
                        }
                        else
                        {
                            // add the username to the textfile  and display it in the schedule
                            RecordUserName(tmpRowText);
                            counter = counter + 1;
                            hideUser = false;
                        }
                    }
                    else
                    {
                        counter = counter + 1;
                    }
                    // Every name, hidden or not, is offered to BundleUsers.txt so it can be mapped
                    // later.
                    if (BundleUsersTextFileExists())
                    {
                        AddtoBundledUsersFile(tmpRowText);
                    }
                }
                prevRowText = tmpRowText;
                // hideUser keeps its value for all the following bars of the same name.
                if (!hideUser)
                {
                    // dict records each visible name's row number, which the bundling pass uses to
                    // find host rows.
                    if (!dict.ContainsKey(binfo.RowText))
                    {
                        dict.Add(binfo.RowText, counter);
                    }
                    lstBarInfoFiltered.Add(
                        new BarInformation(
                            binfo.RowText, 
                            binfo.FromTime,
                            binfo.ToTime, 
                            binfo.Color, 
                            binfo.HoverColor,
                            counter,
                            binfo.subject));
                }
            }

            // PUT THE BUNDLED NAMES INTO A TEMP VAR befor filtering

            var arrBundledUsernames = new List<BarInformation>();
            // A BundleUsers.txt line "host=name" moves that name's bars onto host's row. With
            // "jd=john doe" and jd shown on row 3, every john doe bar is re-added with index 3 and
            // a placeholder row text of spaces and a dot. The host must be written exactly as its
            // row name appears; if it is not shown, the bar keeps its own row.
            foreach (BarInformation binfo in lstBarInfoFiltered)
            {
                if (BundleUsersTextFileExists())
                {
                    string strlookup = BundledUsernameExists(binfo.RowText);
                    //
                    if (strlookup != "")
                    {
                        // // we have to look in lstBarInfoFiltered if the user is there to get the index
                        if (dict.ContainsKey(strlookup))
                        {
                            var v = dict[strlookup];
                            arrBundledUsernames.Add(
                                new BarInformation(
                                    "            .",
                                    binfo.FromTime, 
                                    binfo.ToTime, 
                                    binfo.Color, 
                                    binfo.HoverColor, 
                                    v, 
                                    binfo.subject));
                        }
                        else
                        {
                            // if the substituted username is not there, just add the info to the list
                            arrBundledUsernames.Add(
                                new BarInformation(
                                    binfo.RowText,
                                    binfo.FromTime, 
                                    binfo.ToTime, 
                                    binfo.Color, 
                                    binfo.HoverColor, 
                                    binfo.Index,
                                    binfo.subject));
                        }
                    }
                    else
                    {
                        arrBundledUsernames.Add(
                            new BarInformation(
                                binfo.RowText, 
                                binfo.FromTime, 
                                binfo.ToTime, 
                                binfo.Color, 
                                binfo.HoverColor, 
                                binfo.Index,
                                binfo.subject));
                    }
                }
                else
                {
                    arrBundledUsernames.Add(binfo);
                }
            }
            // NOW SORT THE TEMP BUNDLED VALUES
            arrBundledUsernames.Sort((p1, p2) => p1.Index.CompareTo(p2.Index));

            // and put all items on the chart
            int aptind = -1;
            // Hiding and bundling leave gaps in the row numbers, so rows are renumbered from 0 in
            // sorted order: indexes 1, 1, 3, 4 become rows 0, 0, 1, 2. aptind starts at -1 and
            // lastApt at 0, and since every index is at least 1, the first bar always opens row 0.
            int tempApt = 0;
            int lastApt = 0;

            foreach (BarInformation binfo in arrBundledUsernames)
            {
                tempApt = binfo.Index;
                if (lastApt != tempApt)
                {
                    aptind = aptind + 1;
                }
                // The bar object itself is passed as the row value, which GanttChart1_MouseMove
                // casts back to read its times and text.
                GanttChart1.AddChartBar(
                    binfo.RowText, 
                    binfo,
                    binfo.FromTime, 
                    binfo.ToTime, 
                    binfo.Color, 
                    binfo.HoverColor, 
                    aptind
                    );
                lastApt = tempApt;
            }
            this.Cursor = Cursors.Default;
            GanttChart1.Refresh();
            return null;
        }

        /// <summary>
        /// The returned entries keep their status marker and any closing brace, lower-cased, with
        /// only the opening brace removed; getdata strips them itself after reading the action.
        /// Only the bare names, with braces and markers removed, go into UserIndexList. For example
        /// "x{a-D|b-A}" returns "a-d" and "b-a}" and registers a and b.
        /// </summary>
        public ArrayList extractusername(string input)
        {
            //
            //example input: ... {6c220c0c-15e8-4e89-a421-211b3c9e4ed9-D|6c220c0c-15e8-4e89-a421-211b3c9e4ed9-A}
            // result: function returns an arraylist with every item between the last pair of braces,
            // separated by the "|" char. Every user name found is added to the user index list.

            var arrnames = new ArrayList();

            // Input without a { gives an empty list, not null.
            if (Strings.InStr(input, "{") != 0)
            {
                int n1 = input.LastIndexOf("{");
                string strunorganized;
                int n2 = input.LastIndexOf("}");
                // A } before the last { gives null, which getdata checks.
                if (n2 < n1)
                {
                    return null;
                }
                // n1 and n2 are 0-based, so Mid starting at n1 + 1 begins on the { itself: for
                // "x{a-D|b-A}", n1 is 1, n2 is 9, and the nine characters "{a-D|b-A}" are taken.
                strunorganized = Strings.Mid(input, n1 + 1, (n2 - n1) + 1);
                // now we have the bunny
                string[] tmp = Strings.Split(strunorganized, "|", -1, CompareMethod.Binary);
                for (int i = 0; i <= Information.UBound(tmp, 1); i++)
                {
                    string s1;
                    string s2;

                    s1 = Strings.LCase(Strings.Replace(tmp[i], "{", "", 1, -1, CompareMethod.Binary));
                    s2 = Strings.LCase(s1);
                    s1 = Strings.LCase(Strings.Replace(Strings.UCase(s1), "}", "", 1, -1, CompareMethod.Binary));
                    // amerikaniseren
                    s1 = Strings.LCase(Strings.Replace(Strings.UCase(s1), "-A", "", 1, -1, CompareMethod.Binary));
                    s1 = Strings.LCase(Strings.Replace(Strings.UCase(s1), "-D", "", 1, -1, CompareMethod.Binary));
                    s1 = Strings.LCase(Strings.Replace(Strings.UCase(s1), "-U", "", 1, -1, CompareMethod.Binary));
                    s1 = Strings.LCase(Strings.Replace(Strings.UCase(s1), "-T", "", 1, -1, CompareMethod.Binary));
                    arrnames.Add(s2);

                    // A name containing a space is not registered but still advances Usercounter.
                    if (Strings.Len(s1) > 0 && !UserIndexList.ContainsKey(s1))
                    {
                        if (Strings.StrComp(s1, "") != 0 & Strings.InStr(s1, " ") == 0)
                        {
                            UserIndexList.Add(s1, Usercounter);
                        }
                        Usercounter = Usercounter + 1;
                    }
                }
            }
            return arrnames;
        }

        /// <summary>
        /// Builds the tooltip for the bar under the pointer. The 150 ms pause and the 4-pixel test
        /// act as a hover check: if the pointer moved more than 4 pixels on either axis during the
        /// pause, the tooltip is switched off and nothing is updated. Any exception, such as a row
        /// value that is not a BarInformation, is swallowed.
        /// </summary>
        private void GanttChart1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // add tooltip info in the Gantkerrels
                if (GanttChart1.MouseOverRowText != null)
                {
                    if (GanttChart1.MouseOverRowText.Length > 0)
                    {
                        // Only non-empty names are remembered, so passing over blank space keeps
                        // the last row for the context menu.
                        lastTextUnderMouse = GanttChart1.MouseOverRowText;
                    }
                    var str = new List<string>();
                    if (GanttChart1.MouseOverRowText.Length > 0)
                    {
                        BarInformation grbinfo = (BarInformation)GanttChart1.MouseOverRowValue;
                        int omousex, omousey;
                        omousex = MousePosition.X;
                        omousey = MousePosition.Y;

                        // This sleep blocks the UI thread on every mouse move over a row.
                        System.Threading.Thread.Sleep(150);
                        if (MousePosition.X > (omousex + 4) | MousePosition.X < (omousex - 4))
                        {
                            GanttChart1.ToolTip.Active = false;
                            return;
                        }

                        GanttChart1.ToolTip.Active = true;
                        if (MousePosition.Y > (omousey + 4) | MousePosition.Y < (omousey - 4))
                        {
                            GanttChart1.ToolTip.Active = false;
                            return;
                        }
                        GanttChart1.ToolTip.Active = true;
                        // The lines are a date header, start and end as long date plus 24-hour
                        // time, then the bar's text; the subject field holds the loc text built in
                        // getdata.
                        str.Add("[b]Date:");
                        str.Add("From " + grbinfo.FromTime.ToLongDateString() + " - " + grbinfo.FromTime.ToString("HH:mm"));
                        str.Add("To " + grbinfo.ToTime.ToLongDateString() + " - " + grbinfo.ToTime.ToString("HH:mm"));
                        str.Add("[b]" + Strings.Trim(grbinfo.subject));
                    }
                    else
                    {
                        str.Add("");
                    }

                    GanttChart1.ToolTipTextTitle = GanttChart1.MouseOverRowText;
                    GanttChart1.ToolTipText = str;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Resets the chart grid colour and loads the clicked calendar; the position is saved only
        /// after the load returns, and Form1_Load reopens it at the next start.
        /// </summary>
        private void ListBox1_MouseClick(object sender, MouseEventArgs e)
        {
            GanttChart1.GridColor = Pens.Blue;

            if (ListBox1.SelectedIndex != -1)
            {
                getdata();
                INIWrapper.WriteINIValue(inifile, "SelectedCalendar", "Index", Conversions.ToString(ListBox1.SelectedIndex));
            }
            else
            {
                Interaction.MsgBox("Click on the calendar name to load the content");
            }
        }

        /// <summary>
        /// Keeps the start hour in 0 to 23, where anything above 23 wraps to 0, and keeps the end
        /// after it: start 9 with end 8 moves the end to 10. Setting NumericUpDown2 here raises its
        /// handler, which runs its own checks and writes both values too.
        /// </summary>
        private void NumericUpDown1_ValueChanged(object sender, System.EventArgs e)
        {
            if (bisLoading) { return; }
            if (decimal.Compare(NumericUpDown1.Value, 0) < 0)
            {
                NumericUpDown1.Value = 0;
            }
            if (decimal.Compare(NumericUpDown1.Value, 23) > 0)
            {
                NumericUpDown1.Value = 0;
            }
            if (decimal.Compare(NumericUpDown1.Value, NumericUpDown2.Value) > 0)
            {
                NumericUpDown2.Value = decimal.Add(NumericUpDown1.Value, 1);
            }

            // write in the ini file
            INIWrapper.WriteINIValue(inifile, "WorkingHours", "From", Conversions.ToString(NumericUpDown1.Value));
            INIWrapper.WriteINIValue(inifile, "WorkingHours", "To", Conversions.ToString(NumericUpDown2.Value));
        }

        /// <summary>
        /// Caps the end hour at 24 and keeps the start before it: end 5 with start 8 moves the
        /// start to 4. Setting NumericUpDown1 raises its handler in turn.
        /// </summary>
        private void NumericUpDown2_ValueChanged(object sender, System.EventArgs e)
        {

            if (bisLoading) { return; }


            if (decimal.Compare(NumericUpDown2.Value, 0) < 0)
            {
                NumericUpDown1.Value = 0;
            }
            if (decimal.Compare(NumericUpDown2.Value, 24) > 0)
            {
                NumericUpDown2.Value = 24;
            }
            if (decimal.Compare(NumericUpDown2.Value, NumericUpDown1.Value) < 0)
            {
                NumericUpDown1.Value = decimal.Subtract(NumericUpDown2.Value, 1);
            }
            // write in the ini file
            INIWrapper.WriteINIValue(inifile, "WorkingHours", "From", Conversions.ToString(NumericUpDown1.Value));
            INIWrapper.WriteINIValue(inifile, "WorkingHours", "To", Conversions.ToString(NumericUpDown2.Value));
        }

        /// <summary>
        /// Bar heights outside 2 to 30 snap to 9, so a 0 typed here never reaches getdata's
        /// fallback of 10.
        /// </summary>
        private void NumericUpDown3_ValueChanged(object sender, System.EventArgs e)
        {

            if (bisLoading) { return; }

            if (decimal.Compare(NumericUpDown3.Value, 2) < 0)
            {
                NumericUpDown3.Value = 9;
            }
            if (decimal.Compare(NumericUpDown3.Value, 30) > 0)
            {
                NumericUpDown3.Value = 9;
            }
            // write in the ini file
            INIWrapper.WriteINIValue(inifile, "Barhight", "Hight", Conversions.ToString(NumericUpDown3.Value));
        }

        /// <summary>
        /// Opens Users.txt with the program the shell associates with the file type, creating the
        /// file first if it is missing.
        /// </summary>
        private void Button3_Click(object sender, System.EventArgs e)
        {
            // open the text file Users.txt
            if (UsersTextFileExists())
            {
                System.Diagnostics.Process.Start(Application.StartupPath + @"\Users.txt");
            }
        }

        /// <summary>
        /// Same for BundleUsers.txt, where host=name lines merge rows.
        /// </summary>
        private void Button4_Click(object sender, System.EventArgs e)
        {
            // open the text file BundleUsers.txt
            if (BundleUsersTextFileExists())
            {
                System.Diagnostics.Process.Start(Application.StartupPath + @"\BundleUsers.txt");
            }
        }
        /// <summary>
        /// makes sure the text file Users.txt exists
        /// </summary>
        /// <returns></returns>
        public bool UsersTextFileExists()
        {
            // check that the user text file does exist: if not create it, otherwise exit
            try
            {
                // Returns true when the file exists or has just been created with an explanatory
                // header; no header line contains =, so the name lookups never match it. Returns
                // false only when creation fails.
                if (File.Exists(Application.StartupPath + @"\Users.txt"))
                {
                    return true;
                }
                else
                {
                    StreamWriter fs = new StreamWriter(Application.StartupPath + @"\Users.txt");
                    fs.WriteLine("This file records all the user names that have been displayed in the calendar schedule.");
                    fs.WriteLine("You may want to hide some user names from the schedule.");
                    fs.WriteLine("By default a user has the word SHOW behind the name.");
                    fs.WriteLine("If you change that into HIDE then that user will no longer be visible in the schedule.");
                    fs.WriteLine("");
                    fs.WriteLine("Alternatively you can right click a bar belonging to a user and click the REMOVE option.");
                    fs.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Problem creating a text file in installation folder, check filesystem permissions!");
                return false;
            }
        }

        /// <summary>
        /// True when a line starts with the name directly followed by =, for example "jdoe=SHOW"
        /// for jdoe; a line for "jdoe2" does not match. A read error shows a message and gives
        /// false.
        /// </summary>
        public bool UsernameExists(string Username)
        {
            // check if the username is present in the txt file. If so, 
            // return true...
            try
            {
                {
                    FileStream fsr = new FileStream(Application.StartupPath + @"\Users.txt", FileMode.OpenOrCreate, FileAccess.Read);
                    StreamReader fs2 = new StreamReader(fsr);
                    while (fs2.Peek() != -1)
                    {
                        string str = fs2.ReadLine();
                        if (Strings.InStr(str, Username + "=") == 1)
                        {
                            fs2.Close();
                            fsr.Close();
                            return true;
                        }
                    }
                    fs2.Close();
                    fsr.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Problem creating a text file in installation folder, check filesystem permissions!");
            }
            return false;
        }

        /// <summary>
        /// The first line starting with name= decides: the user is hidden when that line contains
        /// HIDE in capitals anywhere. A missing name or a read error gives false, so unknown users
        /// stay visible.
        /// </summary>
        public bool UsernameIsDisabled(string username)
        {
            try
            {
                {
                    FileStream fsr = new FileStream(Application.StartupPath + @"\Users.txt", FileMode.OpenOrCreate, FileAccess.Read);
                    StreamReader fs2 = new StreamReader(fsr);
                    while (fs2.Peek() != -1)
                    {
                        string str = fs2.ReadLine();
                        if (Strings.InStr(str, username + "=") == 1)
                        {
                            if (Strings.InStr(str, "HIDE") != 0)
                            {
                                fs2.Close();
                                fsr.Close();
                                return true;
                            }
                            else
                            {
                                fs2.Close();
                                fsr.Close();
                                return false;
                            }
                        }
                    }
                    fs2.Close();
                    fsr.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Problem creating a text file in installation folder, check filesystem permissions!");
            }
            return false;
        }

        /// <summary>
        /// Rewrites Users.txt with the user's "=SHOW" line changed to "=HIDE". A newline is put in
        /// front so the first line also matches the "\n" + name pattern, and Mid from position 2
        /// removes it again. Lines with anything but exactly SHOW after the = stay as they are.
        /// Always returns false.
        /// </summary>
        public bool DisableUser(string username)
        {
            try
            {
                FileStream fsr = new FileStream(Application.StartupPath + @"\Users.txt", FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader fs2 = new StreamReader(fsr);
                string str;

                // read the whole file
                str = fs2.ReadToEnd();
                fs2.Close();
                fsr.Close();
                // 
                // open the same file for rewriting
                FileStream fs = new FileStream(Application.StartupPath + @"\Users.txt", FileMode.Truncate);
                StreamWriter sw = new StreamWriter(fs);

                // replace the string
                str = Strings.Mid(Strings.Replace("\n" + str, "\n" + username + "=SHOW", "\n" + username + "=HIDE", 1, -1, CompareMethod.Binary), 2);
                // write the result and close the file
                sw.Write(str);
                sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Problem modifying a text file in installation folder, check filesystem permissions or close file when open!");
            }
            return false;
        }

        /// <summary>
        /// Appends "name=SHOW" at the end of Users.txt, creating the file if needed; getdata calls
        /// it only for names UsernameExists did not find.
        /// </summary>
        public void RecordUserName(string Username)
        {
            try
            {
                FileStream fs = new FileStream(Application.StartupPath + @"\Users.txt", FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.BaseStream.Seek(0, SeekOrigin.End);
                sw.WriteLine(Username + "=SHOW");
                sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Problem creating a text file in installation folder, check filesystem permissions!");
            }
        }

        /// <summary>
        /// Same contract as UsersTextFileExists, for BundleUsers.txt; the header explains the
        /// host=name lines that BundledUsernameExists reads.
        /// </summary>
        public bool BundleUsersTextFileExists()
        {
            // check that the bundleuser text file does exist: if not create it, otherwise exit
            try
            {
                if (File.Exists(Application.StartupPath + @"\BundleUsers.txt"))
                {
                    return true;
                }
                else
                {
                    StreamWriter fs = new StreamWriter(Application.StartupPath + @"\BundleUsers.txt");
                    fs.WriteLine("This file records all the user names that have been displayed in the calendar schedule,");
                    fs.WriteLine("even when the user status is HIDE in the other user configuration file");
                    fs.WriteLine("By default every user name shows information on one line in the schedule but you can change that");
                    fs.WriteLine("so the information of two usernames is bundled together on one line.");
                    fs.WriteLine("For example if you want to display the information of user name 'John Doe'");
                    fs.WriteLine("on the line where the information of 'JD' is displayed then you");
                    fs.WriteLine("type behind the name JD  '=John Doe'");
                    fs.WriteLine("so it reads 'JD=John Doe'");
                    fs.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Problem creating a text file in installation folder, check filesystem permissions!");
                return false;
            }
        }

        /// <summary>
        /// Returns the text before "=name" on the first line containing it, or an empty string. For
        /// "jd=john doe" and the name "john doe" it gives "jd". This is a substring search, so that
        /// line also answers for "john". Lines written as "john doe=" never match, since the name
        /// comes before the =.
        /// </summary>
        public string BundledUsernameExists(string Username)
        {
            // check if the username is present in the txt file. If so, 
            // return bundle username...
            try
            {
                FileStream fsr = new FileStream(Application.StartupPath + @"\BundleUsers.txt", FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader fs2 = new StreamReader(fsr);
                while (fs2.Peek() != -1)
                {
                    string str = fs2.ReadLine();
                    if (Strings.InStr(str, "=" + Username) != 0)
                    {
                        string s = Strings.Mid(str, 1, Strings.InStr(str, "=" + Username) - 1);
                        fs2.Close();
                        fsr.Close();
                        return s;
                    }
                }
                fs2.Close();
                fsr.Close();
                return "";
            }
            catch (
                Exception
                    ex)
            {
                Interaction.MsgBox("Problem creating a text file in installation folder, check filesystem permissions!");
            }
            return "";
        }

        /// <summary>
        /// Appends "name=" unless a line already contains "name=" anywhere, which also counts the
        /// host side of a mapping: with "jd=john doe" present, jd is not added again.
        /// </summary>
        public void AddtoBundledUsersFile(string Username)
        {
            // write the username in the bundled file if it's not present yet
            // fs2 = streamreader
            try
            {
                var fsr = new FileStream(Application.StartupPath + @"\BundleUsers.txt", FileMode.OpenOrCreate, FileAccess.Read);
                var fs2 = new StreamReader(fsr);
                while (fs2.Peek() != -1)
                {
                    string str = fs2.ReadLine();
                    if (Strings.InStr(str, Username + "=") != 0)
                    {
                        fs2.Close();
                        return;
                    }
                }
                fs2.Close();
                fsr.Close();
                fsr = null;
                fs2 = null;

                FileStream fs = new FileStream(Application.StartupPath + @"\BundleUsers.txt", FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.BaseStream.Seek(0, SeekOrigin.End);
                sw.WriteLine(Username + "=");
                sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Problem writing to a text file in installation folder, check filesystem permissions!");
            }
        }

        /// <summary>
        /// Every change of the selection reloads, provided a calendar is selected.
        /// </summary>
        private void MonthCalendar1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            if (ListBox1.SelectedIndex != -1)
            {
                getdata();
            }
        }

        /// <summary>
        /// Timer1 has an interval of 120000 ms, so a ticked box reloads every two minutes.
        /// </summary>
        private void CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            // when the timer interval runs out the data is loaded again
            if (CheckBox2.Checked)
            {
                INIWrapper.WriteINIValue(inifile, "AutoRefresh", "Selected", "True");
                Timer1.Enabled = true;
            }
            else if (CheckBox2.Checked == false)
            {
                INIWrapper.WriteINIValue(inifile, "AutoRefresh", "Selected", "False");
                Timer1.Enabled = false;
            }
        }

        private void Timer1_Tick(object sender, System.EventArgs e)
        {
            if (ListBox1.SelectedIndex != -1)
            {
                getdata();
            }
        }

        /// <summary>
        /// Labels the menu item with the user it will hide; without a remembered row, the item is
        /// relabelled and disabled instead.
        /// </summary>
        private void ContextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {


            if (lastTextUnderMouse.Length != 0)
            {
                ToolStripMenuItem1.Text = "remove " + lastTextUnderMouse;
            }
            else
            {
                ToolStripMenuItem1.Text = "Select a row first";
                ToolStripMenuItem1.Enabled = false;
            }
        }

        /// <summary>
        /// Marks the remembered user HIDE in Users.txt and reloads, which drops that user's row;
        /// undoing it means editing the file that Button3 opens.
        /// </summary>
        private void ToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            if (lastTextUnderMouse.Length != 0)
            {
                DisableUser(lastTextUnderMouse);
                getdata();
            }
        }

        /// <summary>
        /// Kiosk mode takes its window from the clock, so the calendar is disabled while it is on.
        /// </summary>
        private void CheckBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox3.Checked)
            {
                INIWrapper.WriteINIValue(inifile, "KioskMode", "Selected", "True");
                MonthCalendar1.Enabled = false;
            }
            else if (CheckBox3.Checked == false)
            {
                INIWrapper.WriteINIValue(inifile, "KioskMode", "Selected", "False");
                MonthCalendar1.Enabled = true;
            }
            if (!bisLoading)
            {
                getdata();
            }
        }

        /// <summary>
        /// No bisLoading guard: during Form1_Load the stored value is clamped to 1 to 48 and
        /// written back at once.
        /// </summary>
        private void NumericUpDown4_ValueChanged(object sender, System.EventArgs e)
        {
            if (decimal.Compare(NumericUpDown4.Value, 1) < 0)
            {
                NumericUpDown4.Value = 1;
            }
            if (decimal.Compare(NumericUpDown4.Value, 48) > 0)
            {
                NumericUpDown4.Value = 48;
            }
            INIWrapper.WriteINIValue(inifile, "ShowUpcoming", "Hours", Conversions.ToString(NumericUpDown4.Value));
        }

        /// <summary>
        /// Conversions.ToString on the bool writes "True" or "False", the exact strings Form1_Load
        /// tests.
        /// </summary>
        private void Button5_Click(object sender, System.EventArgs e)
        {
            Panel1.Visible = !Panel1.Visible;
            resizeform();
            INIWrapper.WriteINIValue(inifile, "PanelVisible", "Value", Conversions.ToString(Panel1.Visible));
        }

        /// <summary>
        /// getdata reads the pub flag when building bar text; the INI value only restores it at
        /// start-up.
        /// </summary>
        private void CheckBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox4.Checked)
            {
                INIWrapper.WriteINIValue(inifile, "BarInfo", "ShowSubject", "True");
                pub.gblShowSubjectInBar = true;
            }
            else if (CheckBox4.Checked == false)
            {
                INIWrapper.WriteINIValue(inifile, "BarInfo", "ShowSubject", "False");
                pub.gblShowSubjectInBar = false;
            }
            if (!bisLoading)
            {
                getdata();
            }
        }

        /// <summary>
        /// Same pattern as CheckBox4, for the location part of the bar text.
        /// </summary>
        private void CheckBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox5.Checked)
            {
                INIWrapper.WriteINIValue(inifile, "BarInfo", "ShowLocation", "True");
                pub.gblShowLocationInBar = true;
            }
            else if (CheckBox5.Checked == false)
            {
                INIWrapper.WriteINIValue(inifile, "BarInfo", "ShowLocation", "False");
                pub.gblShowLocationInBar = false;
            }
            if (!bisLoading)
            {
                getdata();
            }
        }

        /// <summary>
        /// getdata reads CheckBox6 directly, so only the stored value changes here before the
        /// reload.
        /// </summary>
        private void CheckBox6_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox6.Checked)
            {
                INIWrapper.WriteINIValue(inifile, "BarInfo", "UseCatColor", "True");
            }
            else if (CheckBox6.Checked == false)
            {
                INIWrapper.WriteINIValue(inifile, "BarInfo", "UseCatColor", "False");
            }
            if (!bisLoading)
            {
                getdata();
            }
        }

        /// <summary>
        /// getdata reads CheckBox7 directly when dropping declined entries; this only stores the
        /// choice and reloads.
        /// </summary>
        private void CheckBox7_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox7.Checked)
            {
                INIWrapper.WriteINIValue(inifile, "Meetings", "HideDeclined", "True");
            }
            else if (CheckBox7.Checked == false)
            {
                INIWrapper.WriteINIValue(inifile, "Meetings", "HideDeclined", "False");
            }
            if (!bisLoading)
            {
                getdata();
            }
        }

        /// <summary>
        /// Saves the chart as snapshot.jpg in the temp folder and opens it with the associated
        /// viewer. The panel is hidden first so the chart is captured at full width, then shown
        /// again whatever its earlier state; that change is not stored in the INI file.
        /// </summary>
        private void Button6_Click(object sender, System.EventArgs e)
        {
            try
            {
                //send to a temp folder then display the picture
                if (Panel1.Visible)
                {
                    Panel1.Visible = false;
                    resizeform();
                }
                GanttChart1.SaveImage(Path.GetTempPath() + @"\snapshot.jpg");
                Process.Start(Path.GetTempPath() + @"\snapshot.jpg");
                Panel1.Visible = true;
                resizeform();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message);
            }
        }

        /// <summary>
        /// Page Down and Page Up scroll about one screen of rows: the loop runs from 2 to Height /
        /// barHeight rounded, so 565 pixels with bars of 10 rounds to 56 and gives 55 single-row
        /// steps. The key comes from WParam, the bare virtual-key code, so Ctrl or Shift with these
        /// keys scrolls too. Other keys return false without going through base.ProcessCmdKey.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys dWParam = (Keys)msg.WParam.ToInt32();

            switch (dWParam)
            {
                case Keys.Next:
                    // pagedown
                    for (int i = 2; i <= (int)Math.Round((double)GanttChart1.Height / GanttChart1.barHeight); i++)
                    {
                        GanttChart1.ScrollOneDown();
                    }
                    return true; // signal that we've processed this key
                case Keys.Prior:
                    // pageup
                    for (int i = 2; i <= (int)Math.Round((double)GanttChart1.Height / GanttChart1.barHeight); i++)
                    {
                        GanttChart1.ScrollOneup();
                    }
                    return true; // signal that we've processed this key
                default:
                    return false; // key not processed here
            }
        }
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {


        }

        /// <summary>
        /// Stores whether the window is maximized on every size change after loading; Form1_Load
        /// restores it.
        /// </summary>
        private void Form1_SizeChanged(object sender, System.EventArgs e)
        {
            if (bisLoading)
            {
                return;
            }
            if (this.WindowState == FormWindowState.Maximized)
            {
                INIWrapper.WriteINIValue(inifile, "Maximized", "Value", "True");
            }
            else
            {
                INIWrapper.WriteINIValue(inifile, "Maximized", "Value", "False");
            }
        }

        /// <summary>
        /// Enlarges the row font by 2 in the font's own unit, keeping name and style, then reloads
        /// so the chart is redrawn and stores the size for Form1_Load.
        /// </summary>
        private void Button7_Click(object sender, System.EventArgs e)
        {

            float intFontSize = 0;

            var ss = "bigger";
            switch (ss)
            {
                case "bigger":
                    intFontSize = GanttChart1.rowTextFont.Size;
                    intFontSize = intFontSize + 2;
                    GanttChart1.rowTextFont = new Font(GanttChart1.rowTextFont.Name, intFontSize, GanttChart1.rowTextFont.Style, GanttChart1.rowTextFont.Unit);
                    break;
                case "smaller":
                    intFontSize = GanttChart1.rowTextFont.SizeInPoints;
                    intFontSize = intFontSize - 1;
                    GanttChart1.rowTextFont = new Font(GanttChart1.rowTextFont.Name, intFontSize, GanttChart1.rowTextFont.Style);
                    break;
            }
            getdata();
            INIWrapper.WriteINIValue(inifile, "TextSize", "Value", Conversions.ToString(intFontSize));
        }

        /// <summary>
        /// Shrinks the row font by 1 point using SizeInPoints, and the new font is built in points.
        /// A result of exactly 2 cancels the change, so from a whole size the smallest reachable is
        /// 3. Reloads and stores the size like Button7_Click.
        /// </summary>
        private void Button8_Click(object sender, System.EventArgs e)
        {
            float intFontSize = 0;
            var ss = "smaller";
            switch (ss)
            {
                case "bigger":
                    intFontSize = GanttChart1.rowTextFont.Size;
                    intFontSize = intFontSize + 2;
                    GanttChart1.rowTextFont = new Font(GanttChart1.rowTextFont.Name, intFontSize, GanttChart1.rowTextFont.Style, GanttChart1.rowTextFont.Unit);
                    break;
                case "smaller":
                    intFontSize = GanttChart1.rowTextFont.SizeInPoints;
                    intFontSize = intFontSize - 1;
                    if (intFontSize == 2) { return; }
                    GanttChart1.rowTextFont = new Font(GanttChart1.rowTextFont.Name, intFontSize, GanttChart1.rowTextFont.Style);
                    break;
            }
            getdata();
            INIWrapper.WriteINIValue(inifile, "TextSize", "Value", Conversions.ToString(intFontSize));
        }


        /// <summary>
        /// Looks up a category's colour on the shared service and returns it boxed, or Color.Empty
        /// when nothing matches.
        /// </summary>
        public object getcolor(string CatToGet)
        {
            var result = CatColor(this.service, false, "", 0, true, CatToGet, false);

            if (!result.IsEmpty)
            {
                return result;
            }
            else
            {
                return Color.Empty;
            }
        }
        /// <summary>
        /// Reads the CategoryList user configuration on the account's Calendar folder and parses it
        /// as a master category list. When getVal is set, which takes precedence over setVal, it
        /// returns the colour of the first category named catname through ConvertToColor. When only
        /// setVal is set, it recolours every category of that name or adds a new one with a fresh
        /// GUID, then writes the XML back. Set mode and every failure return Color.Empty.
        /// </summary>
        public Color CatColor(ExchangeService service, bool setVal = false, string NewCatName = "", int NewCatColor = 0, bool getVal = false, string catname = "", bool ChangeColor = false)
        {
            try
            {

                // This first bind only probes for the configuration; if it fails, the method
                // returns before any parsing.
                Microsoft.Exchange.WebServices.Data.UserConfiguration catConfig = UserConfiguration.Bind(service, "CategoryList", Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Calendar, UserConfigurationProperties.All);

                catConfig = null;
            }
            catch (Exception ex)
            {
                return Color.Empty;
            }

            // continue
            try
            {
                Microsoft.Exchange.WebServices.Data.UserConfiguration catConfig = UserConfiguration.Bind(service, "CategoryList", Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Calendar, UserConfigurationProperties.All);
                MemoryStream stream = new MemoryStream(catConfig.XmlData);
                stream.Position = 0;
                StreamReader reader = new StreamReader(stream);
                MasterCategoryList catList = MasterCategoryList.Load(reader);


                if (getVal)
                {
                    foreach (Category cat in catList.Categories)
                    {
                        if (cat.Name == catname)
                        {
                            // The enum value is cast to byte and written in decimal, so 8 becomes
                            // "8", which ConvertToColor maps to Blue.
                            return ConvertToColor(Conversions.ToString((byte)cat.Color));
                        }
                    }
                    return Color.Empty;
                }
                else if (setVal)
                {
                    if (ChangeColor)
                    {
                        foreach (Category cat in catList.Categories)
                        {
                            if (cat.Name == catname)
                            {
                                cat.Color = (CategoryColor)((byte)NewCatColor);
                                // Create a memory stream to hold the XML data and create a stream writer to
                                // write the data to the memory stream.
                                MemoryStream stream2 = new MemoryStream();
                                StreamWriter writer = new StreamWriter(stream2);
                                catList.Save(writer);
                                //
                                catConfig.XmlData = stream2.ToArray();
                                catConfig.Update();
                            }
                        }
                    }
                    else
                    {
                        //ADD a category by first creating a category object 
                        Category acat = new Category();
                        // The colour number is cast through byte into the enum.
                        acat.Color = (CategoryColor)((byte)NewCatColor);
                        acat.Name = NewCatName;
                        acat.Id = Guid.NewGuid();
                        // then ad the new category
                        catList.Categories.Add(acat);
                        // write and overwrite
                        // Create a memory stream to hold the XML data and create a stream writer to
                        // write the data to the memory stream.                        
                        MemoryStream stream2 = new MemoryStream();
                        StreamWriter writer = new StreamWriter(stream2);
                        catList.Save(writer);

                        //Set the XmlData property with the contents of the memory stream.
                        catConfig.XmlData = stream2.ToArray();
                        catConfig.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                return Color.Empty;
            }
            return Color.Empty;
        }

        /// <summary>
        /// Maps the decimal text of a category colour number to a display colour, "1" to "25" as
        /// listed, with both "10" and "25" giving Maroon. Matching is exact and binary, so "0",
        /// "08" or " 8" all fall through to White, unlike the Color.Empty that CatColor returns
        /// when no category matches.
        /// </summary>
        public Color ConvertToColor(string strColor)
        {
            string str = strColor;
            if (Strings.StrComp(str, "1", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Red;
            }
            else if (Strings.StrComp(str, "2", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Orange;
            }
            else if (Strings.StrComp(str, "3", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.PeachPuff;
            }
            else if (Strings.StrComp(str, "4", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Yellow;
            }
            else if (Strings.StrComp(str, "5", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Green;
            }
            else if (Strings.StrComp(str, "6", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Teal;
            }
            else if (Strings.StrComp(str, "7", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Olive;
            }
            else if (Strings.StrComp(str, "8", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Blue;
            }
            else if (Strings.StrComp(str, "9", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Purple;
            }
            else if (Strings.StrComp(str, "10", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Maroon;
            }
            else if (Strings.StrComp(str, "11", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.SteelBlue;
            }
            else if (Strings.StrComp(str, "12", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.SlateGray;
            }
            else if (Strings.StrComp(str, "13", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Gray;
            }
            else if (Strings.StrComp(str, "14", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.DarkGray;
            }
            else if (Strings.StrComp(str, "15", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Black;
            }
            else if (Strings.StrComp(str, "16", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.DarkRed;
            }
            else if (Strings.StrComp(str, "17", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.DarkOrange;
            }
            else if (Strings.StrComp(str, "18", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.PaleGoldenrod;
            }
            else if (Strings.StrComp(str, "19", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Gold;
            }
            else if (Strings.StrComp(str, "20", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.DarkGreen;
            }
            else if (Strings.StrComp(str, "21", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.DarkSlateGray;
            }
            else if (Strings.StrComp(str, "22", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.DarkOliveGreen;
            }
            else if (Strings.StrComp(str, "23", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.DarkBlue;
            }
            else if (Strings.StrComp(str, "24", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Indigo;
            }
            else if (Strings.StrComp(str, "25", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                return Color.Maroon;
            }
            return Color.White;
        }
    }
}
