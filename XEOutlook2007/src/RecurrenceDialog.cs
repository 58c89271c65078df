/*
 * A Windows Forms dialog for editing a recurrence: a start and end date plus a pattern that is
 * none, daily, weekly, monthly or yearly. Each pattern radio button shows its own setup group box
 * and hides the others, and None hides them all. The setup controls are public fields, so code
 * outside the form can read the user's choices directly. setDefaults can be called after
 * construction to preselect options from today's date. The Done button closes the form with
 * DialogResult.OK unless a weekly pattern has no day ticked.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XEOutlook2007
{
    //******************** RecurrenceDialog.cs
    /// <summary>
    /// This class manages the Dialog that allows users to edit the reminder
    /// recurrence.
    /// </summary>
	// ********************************************************************
    public class RecurrenceDialog : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// The start and end pickers are public so the chosen date range can be read after the
        /// dialog closes.
        /// </summary>
        public DateTimePicker dateReminderEnd;
        private System.Windows.Forms.Label label2;
        public DateTimePicker dateReminderStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        public RadioButton radioNoPattern;
        public RadioButton radioYearlyPattern;
        public RadioButton radioMontlyPattern;
        public RadioButton radioWeeklyPattern;
        public RadioButton radioDailyPattern;
        private System.Windows.Forms.GroupBox dailyPatternGroup;
        public RadioButton rdoDailyPatternOption1;
        public RadioButton rdoDailyPatternOption2;
        private System.Windows.Forms.GroupBox weeklyPatternGroup;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.NumericUpDown nsWeeklyPatternWeeks;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.NumericUpDown nsDailyPatternDays;
        public System.Windows.Forms.CheckBox chkWeeklyPatternFriday;
        public System.Windows.Forms.CheckBox chkWeeklyPatternThursday;
        public System.Windows.Forms.CheckBox chkWeeklyPatternWednesday;
        public System.Windows.Forms.CheckBox chkWeeklyPatternTuesday;
        public System.Windows.Forms.CheckBox chkWeeklyPatternMonday;
        public System.Windows.Forms.CheckBox chkWeeklyPatternSunday;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox montlyPatternGroup;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.NumericUpDown nsMontlyPatternMonths;
        public System.Windows.Forms.CheckBox chkWeeklyPatternSaturday;
        private Button btnDone;
        /// <summary>
        /// Holds five ordinal entries ("First" to "Last") followed by "1st" to "31st", which gives
        /// the offset used in setDefaults.
        /// </summary>
        public ComboBox comboMonthlyPatternDay;
        private Label label8;
        private GroupBox yearlyPatternGroup;
        public ComboBox comboYearlySetupDayofYear;
        public ComboBox comboYearlyPatternPattern;
        private Label Every;
        private Label label10;
        public ComboBox comboMonthlyPatternDayofMonth;
        public ComboBox comboYearlyPatternMOnth;
        public ComboBox comboYearlyPatternMonthSelect;
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls; today's defaults are applied separately by setDefaults.
		/// </summary>
		public RecurrenceDialog()
		{
			InitializeComponent();				
		}

        /// <summary>
        /// This sets the initial values for the dialog based on today's
        /// date. Since comboboxes are 0-indexed, each value in the 
        /// combobox is the day of the month + 4 (i.e., July 3rd is comboBox index 7).
        /// </summary>
        public void setDefaults()
        {
            // Ticks only the checkbox for today's weekday and leaves the other six as they are;
            // Update repaints the ticked box straight away.
            switch (DateTime.Today.DayOfWeek)
            {
                case DayOfWeek.Sunday: chkWeeklyPatternSunday.Checked = true;
                    chkWeeklyPatternSunday.Update();
                    break;
                case DayOfWeek.Monday: chkWeeklyPatternMonday.Checked = true;
                    chkWeeklyPatternMonday.Update();
                    break;
                case DayOfWeek.Tuesday: chkWeeklyPatternTuesday.Checked = true;
                    chkWeeklyPatternTuesday.Update();
                    break;
                case DayOfWeek.Wednesday: chkWeeklyPatternWednesday.Checked = true;
                    chkWeeklyPatternWednesday.Update();
                    break;
                case DayOfWeek.Thursday: chkWeeklyPatternThursday.Checked = true;
                    chkWeeklyPatternThursday.Update();
                    break;
                case DayOfWeek.Friday: chkWeeklyPatternFriday.Checked = true;
                    chkWeeklyPatternFriday.Update();
                    break;
                case DayOfWeek.Saturday: chkWeeklyPatternSaturday.Checked = true;
                    chkWeeklyPatternSaturday.Update();
                    break;
            }

            // Days 1 to 31 map to indices 5 to 35, past the five ordinal entries; for example the
            // 15th gives 15 + 4 = 19, the "15th" entry, and the 31st gives 35, the last item.
            comboMonthlyPatternDay.SelectedIndex = DateTime.Today.Day + 4;
            // This combo has the same item list as the monthly one, so the same offset applies.
            comboYearlyPatternPattern.SelectedIndex = DateTime.Today.Day + 4;
            // Month 1 to 12 maps to index 0 to 11 in the month list.
            comboYearlyPatternMonthSelect.SelectedIndex = DateTime.Today.Month - 1;


        }
		

        /// <summary>
        /// CheckedChanged also fires on the button that is being cleared, so the Checked guard lets
        /// only the newly selected pattern change which group is shown.
        /// </summary>
        private void radioDailyPattern_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                hideAllGroups();
                dailyPatternGroup.Visible = true;
            }
        }


        /// <summary>
        /// All four setup groups sit in the same area of the form, so hiding every one before
        /// showing another keeps at most one visible.
        /// </summary>
        private void hideAllGroups()
        {
            dailyPatternGroup.Visible = false;
            weeklyPatternGroup.Visible = false;
            montlyPatternGroup.Visible = false;
            yearlyPatternGroup.Visible = false;
        }

        private void radioWeeklyPattern_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                hideAllGroups();
                weeklyPatternGroup.Visible = true;
            }
        }

        private void radioMontlyPattern_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                hideAllGroups();
                montlyPatternGroup.Visible = true;
            }
        }

        private void radioYearlyPattern_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                hideAllGroups();
                yearlyPatternGroup.Visible = true;
            }
        }

        /// <summary>
        /// Selecting None hides every setup group and shows none in its place.
        /// </summary>
        private void radioNoPattern_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                hideAllGroups();
            }
        }

        /// <summary>
        /// Only the weekly pattern is validated here; every other pattern closes the dialog without
        /// checks.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {

            // A weekly pattern needs at least one day of the week.
            if (radioWeeklyPattern.Checked && (!chkWeeklyPatternFriday.Checked) && (!chkWeeklyPatternMonday.Checked) &&
                (!chkWeeklyPatternSaturday.Checked) && (!chkWeeklyPatternSunday.Checked) &&
                (!chkWeeklyPatternThursday.Checked) && (!chkWeeklyPatternTuesday.Checked) &&
                (!chkWeeklyPatternWednesday.Checked) )
            {
                // The dialog stays open and DialogResult is not set, so the user can tick a day
                // and press Done again.
                MessageBox.Show("You must select a day of the week!");
            }
            else
            {
                // Setting OK lets the code that opened the dialog tell a confirmed result apart;
                // the form has no control box, so Done is its only button.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Option 2 ("Every Weekday") starts checked, which is why the day-count spinner and its
        /// label begin disabled; they are disabled again whenever this option is chosen.
        /// </summary>
        private void rdoDailyPatternOption2_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                nsDailyPatternDays.Enabled = false;
                label3.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the day-count spinner and its "day(s)" label so an interval in days can be
        /// entered when option 1 is chosen.
        /// </summary>
        private void rdoDailyPatternOption1_CheckedChanged(object sender, EventArgs e)
        {
            nsDailyPatternDays.Enabled = true;
            label3.Enabled = true;
        }





        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false when the form is finalized rather than disposed; owned
            // components are disposed only when it is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		// ---------------------------------------------------------------------
		#region Component Designer generated code
		/// <summary>
		/// This method is called from the constructor to load resource files and
		/// to create GUI components. Although one can modify this code manually,
		/// it is almost always better to use the Visual Studio .NET Designer.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dateReminderEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateReminderStart = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioNoPattern = new System.Windows.Forms.RadioButton();
            this.radioYearlyPattern = new System.Windows.Forms.RadioButton();
            this.radioMontlyPattern = new System.Windows.Forms.RadioButton();
            this.radioWeeklyPattern = new System.Windows.Forms.RadioButton();
            this.radioDailyPattern = new System.Windows.Forms.RadioButton();
            this.dailyPatternGroup = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nsDailyPatternDays = new System.Windows.Forms.NumericUpDown();
            this.rdoDailyPatternOption2 = new System.Windows.Forms.RadioButton();
            this.rdoDailyPatternOption1 = new System.Windows.Forms.RadioButton();
            this.weeklyPatternGroup = new System.Windows.Forms.GroupBox();
            this.chkWeeklyPatternSaturday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyPatternFriday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyPatternThursday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyPatternWednesday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyPatternTuesday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyPatternMonday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyPatternSunday = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nsWeeklyPatternWeeks = new System.Windows.Forms.NumericUpDown();
            this.montlyPatternGroup = new System.Windows.Forms.GroupBox();
            this.comboMonthlyPatternDayofMonth = new System.Windows.Forms.ComboBox();
            this.comboMonthlyPatternDay = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.nsMontlyPatternMonths = new System.Windows.Forms.NumericUpDown();
            this.yearlyPatternGroup = new System.Windows.Forms.GroupBox();
            this.comboYearlyPatternMonthSelect = new System.Windows.Forms.ComboBox();
            this.comboYearlySetupDayofYear = new System.Windows.Forms.ComboBox();
            this.comboYearlyPatternPattern = new System.Windows.Forms.ComboBox();
            this.Every = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboYearlyPatternMOnth = new System.Windows.Forms.ComboBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.dailyPatternGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nsDailyPatternDays)).BeginInit();
            this.weeklyPatternGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nsWeeklyPatternWeeks)).BeginInit();
            this.montlyPatternGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nsMontlyPatternMonths)).BeginInit();
            this.yearlyPatternGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dateReminderEnd);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dateReminderStart);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 55);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Appointment Time";
            // 
            // dateReminderEnd
            // 
            this.dateReminderEnd.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dateReminderEnd.Location = new System.Drawing.Point(289, 20);
            this.dateReminderEnd.Name = "dateReminderEnd";
            this.dateReminderEnd.Size = new System.Drawing.Size(179, 20);
            this.dateReminderEnd.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(254, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "End:";
            // 
            // dateReminderStart
            // 
            this.dateReminderStart.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dateReminderStart.Location = new System.Drawing.Point(44, 20);
            this.dateReminderStart.Name = "dateReminderStart";
            this.dateReminderStart.Size = new System.Drawing.Size(179, 20);
            this.dateReminderStart.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioNoPattern);
            this.groupBox2.Controls.Add(this.radioYearlyPattern);
            this.groupBox2.Controls.Add(this.radioMontlyPattern);
            this.groupBox2.Controls.Add(this.radioWeeklyPattern);
            this.groupBox2.Controls.Add(this.radioDailyPattern);
            this.groupBox2.Location = new System.Drawing.Point(12, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(92, 153);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pattern";
            // 
            // radioNoPattern
            // 
            this.radioNoPattern.AutoSize = true;
            this.radioNoPattern.Checked = true;
            this.radioNoPattern.Location = new System.Drawing.Point(6, 112);
            this.radioNoPattern.Name = "radioNoPattern";
            this.radioNoPattern.Size = new System.Drawing.Size(51, 17);
            this.radioNoPattern.TabIndex = 4;
            this.radioNoPattern.TabStop = true;
            this.radioNoPattern.Text = "None";
            this.radioNoPattern.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioNoPattern.UseVisualStyleBackColor = true;
            this.radioNoPattern.CheckedChanged += new System.EventHandler(this.radioNoPattern_CheckedChanged);
            // 
            // radioYearlyPattern
            // 
            this.radioYearlyPattern.AutoSize = true;
            this.radioYearlyPattern.Location = new System.Drawing.Point(6, 89);
            this.radioYearlyPattern.Name = "radioYearlyPattern";
            this.radioYearlyPattern.Size = new System.Drawing.Size(54, 17);
            this.radioYearlyPattern.TabIndex = 3;
            this.radioYearlyPattern.TabStop = true;
            this.radioYearlyPattern.Text = "Yearly";
            this.radioYearlyPattern.UseVisualStyleBackColor = true;
            this.radioYearlyPattern.CheckedChanged += new System.EventHandler(this.radioYearlyPattern_CheckedChanged);
            // 
            // radioMontlyPattern
            // 
            this.radioMontlyPattern.AutoSize = true;
            this.radioMontlyPattern.Location = new System.Drawing.Point(6, 66);
            this.radioMontlyPattern.Name = "radioMontlyPattern";
            this.radioMontlyPattern.Size = new System.Drawing.Size(62, 17);
            this.radioMontlyPattern.TabIndex = 2;
            this.radioMontlyPattern.TabStop = true;
            this.radioMontlyPattern.Text = "Monthly";
            this.radioMontlyPattern.UseVisualStyleBackColor = true;
            this.radioMontlyPattern.CheckedChanged += new System.EventHandler(this.radioMontlyPattern_CheckedChanged);
            // 
            // radioWeeklyPattern
            // 
            this.radioWeeklyPattern.AutoSize = true;
            this.radioWeeklyPattern.Location = new System.Drawing.Point(6, 43);
            this.radioWeeklyPattern.Name = "radioWeeklyPattern";
            this.radioWeeklyPattern.Size = new System.Drawing.Size(61, 17);
            this.radioWeeklyPattern.TabIndex = 1;
            this.radioWeeklyPattern.TabStop = true;
            this.radioWeeklyPattern.Text = "Weekly";
            this.radioWeeklyPattern.UseVisualStyleBackColor = true;
            this.radioWeeklyPattern.CheckedChanged += new System.EventHandler(this.radioWeeklyPattern_CheckedChanged);
            // 
            // radioDailyPattern
            // 
            this.radioDailyPattern.AutoSize = true;
            this.radioDailyPattern.Location = new System.Drawing.Point(7, 20);
            this.radioDailyPattern.Name = "radioDailyPattern";
            this.radioDailyPattern.Size = new System.Drawing.Size(48, 17);
            this.radioDailyPattern.TabIndex = 0;
            this.radioDailyPattern.TabStop = true;
            this.radioDailyPattern.Text = "Daily";
            this.radioDailyPattern.UseVisualStyleBackColor = true;
            this.radioDailyPattern.CheckedChanged += new System.EventHandler(this.radioDailyPattern_CheckedChanged);
            // 
            // dailyPatternGroup
            // 
            this.dailyPatternGroup.Controls.Add(this.label3);
            this.dailyPatternGroup.Controls.Add(this.nsDailyPatternDays);
            this.dailyPatternGroup.Controls.Add(this.rdoDailyPatternOption2);
            this.dailyPatternGroup.Controls.Add(this.rdoDailyPatternOption1);
            this.dailyPatternGroup.Location = new System.Drawing.Point(110, 74);
            this.dailyPatternGroup.Name = "dailyPatternGroup";
            this.dailyPatternGroup.Size = new System.Drawing.Size(369, 152);
            this.dailyPatternGroup.TabIndex = 2;
            this.dailyPatternGroup.TabStop = false;
            this.dailyPatternGroup.Text = "Daily Pattern Setup";
            this.dailyPatternGroup.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(68, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "day(s)";
            // 
            // nsDailyPatternDays
            // 
            this.nsDailyPatternDays.Enabled = false;
            this.nsDailyPatternDays.Location = new System.Drawing.Point(26, 27);
            this.nsDailyPatternDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nsDailyPatternDays.Name = "nsDailyPatternDays";
            this.nsDailyPatternDays.Size = new System.Drawing.Size(36, 20);
            this.nsDailyPatternDays.TabIndex = 2;
            this.nsDailyPatternDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rdoDailyPatternOption2
            // 
            this.rdoDailyPatternOption2.AutoSize = true;
            this.rdoDailyPatternOption2.Checked = true;
            this.rdoDailyPatternOption2.Location = new System.Drawing.Point(6, 49);
            this.rdoDailyPatternOption2.Name = "rdoDailyPatternOption2";
            this.rdoDailyPatternOption2.Size = new System.Drawing.Size(185, 17);
            this.rdoDailyPatternOption2.TabIndex = 1;
            this.rdoDailyPatternOption2.TabStop = true;
            this.rdoDailyPatternOption2.Text = "Every Weekday (Monday - Friday)";
            this.rdoDailyPatternOption2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoDailyPatternOption2.UseVisualStyleBackColor = true;
            this.rdoDailyPatternOption2.CheckedChanged += new System.EventHandler(this.rdoDailyPatternOption2_CheckedChanged);
            // 
            // rdoDailyPatternOption1
            // 
            this.rdoDailyPatternOption1.AutoSize = true;
            this.rdoDailyPatternOption1.Location = new System.Drawing.Point(6, 30);
            this.rdoDailyPatternOption1.Name = "rdoDailyPatternOption1";
            this.rdoDailyPatternOption1.Size = new System.Drawing.Size(14, 13);
            this.rdoDailyPatternOption1.TabIndex = 0;
            this.rdoDailyPatternOption1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoDailyPatternOption1.UseVisualStyleBackColor = true;
            this.rdoDailyPatternOption1.CheckedChanged += new System.EventHandler(this.rdoDailyPatternOption1_CheckedChanged);
            // 
            // weeklyPatternGroup
            // 
            this.weeklyPatternGroup.Controls.Add(this.chkWeeklyPatternSaturday);
            this.weeklyPatternGroup.Controls.Add(this.chkWeeklyPatternFriday);
            this.weeklyPatternGroup.Controls.Add(this.chkWeeklyPatternThursday);
            this.weeklyPatternGroup.Controls.Add(this.chkWeeklyPatternWednesday);
            this.weeklyPatternGroup.Controls.Add(this.chkWeeklyPatternTuesday);
            this.weeklyPatternGroup.Controls.Add(this.chkWeeklyPatternMonday);
            this.weeklyPatternGroup.Controls.Add(this.chkWeeklyPatternSunday);
            this.weeklyPatternGroup.Controls.Add(this.label5);
            this.weeklyPatternGroup.Controls.Add(this.label4);
            this.weeklyPatternGroup.Controls.Add(this.nsWeeklyPatternWeeks);
            this.weeklyPatternGroup.Location = new System.Drawing.Point(111, 73);
            this.weeklyPatternGroup.Name = "weeklyPatternGroup";
            this.weeklyPatternGroup.Size = new System.Drawing.Size(369, 152);
            this.weeklyPatternGroup.TabIndex = 4;
            this.weeklyPatternGroup.TabStop = false;
            this.weeklyPatternGroup.Text = "Weekly Pattern Setup";
            this.weeklyPatternGroup.Visible = false;
            // 
            // chkWeeklyPatternSaturday
            // 
            this.chkWeeklyPatternSaturday.AutoSize = true;
            this.chkWeeklyPatternSaturday.Location = new System.Drawing.Point(9, 112);
            this.chkWeeklyPatternSaturday.Name = "chkWeeklyPatternSaturday";
            this.chkWeeklyPatternSaturday.Size = new System.Drawing.Size(68, 17);
            this.chkWeeklyPatternSaturday.TabIndex = 11;
            this.chkWeeklyPatternSaturday.Text = "Saturday";
            this.chkWeeklyPatternSaturday.UseVisualStyleBackColor = true;
            // 
            // chkWeeklyPatternFriday
            // 
            this.chkWeeklyPatternFriday.AutoSize = true;
            this.chkWeeklyPatternFriday.Location = new System.Drawing.Point(190, 89);
            this.chkWeeklyPatternFriday.Name = "chkWeeklyPatternFriday";
            this.chkWeeklyPatternFriday.Size = new System.Drawing.Size(54, 17);
            this.chkWeeklyPatternFriday.TabIndex = 10;
            this.chkWeeklyPatternFriday.Text = "Friday";
            this.chkWeeklyPatternFriday.UseVisualStyleBackColor = true;
            // 
            // chkWeeklyPatternThursday
            // 
            this.chkWeeklyPatternThursday.AutoSize = true;
            this.chkWeeklyPatternThursday.Location = new System.Drawing.Point(103, 89);
            this.chkWeeklyPatternThursday.Name = "chkWeeklyPatternThursday";
            this.chkWeeklyPatternThursday.Size = new System.Drawing.Size(70, 17);
            this.chkWeeklyPatternThursday.TabIndex = 9;
            this.chkWeeklyPatternThursday.Text = "Thursday";
            this.chkWeeklyPatternThursday.UseVisualStyleBackColor = true;
            // 
            // chkWeeklyPatternWednesday
            // 
            this.chkWeeklyPatternWednesday.AutoSize = true;
            this.chkWeeklyPatternWednesday.Location = new System.Drawing.Point(9, 89);
            this.chkWeeklyPatternWednesday.Name = "chkWeeklyPatternWednesday";
            this.chkWeeklyPatternWednesday.Size = new System.Drawing.Size(83, 17);
            this.chkWeeklyPatternWednesday.TabIndex = 8;
            this.chkWeeklyPatternWednesday.Text = "Wednesday";
            this.chkWeeklyPatternWednesday.UseVisualStyleBackColor = true;
            // 
            // chkWeeklyPatternTuesday
            // 
            this.chkWeeklyPatternTuesday.AutoSize = true;
            this.chkWeeklyPatternTuesday.Location = new System.Drawing.Point(190, 66);
            this.chkWeeklyPatternTuesday.Name = "chkWeeklyPatternTuesday";
            this.chkWeeklyPatternTuesday.Size = new System.Drawing.Size(67, 17);
            this.chkWeeklyPatternTuesday.TabIndex = 7;
            this.chkWeeklyPatternTuesday.Text = "Tuesday";
            this.chkWeeklyPatternTuesday.UseVisualStyleBackColor = true;
            // 
            // chkWeeklyPatternMonday
            // 
            this.chkWeeklyPatternMonday.AutoSize = true;
            this.chkWeeklyPatternMonday.Location = new System.Drawing.Point(103, 66);
            this.chkWeeklyPatternMonday.Name = "chkWeeklyPatternMonday";
            this.chkWeeklyPatternMonday.Size = new System.Drawing.Size(64, 17);
            this.chkWeeklyPatternMonday.TabIndex = 6;
            this.chkWeeklyPatternMonday.Text = "Monday";
            this.chkWeeklyPatternMonday.UseVisualStyleBackColor = true;
            // 
            // chkWeeklyPatternSunday
            // 
            this.chkWeeklyPatternSunday.AutoSize = true;
            this.chkWeeklyPatternSunday.Location = new System.Drawing.Point(9, 65);
            this.chkWeeklyPatternSunday.Name = "chkWeeklyPatternSunday";
            this.chkWeeklyPatternSunday.Size = new System.Drawing.Size(62, 17);
            this.chkWeeklyPatternSunday.TabIndex = 5;
            this.chkWeeklyPatternSunday.Text = "Sunday";
            this.chkWeeklyPatternSunday.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Every";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(83, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "week(s) on:";
            // 
            // nsWeeklyPatternWeeks
            // 
            this.nsWeeklyPatternWeeks.Location = new System.Drawing.Point(42, 26);
            this.nsWeeklyPatternWeeks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nsWeeklyPatternWeeks.Name = "nsWeeklyPatternWeeks";
            this.nsWeeklyPatternWeeks.Size = new System.Drawing.Size(36, 20);
            this.nsWeeklyPatternWeeks.TabIndex = 2;
            this.nsWeeklyPatternWeeks.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // montlyPatternGroup
            // 
            this.montlyPatternGroup.Controls.Add(this.comboMonthlyPatternDayofMonth);
            this.montlyPatternGroup.Controls.Add(this.comboMonthlyPatternDay);
            this.montlyPatternGroup.Controls.Add(this.label8);
            this.montlyPatternGroup.Controls.Add(this.label6);
            this.montlyPatternGroup.Controls.Add(this.label7);
            this.montlyPatternGroup.Controls.Add(this.nsMontlyPatternMonths);
            this.montlyPatternGroup.Location = new System.Drawing.Point(110, 74);
            this.montlyPatternGroup.Name = "montlyPatternGroup";
            this.montlyPatternGroup.Size = new System.Drawing.Size(369, 152);
            this.montlyPatternGroup.TabIndex = 12;
            this.montlyPatternGroup.TabStop = false;
            this.montlyPatternGroup.Text = "Monthly Pattern Setup";
            this.montlyPatternGroup.Visible = false;
            // 
            // comboMonthlyPatternDayofMonth
            // 
            this.comboMonthlyPatternDayofMonth.FormattingEnabled = true;
            this.comboMonthlyPatternDayofMonth.Items.AddRange(new object[] {
            "Day",
            "Week Day",
            "Weekend Day",
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.comboMonthlyPatternDayofMonth.Location = new System.Drawing.Point(179, 38);
            this.comboMonthlyPatternDayofMonth.Name = "comboMonthlyPatternDayofMonth";
            this.comboMonthlyPatternDayofMonth.Size = new System.Drawing.Size(121, 21);
            this.comboMonthlyPatternDayofMonth.TabIndex = 7;
            this.comboMonthlyPatternDayofMonth.SelectedIndex = 0;
            // 
            // comboMonthlyPatternDay
            // 
            this.comboMonthlyPatternDay.FormattingEnabled = true;
            this.comboMonthlyPatternDay.Items.AddRange(new object[] {
            "First",
            "Second",
            "Third",
            "Fourth",
            "Last",
            "1st",
            "2nd",
            "3rd",
            "4th",
            "5th",
            "6th",
            "7th",
            "8th",
            "9th",
            "10th",
            "11th",
            "12th",
            "13th",
            "14th",
            "15th",
            "16th",
            "17th",
            "18th",
            "19th",
            "20th",
            "21st",
            "22nd",
            "23rd",
            "24th",
            "25th",
            "26th",
            "27th",
            "28th",
            "29th",
            "30th",
            "31st"});
            this.comboMonthlyPatternDay.Location = new System.Drawing.Point(52, 38);
            this.comboMonthlyPatternDay.Name = "comboMonthlyPatternDay";
            this.comboMonthlyPatternDay.Size = new System.Drawing.Size(121, 21);
            this.comboMonthlyPatternDay.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "On the";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "of every";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(99, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "month(s)";
            // 
            // nsMontlyPatternMonths
            // 
            this.nsMontlyPatternMonths.Location = new System.Drawing.Point(59, 66);
            this.nsMontlyPatternMonths.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nsMontlyPatternMonths.Name = "nsMontlyPatternMonths";
            this.nsMontlyPatternMonths.Size = new System.Drawing.Size(36, 20);
            this.nsMontlyPatternMonths.TabIndex = 2;
            this.nsMontlyPatternMonths.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // yearlyPatternGroup
            // 
            this.yearlyPatternGroup.Controls.Add(this.comboYearlyPatternMonthSelect);
            this.yearlyPatternGroup.Controls.Add(this.comboYearlySetupDayofYear);
            this.yearlyPatternGroup.Controls.Add(this.comboYearlyPatternPattern);
            this.yearlyPatternGroup.Controls.Add(this.Every);
            this.yearlyPatternGroup.Controls.Add(this.label10);
            this.yearlyPatternGroup.Location = new System.Drawing.Point(111, 74);
            this.yearlyPatternGroup.Name = "yearlyPatternGroup";
            this.yearlyPatternGroup.Size = new System.Drawing.Size(369, 152);
            this.yearlyPatternGroup.TabIndex = 13;
            this.yearlyPatternGroup.TabStop = false;
            this.yearlyPatternGroup.Text = "Yearly Pattern Setup";
            this.yearlyPatternGroup.Visible = false;
            // 
            // comboYearlyPatternMonthSelect
            // 
            this.comboYearlyPatternMonthSelect.FormattingEnabled = true;
            this.comboYearlyPatternMonthSelect.Items.AddRange(new object[] {
            "January ",
            "Febuary",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.comboYearlyPatternMonthSelect.Location = new System.Drawing.Point(51, 64);
            this.comboYearlyPatternMonthSelect.Name = "comboYearlyPatternMonthSelect";
            this.comboYearlyPatternMonthSelect.Size = new System.Drawing.Size(249, 21);
            this.comboYearlyPatternMonthSelect.TabIndex = 8;
            // 
            // comboYearlySetupDayofYear
            // 
            this.comboYearlySetupDayofYear.FormattingEnabled = true;
            this.comboYearlySetupDayofYear.Items.AddRange(new object[] {
            "Day",
            "Week Day",
            "Weekend Day",
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.comboYearlySetupDayofYear.Location = new System.Drawing.Point(179, 38);
            this.comboYearlySetupDayofYear.Name = "comboYearlySetupDayofYear";
            this.comboYearlySetupDayofYear.Size = new System.Drawing.Size(121, 21);
            this.comboYearlySetupDayofYear.TabIndex = 7;
            this.comboYearlySetupDayofYear.SelectedIndex = 0;
            // 
            // comboYearlyPatternPattern
            // 
            this.comboYearlyPatternPattern.FormattingEnabled = true;
            this.comboYearlyPatternPattern.Items.AddRange(new object[] {
            "First",
            "Second",
            "Third",
            "Fourth",
            "Last",
            "1st",
            "2nd",
            "3rd",
            "4th",
            "5th",
            "6th",
            "7th",
            "8th",
            "9th",
            "10th",
            "11th",
            "12th",
            "13th",
            "14th",
            "15th",
            "16th",
            "17th",
            "18th",
            "19th",
            "20th",
            "21st",
            "22nd",
            "23rd",
            "24th",
            "25th",
            "26th",
            "27th",
            "28th",
            "29th",
            "30th",
            "31st"});
            this.comboYearlyPatternPattern.Location = new System.Drawing.Point(52, 38);
            this.comboYearlyPatternPattern.Name = "comboYearlyPatternPattern";
            this.comboYearlyPatternPattern.Size = new System.Drawing.Size(121, 21);
            this.comboYearlyPatternPattern.TabIndex = 6;
            // 
            // Every
            // 
            this.Every.AutoSize = true;
            this.Every.Location = new System.Drawing.Point(9, 42);
            this.Every.Name = "Every";
            this.Every.Size = new System.Drawing.Size(39, 13);
            this.Every.TabIndex = 5;
            this.Every.Text = "On the";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(32, 70);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "of";
            // 
            // comboYearlyPatternMOnth
            // 
            this.comboYearlyPatternMOnth.FormattingEnabled = true;
            this.comboYearlyPatternMOnth.Items.AddRange(new object[] {
            "January",
            "Febuary",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.comboYearlyPatternMOnth.Location = new System.Drawing.Point(52, 67);
            this.comboYearlyPatternMOnth.Name = "comboYearlyPatternMOnth";
            this.comboYearlyPatternMOnth.Size = new System.Drawing.Size(121, 21);
            this.comboYearlyPatternMOnth.TabIndex = 8;
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(405, 232);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 3;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // RecurrenceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 262);
            this.ControlBox = false;
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.dailyPatternGroup);
            this.Controls.Add(this.weeklyPatternGroup);
            this.Controls.Add(this.montlyPatternGroup);
            this.Controls.Add(this.yearlyPatternGroup);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "RecurrenceDialog";
            this.Text = "Set Recurrence";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.dailyPatternGroup.ResumeLayout(false);
            this.dailyPatternGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nsDailyPatternDays)).EndInit();
            this.weeklyPatternGroup.ResumeLayout(false);
            this.weeklyPatternGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nsWeeklyPatternWeeks)).EndInit();
            this.montlyPatternGroup.ResumeLayout(false);
            this.montlyPatternGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nsMontlyPatternMonths)).EndInit();
            this.yearlyPatternGroup.ResumeLayout(false);
            this.yearlyPatternGroup.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
