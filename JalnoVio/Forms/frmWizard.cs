/*
 * Hosts a multi-step setup wizard in one window. Steps live in the header control's list and are
 * numbered from 1, so step n sits at index n - 1. On each step change the step's form is embedded
 * in the container panel, and the optional bottom checkbox is saved under the step being left and
 * restored for the step being entered through CheckBoxStatus. Next and Previous are enabled from
 * the active step's position and Done flag, which embedded forms can change through StepDone and
 * StepNotDone. Finish may launch a program before closing, and every log call goes through Trace
 * into a file under the user's temp folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using System.Management;
using System.Security.Principal;
using System.Runtime.Remoting;
using System.IO;
using System.Diagnostics;
using System.Drawing;



namespace JalnoVio.Forms
{
    public partial class frmWizard : Form
    {
        public bool AddShortcuts
        {
            get { return bAddShortcuts; } set { bAddShortcuts = value; }
        }
        public bool IsMinimalSetup { get; set; }

        private bool bIsUnattended = false;

        public bool IsUnattended
        {
            get { return bIsUnattended; } set { bIsUnattended = value; }
        }

        public String LocalJALDANIXShare
        {
            get { return strLocalPath; } set { strLocalPath = value; }
        }

        public String JALDANIXShare
        {
            get { return strJALDANIXShare; } set { strJALDANIXShare = value; }
        }

        /// <summary>
        /// Read by btnFinish_Click; an empty string skips the launch there.
        /// </summary>
        public String PathToAutoStart
        {
            get { return strPathToAutoStart; } set { strPathToAutoStart = value; }
        }

        private String strJALDANIXShare;
        private String strPathToAutoStart;
        private String strLocalPath;

        private bool bAddShortcuts = false;

        /// <summary>
        /// Steps queued before the form loads; frmWizard_Load copies them into the header once, so
        /// later edits to this list do not reach the header.
        /// </summary>
        public List<WizardStep> WizardSteps = new List<WizardStep>();

        public int ActiveStep
        {
            get { return iActiveStep; } set { iActiveStep = value; }
        }

        private int iActiveStep = 0;

        /// <summary>
        /// Saved checkbox state keyed by 1-based step number, written before each step change and
        /// by EnableCheckbox.
        /// </summary>
        private Dictionary<int, CheckBoxInfo> CheckBoxStatus = new Dictionary<int, CheckBoxInfo>();

        /// <summary>
        /// A value type, so entries in CheckBoxStatus are copies; changing one means building a new
        /// value and assigning it back, as both writers do.
        /// </summary>
        private struct CheckBoxInfo
        {
            public String Text;
            public bool Checked;
            public bool Visible;
        }

        public frmWizard()
        {
            // Creates the log folder first, because the file listener needs its directory to
            // exist.
            InitializeComponent();

            // Check if we have a log directory already on %temp%
            if (!Directory.Exists(Environment.ExpandEnvironmentVariables("%temp%\\JALDANIX\\log\\")))
                Directory.CreateDirectory(Environment.ExpandEnvironmentVariables("%temp%\\JALDANIX\\log\\"));

            TextWriterTraceListener txtLogger = new TextWriterTraceListener(Environment.ExpandEnvironmentVariables("%temp%\\JALDANIX\\log\\JALDANIX_Installer.log"));
            txtLogger.Name = "TextLogger";
            txtLogger.TraceOutputOptions = TraceOptions.DateTime;

            ConsoleTraceListener consoleLogger = new ConsoleTraceListener(false);
            consoleLogger.TraceOutputOptions = TraceOptions.DateTime;

            // Trace.Listeners is shared by the whole process, so LogText, LogWarning and LogError
            // all reach this file.
            Trace.Listeners.Add(txtLogger);

            // Writes each trace entry to the file at once rather than only when the listener is
            // flushed or closed.
            Trace.AutoFlush = true;
        }

        /// <summary>
        /// Draws a 1-pixel light grey line across the top edge of the button panel;
        /// DebuggerStepThrough makes the debugger skip this paint handler.
        /// </summary>
        [DebuggerStepThrough]
        private void pnlControl_Paint(object sender, PaintEventArgs e)
        {
            // Border top
            using (Pen border = new Pen(Color.FromArgb(204, 204, 204)))
                e.Graphics.DrawLine(border,
                0,
                0,
                pnlControl.ClientRectangle.Width,
                0);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs before the form is first shown. A non-zero ActiveStep set by the caller is pushed
        /// into the header; otherwise the header's own value is read back, so both agree.
        /// </summary>
        private void frmWizard_Load(object sender, EventArgs e)
        {
            foreach (WizardStep ws in WizardSteps)
                ctrWizardHeader.WizardSteps.Add(ws);

            if (ActiveStep != 0)
                ctrWizardHeader.ActiveStep = ActiveStep;
            else
                ActiveStep = ctrWizardHeader.ActiveStep;
        }

        private void ctrWizardHeader_Load(object sender, EventArgs e)
        {
        }

        private void ctrWizardHeader_WizardStepChanged(object sender)
        {
            // Step 0 means no step is selected, so the panel and header are left as they are.
            if (ctrWizardHeader.ActiveStep > 0)
            {
                // The header control's list holds every step, also those added after load.
                if (ctrWizardHeader.WizardSteps[ctrWizardHeader.ActiveStep - 1] != null)
                {
                    // Hidden for every step and shown again below only when that step saved a
                    // visible state.
                    cbOptionalCheckbox.Visible = false;
                    this.lblStepHeader.Text = ctrWizardHeader.WizardSteps[ctrWizardHeader.ActiveStep - 1].Header;
                    // Controls.Clear detaches the previous step's form without disposing it, so
                    // the same instance and its entered values can be shown again on going back.
                    pnlFormContainer.Controls.Clear();
                    Form f = ctrWizardHeader.WizardSteps[ctrWizardHeader.ActiveStep - 1].LoadForm;
                    f.TopMost = false;
                    // A form must stop being top-level before it can be added to another control's
                    // Controls collection; otherwise the add throws.
                    f.TopLevel = false;
                    f.Width = pnlFormContainer.Width;
                    f.Height = pnlFormContainer.Height;
                    f.FormBorderStyle = FormBorderStyle.None;
                    f.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    // Queued on the message loop, so it runs after this handler has added the form
                    // to the panel.
                    BeginInvoke(new MethodInvoker(delegate { f.Visible = true; }));
                    // Stores the host wizard in the embedded form's Tag.
                    f.Tag = this;
                    pnlFormContainer.Controls.Add(f);

                    if (CheckBoxStatus.ContainsKey(ctrWizardHeader.ActiveStep))
                    {
                        // Is Checkbox visible
                        if (CheckBoxStatus[ctrWizardHeader.ActiveStep].Visible)
                        {
                            cbOptionalCheckbox.Text = CheckBoxStatus[ctrWizardHeader.ActiveStep].Text;
                            cbOptionalCheckbox.Checked = CheckBoxStatus[ctrWizardHeader.ActiveStep].Checked;
                            cbOptionalCheckbox.Visible = true;
                        }
                    }
                }
            }
            CheckButtons();
        }

        /// <summary>
        /// Runs before the header leaves CurrentStep and records the checkbox exactly as it stands
        /// then, visible or not.
        /// </summary>
        private void ctrWizardHeader_WizardBeforeStepChanged(object sender, int CurrentStep, int NewStep)
        {
            // Store the current state of the checkbox (for when you go back and forth in time;
            CheckBoxInfo temp = new CheckBoxInfo();
            temp.Text = cbOptionalCheckbox.Text;
            temp.Checked = cbOptionalCheckbox.Checked;
            temp.Visible = cbOptionalCheckbox.Visible;

            if (CheckBoxStatus.ContainsKey(CurrentStep))
            {
                CheckBoxStatus[CurrentStep] = temp;
            }
            else
            {
                CheckBoxStatus.Add(CurrentStep, temp);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            ctrWizardHeader.Next();
            CheckButtons();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            ctrWizardHeader.Previous();
            CheckButtons();
        }

        /// <summary>
        /// For example, with 4 steps and step 2 active, Previous is on because 2 &gt; 1, and Next
        /// is on only if index 1 is Done. On step 4, Next stays off because 4 &lt; 4 fails.
        /// </summary>
        private void CheckButtons()
        {
            bool previous = false;
            bool next = false;
            if (ctrWizardHeader.ActiveStep > 1)
            {
                previous = true;
            }

            if (ctrWizardHeader.ActiveStep < ctrWizardHeader.WizardSteps.Count)
            {
                if (ctrWizardHeader.WizardSteps[ctrWizardHeader.ActiveStep - 1].Done)
                {
                    next = true;
                }
            }

            btnPrevious.Enabled = previous;
            btnNext.Enabled = next;
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            LogText(string.Format("strPathToAutoStart: {0}", strPathToAutoStart));
            // A null path passes this test, but File.Exists returns false for null, so it is
            // logged as not existing. In every branch, including a failed start, the form closes
            // at the end.
            if (strPathToAutoStart != "")
            {
                if (File.Exists(strPathToAutoStart))
                {
                    LogText(string.Format("{0} exists", strPathToAutoStart));

                    try
                    {
                        LogText(string.Format("Trying to start {0}", strPathToAutoStart));

                        Process MMCProc = new Process();
                        MMCProc.StartInfo.FileName = strPathToAutoStart;
                        // The working directory is the path with the console's file name cut out.
                        // For example, "C:\X\Login JALDANIX Management Console.exe" gives "C:\X\".
                        // Any other file name is left whole.
                        MMCProc.StartInfo.WorkingDirectory = strPathToAutoStart.Replace("Login JALDANIX Management Console.exe", "");
                        MMCProc.Start();

                        LogText(string.Format("Succesfully started {0}", strPathToAutoStart));
                    }
                    catch (Exception ex)
                    {
                        // The exception is only logged, so Close still runs.
                        LogError(string.Format("Exception running MMC: {0}", ex));
                    }
                }
                else
                {
                    LogText(string.Format("{0} does NOT exist", strPathToAutoStart));
                }
            }
            Close();
        }

        [DebuggerStepThrough]
        public void LogText(string text)
        {
            // Output to log
            Trace.TraceInformation(text);
        }

        public void LogWarning(string text)
        {
            // Output to log
            Trace.TraceWarning(text);
        }

        public void LogError(string text)
        {
            // Output to log
            Trace.TraceError(text);
        }

        /// <summary>
        /// Marks the active step Done and turns Next on directly; unlike CheckButtons, it does not
        /// check whether this is the last step.
        /// </summary>
        public void StepDone()
        {
            if (ctrWizardHeader.WizardSteps[ctrWizardHeader.ActiveStep - 1] != null)
            {
                ctrWizardHeader.WizardSteps[ctrWizardHeader.ActiveStep - 1].Done = true;
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// Clears Done on the active step and disables every later step, so the user must finish
        /// this step again. For example, on step 2 of 4 the loop visits indices 2 and 3, that is,
        /// steps 3 and 4.
        /// </summary>
        public void StepNotDone()
        {
            if (ctrWizardHeader.WizardSteps[ctrWizardHeader.ActiveStep - 1] != null)
            {
                // Set this step as not done
                ctrWizardHeader.WizardSteps[ctrWizardHeader.ActiveStep - 1].Done = false;

                // Disabled the Next button
                btnNext.Enabled = false;

                // Disable all next steps
                for (int i = ctrWizardHeader.ActiveStep; i < ctrWizardHeader.WizardSteps.Count; i++)
                {
                    if (!(ctrWizardHeader.WizardSteps.Count - 1 < i))
                    {
                        ctrWizardHeader.WizardSteps[i].Enabled = false;
                    }
                }

                // Makes the header lay out again so the disabled steps show.
                ctrWizardHeader.PerformLayout();
            }
        }

        public void EnableNext()
        {
            // Enable the next-button
            btnNext.Enabled = true;
        }

        public void DisableNext()
        {
            // Disable the next-button
            btnNext.Enabled = false;
        }

        public void DisablePrevious()
        {
            // Disable the Back-button
            btnPrevious.Enabled = false;
        }

        /// <summary>
        /// Leaves Finish as the only enabled button in the bar, Cancel included among those turned
        /// off.
        /// </summary>
        public void EnableFinish()
        {
            // Enable Finish button
            btnCancel.Enabled = false;
            btnNext.Enabled = false;
            btnPrevious.Enabled = false;
            btnFinish.Enabled = true;
        }

        /// <summary>
        /// Step is 1-based; this changes the existing step object in place and does not refresh the
        /// header.
        /// </summary>
        public void SetStep(int Step, String Header, String Display, Boolean Done)
        {
            WizardStep ws = ctrWizardHeader.WizardSteps[Step - 1];
            ws.Header = Header;
            ws.Display = Display;
            ws.Done = Done;
        }

        public void SetStep(int Step, String Header, String Display, Boolean Done, Form LoadForm)
        {
            WizardStep ws = ctrWizardHeader.WizardSteps[Step - 1];

            ws.Header = Header;
            ws.Display = Display;
            ws.Done = Done;
            // The as cast yields null when the form is not a WizardForm.
            ws.LoadForm = LoadForm as WizardForm;
        }

        /// <summary>
        /// Inserting at Step - 1 moves every later step up one number. Saved states in
        /// CheckBoxStatus stay keyed by step number and are not moved here.
        /// </summary>
        public void InsertStep(int Step, String Header, String Display, Form LoadForm, bool Done, bool Default)
        {
            ctrWizardHeader.WizardSteps.Insert(Step - 1, new WizardStep(Header, Display, LoadForm as WizardForm, Done, Default));
            ctrWizardHeader.PerformLayout();
        }

        public void AddStep(String Header, String Display, Form LoadForm, bool Done, bool Default)
        {
            ctrWizardHeader.WizardSteps.Add(new WizardStep(Header, Display, LoadForm as WizardForm, Done, Default));
            ctrWizardHeader.PerformLayout();
        }

        public void RemoveStep(int Step)
        {
            ctrWizardHeader.WizardSteps.RemoveAt(Step - 1);
            ctrWizardHeader.PerformLayout();
        }

        public WizardStep GetStep(int Step)
        {
            return ctrWizardHeader.WizardSteps[Step - 1];
        }

        /// <summary>
        /// Saves the state under the active step at once, so it survives a later step change, and
        /// shows the checkbox immediately.
        /// </summary>
        public void EnableCheckbox(String Text, bool Checked)
        {
            CheckBoxInfo temp = new CheckBoxInfo();
            temp.Text = Text;
            temp.Checked = Checked;
            temp.Visible = true;

            if (CheckBoxStatus.ContainsKey(ctrWizardHeader.ActiveStep))
            {
                CheckBoxStatus[ctrWizardHeader.ActiveStep] = temp;
            }
            else
            {
                CheckBoxStatus.Add(ctrWizardHeader.ActiveStep, temp);
            }

            cbOptionalCheckbox.Text = Text;
            cbOptionalCheckbox.Checked = Checked;
            cbOptionalCheckbox.Visible = true;
        }

        public int GetStepCount()
        {
            return ctrWizardHeader.WizardSteps.Count;
        }
    }
}
