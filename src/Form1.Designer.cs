using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;using System.Runtime.InteropServices;
using Microsoft.Exchange.WebServices.Data;using System.Collections;using System.Drawing;

namespace ScheduleViewer {
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class Form1 : System.Windows.Forms.Form {
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.Button2 = new System.Windows.Forms.Button();
			this.TextBox3 = new System.Windows.Forms.TextBox();
			this.TextBox2 = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Feedback = new System.Windows.Forms.TextBox();
			this.CheckBox1 = new System.Windows.Forms.CheckBox();
			this.Label9 = new System.Windows.Forms.Label();
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.Button1 = new System.Windows.Forms.Button();
			this.ListBox1 = new System.Windows.Forms.ListBox();
			this.MonthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.NumericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.NumericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label8 = new System.Windows.Forms.Label();
			this.RichTextBox1 = new System.Windows.Forms.RichTextBox();
			this.RichTextBox2 = new System.Windows.Forms.RichTextBox();
			this.RichTextBox3 = new System.Windows.Forms.RichTextBox();
			this.RichTextBox4 = new System.Windows.Forms.RichTextBox();
			this.NumericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.Label10 = new System.Windows.Forms.Label();
			this.Button3 = new System.Windows.Forms.Button();
			this.Button4 = new System.Windows.Forms.Button();
			this.CheckBox2 = new System.Windows.Forms.CheckBox();
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.CheckBox3 = new System.Windows.Forms.CheckBox();
			this.NumericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.Label11 = new System.Windows.Forms.Label();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.Button8 = new System.Windows.Forms.Button();
			this.Button7 = new System.Windows.Forms.Button();
			this.Button6 = new System.Windows.Forms.Button();
			this.CheckBox5 = new System.Windows.Forms.CheckBox();
			this.CheckBox4 = new System.Windows.Forms.CheckBox();
			this.Button5 = new System.Windows.Forms.Button();
			this.CheckBox6 = new System.Windows.Forms.CheckBox();
			this.CheckBox7 = new System.Windows.Forms.CheckBox();
			this.GanttChart1 = new GanttChart();
			((System.ComponentModel.ISupportInitialize)this.NumericUpDown1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.NumericUpDown2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.NumericUpDown3).BeginInit();
			this.ContextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.NumericUpDown4).BeginInit();
			this.Panel1.SuspendLayout();
			this.SuspendLayout();
			//
			//Button2
			//
			this.Button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button2.Location = new System.Drawing.Point(268, 51);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(95, 17);
			this.Button2.TabIndex = 18;
			this.Button2.Text = "Test credentials";
			this.Button2.UseVisualStyleBackColor = true;
			//
			//TextBox3
			//
			this.TextBox3.Location = new System.Drawing.Point(155, 26);
			this.TextBox3.Name = "TextBox3";
			this.TextBox3.Size = new System.Drawing.Size(208, 20);
			this.TextBox3.TabIndex = 21;
			//
			//TextBox2
			//
			this.TextBox2.Location = new System.Drawing.Point(155, 5);
			this.TextBox2.Name = "TextBox2";
			this.TextBox2.Size = new System.Drawing.Size(208, 20);
			this.TextBox2.TabIndex = 19;
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(12, 30);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(53, 13);
			this.Label2.TabIndex = 20;
			this.Label2.Text = "Password";
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(12, 9);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(96, 13);
			this.Label1.TabIndex = 22;
			this.Label1.Text = "Your email address";
			//
			//Feedback
			//
			this.Feedback.BackColor = System.Drawing.SystemColors.Info;
			this.Feedback.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.Feedback.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Feedback.HideSelection = false;
			this.Feedback.Location = new System.Drawing.Point(23, 572);
			this.Feedback.Name = "Feedback";
			this.Feedback.Size = new System.Drawing.Size(373, 22);
			this.Feedback.TabIndex = 32;
			this.Feedback.Visible = false;
			//
			//CheckBox1
			//
			this.CheckBox1.AutoSize = true;
			this.CheckBox1.Location = new System.Drawing.Point(15, 52);
			this.CheckBox1.Name = "CheckBox1";
			this.CheckBox1.Size = new System.Drawing.Size(213, 17);
			this.CheckBox1.TabIndex = 37;
			this.CheckBox1.Text = "Tick if server version is lower than 2010";
			this.CheckBox1.UseVisualStyleBackColor = true;
			//
			//Label9
			//
			this.Label9.Location = new System.Drawing.Point(6, 82);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(139, 173);
			this.Label9.TabIndex = 41;
			this.Label9.Text = resources.GetString("Label9.Text");
			//
			//TextBox1
			//
			this.TextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.TextBox1.Location = new System.Drawing.Point(151, 259);
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new System.Drawing.Size(212, 21);
			this.TextBox1.TabIndex = 38;
			//
			//Button1
			//
			this.Button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Button1.Location = new System.Drawing.Point(31, 259);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(114, 21);
			this.Button1.TabIndex = 40;
			this.Button1.Text = "Add GroupCalendar";
			this.Button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Button1.UseVisualStyleBackColor = true;
			//
			//ListBox1
			//
			this.ListBox1.FormattingEnabled = true;
			this.ListBox1.HorizontalScrollbar = true;
			this.ListBox1.Location = new System.Drawing.Point(151, 82);
			this.ListBox1.Name = "ListBox1";
			this.ListBox1.Size = new System.Drawing.Size(212, 173);
			this.ListBox1.TabIndex = 42;
			//
			//MonthCalendar1
			//
			this.MonthCalendar1.Location = new System.Drawing.Point(9, 378);
			this.MonthCalendar1.MaxDate = new System.DateTime(2030, 12, 31, 0, 0, 0, 0);
			this.MonthCalendar1.MaxSelectionCount = 365;
			this.MonthCalendar1.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
			this.MonthCalendar1.Name = "MonthCalendar1";
			this.MonthCalendar1.ScrollChange = 1;
			this.MonthCalendar1.ShowWeekNumbers = true;
			this.MonthCalendar1.TabIndex = 46;
			//
			//Label3
			//
			this.Label3.Location = new System.Drawing.Point(164, 289);
			this.Label3.Name = "Label3";
			this.Label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Label3.Size = new System.Drawing.Size(147, 18);
			this.Label3.TabIndex = 47;
			this.Label3.Text = "Dayview hours from ";
			//
			//Label4
			//
			this.Label4.Location = new System.Drawing.Point(164, 309);
			this.Label4.Name = "Label4";
			this.Label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Label4.Size = new System.Drawing.Size(147, 18);
			this.Label4.TabIndex = 47;
			this.Label4.Text = "to";
			//
			//NumericUpDown1
			//
			this.NumericUpDown1.Location = new System.Drawing.Point(317, 288);
			this.NumericUpDown1.Name = "NumericUpDown1";
			this.NumericUpDown1.Size = new System.Drawing.Size(46, 20);
			this.NumericUpDown1.TabIndex = 48;
			//
			//NumericUpDown2
			//
			this.NumericUpDown2.Location = new System.Drawing.Point(317, 308);
			this.NumericUpDown2.Name = "NumericUpDown2";
			this.NumericUpDown2.Size = new System.Drawing.Size(46, 20);
			this.NumericUpDown2.TabIndex = 48;
			//
			//Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(242, 579);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(172, 13);
			this.Label5.TabIndex = 50;
			this.Label5.Text = "Normal item or accepted invititation";
			//
			//Label6
			//
			this.Label6.AutoSize = true;
			this.Label6.Location = new System.Drawing.Point(66, 579);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(134, 13);
			this.Label6.TabIndex = 50;
			this.Label6.Text = "Declined meeting invitation";
			//
			//Label7
			//
			this.Label7.AutoSize = true;
			this.Label7.Location = new System.Drawing.Point(659, 579);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(156, 13);
			this.Label7.TabIndex = 50;
			this.Label7.Text = "Unknown response to invitation";
			//
			//Label8
			//
			this.Label8.AutoSize = true;
			this.Label8.Location = new System.Drawing.Point(462, 579);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(152, 13);
			this.Label8.TabIndex = 50;
			this.Label8.Text = "Tentatively accepted invitation";
			//
			//RichTextBox1
			//
			this.RichTextBox1.Location = new System.Drawing.Point(200, 576);
			this.RichTextBox1.Name = "RichTextBox1";
			this.RichTextBox1.Size = new System.Drawing.Size(36, 18);
			this.RichTextBox1.TabIndex = 51;
			this.RichTextBox1.Text = "";
			//
			//RichTextBox2
			//
			this.RichTextBox2.Location = new System.Drawing.Point(24, 576);
			this.RichTextBox2.Name = "RichTextBox2";
			this.RichTextBox2.Size = new System.Drawing.Size(36, 18);
			this.RichTextBox2.TabIndex = 51;
			this.RichTextBox2.Text = "";
			//
			//RichTextBox3
			//
			this.RichTextBox3.Location = new System.Drawing.Point(617, 576);
			this.RichTextBox3.Name = "RichTextBox3";
			this.RichTextBox3.Size = new System.Drawing.Size(36, 18);
			this.RichTextBox3.TabIndex = 51;
			this.RichTextBox3.Text = "";
			//
			//RichTextBox4
			//
			this.RichTextBox4.Location = new System.Drawing.Point(420, 576);
			this.RichTextBox4.Name = "RichTextBox4";
			this.RichTextBox4.Size = new System.Drawing.Size(36, 18);
			this.RichTextBox4.TabIndex = 51;
			this.RichTextBox4.Text = "";
			//
			//NumericUpDown3
			//
			this.NumericUpDown3.Location = new System.Drawing.Point(317, 328);
			this.NumericUpDown3.Name = "NumericUpDown3";
			this.NumericUpDown3.Size = new System.Drawing.Size(46, 20);
			this.NumericUpDown3.TabIndex = 48;
			//
			//Label10
			//
			this.Label10.Location = new System.Drawing.Point(164, 329);
			this.Label10.Name = "Label10";
			this.Label10.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Label10.Size = new System.Drawing.Size(147, 18);
			this.Label10.TabIndex = 47;
			this.Label10.Text = "Bar Height";
			//
			//Button3
			//
			this.Button3.Location = new System.Drawing.Point(293, 519);
			this.Button3.Name = "Button3";
			this.Button3.Size = new System.Drawing.Size(70, 35);
			this.Button3.TabIndex = 52;
			this.Button3.Text = "Hide/Show Users";
			this.Button3.UseVisualStyleBackColor = true;
			//
			//Button4
			//
			this.Button4.Location = new System.Drawing.Point(293, 478);
			this.Button4.Name = "Button4";
			this.Button4.Size = new System.Drawing.Size(70, 35);
			this.Button4.TabIndex = 52;
			this.Button4.Text = "Bundle Users";
			this.Button4.UseVisualStyleBackColor = true;
			//
			//CheckBox2
			//
			this.CheckBox2.AutoSize = true;
			this.CheckBox2.Location = new System.Drawing.Point(8, 325);
			this.CheckBox2.Name = "CheckBox2";
			this.CheckBox2.Size = new System.Drawing.Size(160, 17);
			this.CheckBox2.TabIndex = 53;
			this.CheckBox2.Text = "Auto refresh every 2 minutes";
			this.CheckBox2.UseVisualStyleBackColor = true;
			//
			//Timer1
			//
			this.Timer1.Interval = 120000;
			//
			//ContextMenuStrip1
			//
			this.ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItem1 });
			this.ContextMenuStrip1.Name = "ContextMenuStrip1";
			this.ContextMenuStrip1.Size = new System.Drawing.Size(190, 26);
			//
			//ToolStripMenuItem1
			//
			this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
			this.ToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem1.Text = "Hide user from schedule";
			//
			//CheckBox3
			//
			this.CheckBox3.AutoSize = true;
			this.CheckBox3.Location = new System.Drawing.Point(8, 347);
			this.CheckBox3.Name = "CheckBox3";
			this.CheckBox3.Size = new System.Drawing.Size(102, 17);
			this.CheckBox3.TabIndex = 54;
			this.CheckBox3.Text = "Show upcoming";
			this.CheckBox3.UseVisualStyleBackColor = true;
			//
			//NumericUpDown4
			//
			this.NumericUpDown4.Location = new System.Drawing.Point(112, 346);
			this.NumericUpDown4.Name = "NumericUpDown4";
			this.NumericUpDown4.Size = new System.Drawing.Size(32, 20);
			this.NumericUpDown4.TabIndex = 55;
			//
			//Label11
			//
			this.Label11.AutoSize = true;
			this.Label11.Location = new System.Drawing.Point(150, 348);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(33, 13);
			this.Label11.TabIndex = 56;
			this.Label11.Text = "hours";
			//
			//Panel1
			//
			this.Panel1.Controls.Add(this.Button8);
			this.Panel1.Controls.Add(this.Button7);
			this.Panel1.Controls.Add(this.Button6);
			this.Panel1.Controls.Add(this.CheckBox5);
			this.Panel1.Controls.Add(this.CheckBox4);
			this.Panel1.Controls.Add(this.Button2);
			this.Panel1.Controls.Add(this.Label1);
			this.Panel1.Controls.Add(this.Label2);
			this.Panel1.Controls.Add(this.TextBox2);
			this.Panel1.Controls.Add(this.Label11);
			this.Panel1.Controls.Add(this.TextBox3);
			this.Panel1.Controls.Add(this.Button4);
			this.Panel1.Controls.Add(this.NumericUpDown4);
			this.Panel1.Controls.Add(this.CheckBox1);
			this.Panel1.Controls.Add(this.CheckBox3);
			this.Panel1.Controls.Add(this.Button1);
			this.Panel1.Controls.Add(this.CheckBox2);
			this.Panel1.Controls.Add(this.TextBox1);
			this.Panel1.Controls.Add(this.Button3);
			this.Panel1.Controls.Add(this.Label9);
			this.Panel1.Controls.Add(this.ListBox1);
			this.Panel1.Controls.Add(this.MonthCalendar1);
			this.Panel1.Controls.Add(this.Label3);
			this.Panel1.Controls.Add(this.Label10);
			this.Panel1.Controls.Add(this.Label4);
			this.Panel1.Controls.Add(this.NumericUpDown1);
			this.Panel1.Controls.Add(this.NumericUpDown3);
			this.Panel1.Controls.Add(this.NumericUpDown2);
			this.Panel1.Location = new System.Drawing.Point(21, 5);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(373, 565);
			this.Panel1.TabIndex = 57;
			//
			//Button8
			//
			this.Button8.Location = new System.Drawing.Point(292, 378);
			this.Button8.Name = "Button8";
			this.Button8.Size = new System.Drawing.Size(70, 20);
			this.Button8.TabIndex = 60;
			this.Button8.Text = "Text Size -";
			this.Button8.UseVisualStyleBackColor = true;
			//
			//Button7
			//
			this.Button7.Location = new System.Drawing.Point(292, 354);
			this.Button7.Name = "Button7";
			this.Button7.Size = new System.Drawing.Size(70, 20);
			this.Button7.TabIndex = 60;
			this.Button7.Text = "Text Size +";
			this.Button7.UseVisualStyleBackColor = true;
			//
			//Button6
			//
			this.Button6.Location = new System.Drawing.Point(292, 439);
			this.Button6.Name = "Button6";
			this.Button6.Size = new System.Drawing.Size(71, 33);
			this.Button6.TabIndex = 59;
			this.Button6.Text = "Snap shot";
			this.Button6.UseVisualStyleBackColor = true;
			//
			//CheckBox5
			//
			this.CheckBox5.AutoSize = true;
			this.CheckBox5.Location = new System.Drawing.Point(8, 291);
			this.CheckBox5.Name = "CheckBox5";
			this.CheckBox5.Size = new System.Drawing.Size(127, 17);
			this.CheckBox5.TabIndex = 58;
			this.CheckBox5.Text = "Show location in bars";
			this.CheckBox5.UseVisualStyleBackColor = true;
			//
			//CheckBox4
			//
			this.CheckBox4.AutoSize = true;
			this.CheckBox4.Location = new System.Drawing.Point(8, 308);
			this.CheckBox4.Name = "CheckBox4";
			this.CheckBox4.Size = new System.Drawing.Size(124, 17);
			this.CheckBox4.TabIndex = 57;
			this.CheckBox4.Text = "Show subject in bars";
			this.CheckBox4.UseVisualStyleBackColor = true;
			//
			//Button5
			//
			this.Button5.Location = new System.Drawing.Point(1, 264);
			this.Button5.Name = "Button5";
			this.Button5.Size = new System.Drawing.Size(16, 78);
			this.Button5.TabIndex = 58;
			this.Button5.Text = "<>";
			this.Button5.UseVisualStyleBackColor = true;
			//
			//CheckBox6
			//
			this.CheckBox6.AutoSize = true;
			this.CheckBox6.Location = new System.Drawing.Point(838, 576);
			this.CheckBox6.Name = "CheckBox6";
			this.CheckBox6.Size = new System.Drawing.Size(120, 17);
			this.CheckBox6.TabIndex = 59;
			this.CheckBox6.Text = "Use category colors";
			this.CheckBox6.UseVisualStyleBackColor = true;
			//
			//CheckBox7
			//
			this.CheckBox7.AutoSize = true;
			this.CheckBox7.Location = new System.Drawing.Point(24, 595);
			this.CheckBox7.Name = "CheckBox7";
			this.CheckBox7.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CheckBox7.Size = new System.Drawing.Size(199, 17);
			this.CheckBox7.TabIndex = 61;
			this.CheckBox7.Text = "Remove declined meeting invitations";
			this.CheckBox7.UseVisualStyleBackColor = true;
			//
			//GanttChart1
			//
			this.GanttChart1.AllowManualEditBar = false;
			this.GanttChart1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.GanttChart1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.GanttChart1.ContextMenuStrip = this.ContextMenuStrip1;
			this.GanttChart1.DateFont = new System.Drawing.Font("Verdana", 8F);
			this.GanttChart1.FromDate = new System.DateTime(0L);
			this.GanttChart1.Location = new System.Drawing.Point(402, 5);
			this.GanttChart1.Name = "GanttChart1";
			this.GanttChart1.RowFont = new System.Drawing.Font("Verdana", 8F);
			this.GanttChart1.Size = new System.Drawing.Size(778, 565);
			this.GanttChart1.TabIndex = 0;
			this.GanttChart1.Text = "FreeBusy";
			this.GanttChart1.TimeFont = new System.Drawing.Font("Verdana", 8F);
			this.GanttChart1.ToDate = new System.DateTime(0L);
			this.GanttChart1.ToolTipText = (System.Collections.Generic.List<string>)resources.GetObject("GanttChart1.ToolTipText");
			this.GanttChart1.ToolTipTextTitle = "";
			//
			//Form1
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1182, 615);
			this.Controls.Add(this.Feedback);
			this.Controls.Add(this.CheckBox7);
			this.Controls.Add(this.Button5);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.GanttChart1);
			this.Controls.Add(this.Label8);
			this.Controls.Add(this.RichTextBox1);
			this.Controls.Add(this.RichTextBox4);
			this.Controls.Add(this.Label7);
			this.Controls.Add(this.RichTextBox3);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.RichTextBox2);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.CheckBox6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "Form1";
			this.Text = "ALRAFEN Free/Busy viewer";
			((System.ComponentModel.ISupportInitialize)this.NumericUpDown1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.NumericUpDown2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.NumericUpDown3).EndInit();
			this.ContextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.NumericUpDown4).EndInit();
			this.Panel1.ResumeLayout(false);
			this.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal virtual System.Windows.Forms.Button Button2 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Button2; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Button2_Click);
				if (_Button2 != null) {
					_Button2.Click -= handler;
				}
				_Button2 = value;
				if (_Button2 != null) {
					_Button2.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Button _Button2;
		internal virtual System.Windows.Forms.TextBox TextBox3 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _TextBox3; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(TextBox3_Leave);
				if (_TextBox3 != null) {
					_TextBox3.Leave -= handler;
				}
				_TextBox3 = value;
				if (_TextBox3 != null) {
					_TextBox3.Leave += handler;
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox3;
		internal virtual System.Windows.Forms.TextBox TextBox2 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _TextBox2; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(TextBox2_Leave);
				if (_TextBox2 != null) {
					_TextBox2.Leave -= handler;
				}
				_TextBox2 = value;
				if (_TextBox2 != null) {
					_TextBox2.Leave += handler;
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox2;
		internal virtual System.Windows.Forms.Label Label2 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label2; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label2 = value;
			}
		}
		private System.Windows.Forms.Label _Label2;
		internal virtual System.Windows.Forms.Label Label1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label1 = value;
			}
		}
		private System.Windows.Forms.Label _Label1;
		internal virtual System.Windows.Forms.TextBox Feedback {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Feedback; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Feedback = value;
			}
		}
		private System.Windows.Forms.TextBox _Feedback;
		internal virtual System.Windows.Forms.CheckBox CheckBox1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _CheckBox1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(CheckBox1_CheckedChanged);
				if (_CheckBox1 != null) {
					_CheckBox1.CheckedChanged -= handler;
				}
				_CheckBox1 = value;
				if (_CheckBox1 != null) {
					_CheckBox1.CheckedChanged += handler;
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox1;
		internal virtual System.Windows.Forms.Label Label9 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label9; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label9 = value;
			}
		}
		private System.Windows.Forms.Label _Label9;
		internal virtual System.Windows.Forms.TextBox TextBox1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _TextBox1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_TextBox1 = value;
			}
		}
		private System.Windows.Forms.TextBox _TextBox1;
		internal virtual System.Windows.Forms.Button Button1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Button1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Button1_Click);
				if (_Button1 != null) {
					_Button1.Click -= handler;
				}
				_Button1 = value;
				if (_Button1 != null) {
					_Button1.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Button _Button1;
		internal virtual System.Windows.Forms.ListBox ListBox1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _ListBox1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				MouseEventHandler handler = new MouseEventHandler(ListBox1_MouseClick);
				if (_ListBox1 != null) {
					_ListBox1.MouseClick -= handler;
				}
				_ListBox1 = value;
				if (_ListBox1 != null) {
					_ListBox1.MouseClick += handler;
				}
			}
		}
		private System.Windows.Forms.ListBox _ListBox1;
		internal virtual GanttChart GanttChart1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _GanttChart1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				MouseEventHandler handler = new MouseEventHandler(GanttChart1_MouseMove);
				if (_GanttChart1 != null) {
					_GanttChart1.MouseMove -= handler;
				}
				_GanttChart1 = value;
				if (_GanttChart1 != null) {
					_GanttChart1.MouseMove += handler;
				}
			}
		}
		private GanttChart _GanttChart1;
		internal virtual System.Windows.Forms.MonthCalendar MonthCalendar1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _MonthCalendar1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				DateRangeEventHandler handler = new DateRangeEventHandler(MonthCalendar1_DateChanged);
				if (_MonthCalendar1 != null) {
					_MonthCalendar1.DateChanged -= handler;
				}
				_MonthCalendar1 = value;
				if (_MonthCalendar1 != null) {
					_MonthCalendar1.DateChanged += handler;
				}
			}
		}
		private System.Windows.Forms.MonthCalendar _MonthCalendar1;
		internal virtual System.Windows.Forms.Label Label3 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label3; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label3 = value;
			}
		}
		private System.Windows.Forms.Label _Label3;
		internal virtual System.Windows.Forms.Label Label4 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label4; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label4 = value;
			}
		}
		private System.Windows.Forms.Label _Label4;
		internal virtual System.Windows.Forms.NumericUpDown NumericUpDown1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _NumericUpDown1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(NumericUpDown1_ValueChanged);
				if (_NumericUpDown1 != null) {
					_NumericUpDown1.ValueChanged -= handler;
				}
				_NumericUpDown1 = value;
				if (_NumericUpDown1 != null) {
					_NumericUpDown1.ValueChanged += handler;
				}
			}
		}
		private System.Windows.Forms.NumericUpDown _NumericUpDown1;
		internal virtual System.Windows.Forms.NumericUpDown NumericUpDown2 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _NumericUpDown2; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(NumericUpDown2_ValueChanged);
				if (_NumericUpDown2 != null) {
					_NumericUpDown2.ValueChanged -= handler;
				}
				_NumericUpDown2 = value;
				if (_NumericUpDown2 != null) {
					_NumericUpDown2.ValueChanged += handler;
				}
			}
		}
		private System.Windows.Forms.NumericUpDown _NumericUpDown2;
		internal virtual System.Windows.Forms.Label Label5 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label5; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label5 = value;
			}
		}
		private System.Windows.Forms.Label _Label5;
		internal virtual System.Windows.Forms.Label Label6 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label6; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label6 = value;
			}
		}
		private System.Windows.Forms.Label _Label6;
		internal virtual System.Windows.Forms.Label Label7 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label7; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label7 = value;
			}
		}
		private System.Windows.Forms.Label _Label7;
		internal virtual System.Windows.Forms.Label Label8 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label8; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label8 = value;
			}
		}
		private System.Windows.Forms.Label _Label8;
		internal virtual System.Windows.Forms.RichTextBox RichTextBox1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _RichTextBox1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_RichTextBox1 = value;
			}
		}
		private System.Windows.Forms.RichTextBox _RichTextBox1;
		internal virtual System.Windows.Forms.RichTextBox RichTextBox2 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _RichTextBox2; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_RichTextBox2 = value;
			}
		}
		private System.Windows.Forms.RichTextBox _RichTextBox2;
		internal virtual System.Windows.Forms.RichTextBox RichTextBox3 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _RichTextBox3; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_RichTextBox3 = value;
			}
		}
		private System.Windows.Forms.RichTextBox _RichTextBox3;
		internal virtual System.Windows.Forms.RichTextBox RichTextBox4 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _RichTextBox4; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_RichTextBox4 = value;
			}
		}
		private System.Windows.Forms.RichTextBox _RichTextBox4;
		internal virtual System.Windows.Forms.NumericUpDown NumericUpDown3 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _NumericUpDown3; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(NumericUpDown3_ValueChanged);
				if (_NumericUpDown3 != null) {
					_NumericUpDown3.ValueChanged -= handler;
				}
				_NumericUpDown3 = value;
				if (_NumericUpDown3 != null) {
					_NumericUpDown3.ValueChanged += handler;
				}
			}
		}
		private System.Windows.Forms.NumericUpDown _NumericUpDown3;
		internal virtual System.Windows.Forms.Label Label10 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label10; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label10 = value;
			}
		}
		private System.Windows.Forms.Label _Label10;
		internal virtual System.Windows.Forms.Button Button3 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Button3; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Button3_Click);
				if (_Button3 != null) {
					_Button3.Click -= handler;
				}
				_Button3 = value;
				if (_Button3 != null) {
					_Button3.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Button _Button3;
		internal virtual System.Windows.Forms.Button Button4 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Button4; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Button4_Click);
				if (_Button4 != null) {
					_Button4.Click -= handler;
				}
				_Button4 = value;
				if (_Button4 != null) {
					_Button4.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Button _Button4;
		internal virtual System.Windows.Forms.CheckBox CheckBox2 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _CheckBox2; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(CheckBox2_CheckedChanged);
				if (_CheckBox2 != null) {
					_CheckBox2.CheckedChanged -= handler;
				}
				_CheckBox2 = value;
				if (_CheckBox2 != null) {
					_CheckBox2.CheckedChanged += handler;
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox2;
		internal virtual System.Windows.Forms.Timer Timer1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Timer1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Timer1_Tick);
				if (_Timer1 != null) {
					_Timer1.Tick -= handler;
				}
				_Timer1 = value;
				if (_Timer1 != null) {
					_Timer1.Tick += handler;
				}
			}
		}
		private System.Windows.Forms.Timer _Timer1;
		internal virtual System.Windows.Forms.ContextMenuStrip ContextMenuStrip1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _ContextMenuStrip1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				System.ComponentModel.CancelEventHandler handler = new System.ComponentModel.CancelEventHandler(ContextMenuStrip1_Opening);
				if (_ContextMenuStrip1 != null) {
					_ContextMenuStrip1.Opening -= handler;
				}
				_ContextMenuStrip1 = value;
				if (_ContextMenuStrip1 != null) {
					_ContextMenuStrip1.Opening += handler;
				}
			}
		}
		private System.Windows.Forms.ContextMenuStrip _ContextMenuStrip1;
		internal virtual System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _ToolStripMenuItem1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(ToolStripMenuItem1_Click);
				if (_ToolStripMenuItem1 != null) {
					_ToolStripMenuItem1.Click -= handler;
				}
				_ToolStripMenuItem1 = value;
				if (_ToolStripMenuItem1 != null) {
					_ToolStripMenuItem1.Click += handler;
				}
			}
		}
		private System.Windows.Forms.ToolStripMenuItem _ToolStripMenuItem1;
		internal virtual System.Windows.Forms.CheckBox CheckBox3 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _CheckBox3; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(CheckBox3_CheckedChanged);
				if (_CheckBox3 != null) {
					_CheckBox3.CheckedChanged -= handler;
				}
				_CheckBox3 = value;
				if (_CheckBox3 != null) {
					_CheckBox3.CheckedChanged += handler;
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox3;
		internal virtual System.Windows.Forms.NumericUpDown NumericUpDown4 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _NumericUpDown4; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(NumericUpDown4_ValueChanged);
				if (_NumericUpDown4 != null) {
					_NumericUpDown4.ValueChanged -= handler;
				}
				_NumericUpDown4 = value;
				if (_NumericUpDown4 != null) {
					_NumericUpDown4.ValueChanged += handler;
				}
			}
		}
		private System.Windows.Forms.NumericUpDown _NumericUpDown4;
		internal virtual System.Windows.Forms.Label Label11 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Label11; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label11 = value;
			}
		}
		private System.Windows.Forms.Label _Label11;
		internal virtual System.Windows.Forms.Panel Panel1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Panel1; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Panel1 = value;
			}
		}
		private System.Windows.Forms.Panel _Panel1;
		internal virtual System.Windows.Forms.Button Button5 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Button5; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Button5_Click);
				if (_Button5 != null) {
					_Button5.Click -= handler;
				}
				_Button5 = value;
				if (_Button5 != null) {
					_Button5.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Button _Button5;
		internal virtual System.Windows.Forms.CheckBox CheckBox4 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _CheckBox4; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(CheckBox4_CheckedChanged);
				if (_CheckBox4 != null) {
					_CheckBox4.CheckedChanged -= handler;
				}
				_CheckBox4 = value;
				if (_CheckBox4 != null) {
					_CheckBox4.CheckedChanged += handler;
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox4;
		internal virtual System.Windows.Forms.CheckBox CheckBox5 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _CheckBox5; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(CheckBox5_CheckedChanged);
				if (_CheckBox5 != null) {
					_CheckBox5.CheckedChanged -= handler;
				}
				_CheckBox5 = value;
				if (_CheckBox5 != null) {
					_CheckBox5.CheckedChanged += handler;
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox5;
		internal virtual System.Windows.Forms.Button Button6 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Button6; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Button6_Click);
				if (_Button6 != null) {
					_Button6.Click -= handler;
				}
				_Button6 = value;
				if (_Button6 != null) {
					_Button6.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Button _Button6;
		internal virtual System.Windows.Forms.Button Button7 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Button7; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Button7_Click);
				if (_Button7 != null) {
					_Button7.Click -= handler;
				}
				_Button7 = value;
				if (_Button7 != null) {
					_Button7.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Button _Button7;
		internal virtual System.Windows.Forms.Button Button8 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _Button8; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Button8_Click);
				if (_Button8 != null) {
					_Button8.Click -= handler;
				}
				_Button8 = value;
				if (_Button8 != null) {
					_Button8.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Button _Button8;

		internal virtual System.Windows.Forms.CheckBox CheckBox6 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _CheckBox6; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(CheckBox6_CheckedChanged);
				if (_CheckBox6 != null) {
					_CheckBox6.CheckedChanged -= handler;
				}
				_CheckBox6 = value;
				if (_CheckBox6 != null) {
					_CheckBox6.CheckedChanged += handler;
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox6;
		internal virtual System.Windows.Forms.CheckBox CheckBox7 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _CheckBox7; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(CheckBox7_CheckedChanged);
				if (_CheckBox7 != null) {
					_CheckBox7.CheckedChanged -= handler;
				}
				_CheckBox7 = value;
				if (_CheckBox7 != null) {
					_CheckBox7.CheckedChanged += handler;
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox7;
	}

}
