/*
 * Runs the first wizard step. When shown, it marks the step done and looks up a fixed set of
 * processes by name; if any are running, it lists them and disables Next on the hosting wizard.
 * Force Close kills the processes found at that moment, and Next comes back only when the loop
 * finishes without a Win32Exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace JalnoVio.Forms.Wizards.JalnoVio
{
    public partial class wzdJalnoVioStep1 : Login.ControlLibrary.Controls.WizardForm
    {
        public frmWizard parentForm;
        /// <summary>
        /// Filled on each Shown and read by Force Close; processes started later are not in it.
        /// </summary>
        private List<Process> activeApps;

        public wzdJalnoVioStep1()
        {
            InitializeComponent();
        }

        private void wzdJalnoVioStep1_Shown(object sender, EventArgs e)
        {
            // The step sits two controls below the wizard form, so Parent.Parent is cast to
            // frmWizard.
            parentForm = (frmWizard)this.Parent.Parent;
            // Marked done first; running apps then only block Next, which closeAppInstances
            // re-enables.
            parentForm.StepDone();

            activeApps = findRunningApps();
            if (activeApps.Count > 0)
            {
                List<string> displayList = new List<string>();
                foreach(Process p in activeApps)
                {
                    displayList.Add(p.ProcessName);
                }
                this.gbOpenApps.Visible = true;
                // One line per process instance, so two running copies of Agent show the name
                // twice.
                this.tbOpenApps.Lines = displayList.ToArray();
                parentForm.DisableNext();
            }
        }

       /// <summary>
       /// Looks up processes by name without the ".exe" extension; every instance of each name is
       /// kept, so Force Close ends them all.
       /// </summary>
       private List<Process> findRunningApps()
        {
            string[] appList = new string[]{"SessionMonitor", "Login JALDANIX Management Console", "Agent", "Login JALDANIX Analyzer"};
            List<Process> retVal = new List<Process>();
            foreach (string app in appList)
            {
                Process[] processes = Process.GetProcessesByName(app);
                if(processes.Length > 0)    // = openInstance found
                {
                    retVal.AddRange(processes);
                }
            }

            return retVal;
        }

        private void closeAppInstances(List<Process> procList)
        {
            foreach(Process proc in procList)
            {
                try
                {
                    if(!proc.HasExited)  //shouldn't happen, still keep check
                        proc.Kill();
                }
                catch (InvalidOperationException) { } // it exited after the check
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // Access denied: it still runs, so the list stays and Next stays disabled.
                    parentForm.LogError(String.Format("Cannot close {0}: {1}", proc.ProcessName, ex.Message));
                    return;
                }
            }

            // Reached only without the early return; the group box stays visible, now empty.
            tbOpenApps.Text = "";
            parentForm.EnableNext();
            btForceClose.Enabled = false;
        }

        private void btForceClose_Click(object sender, EventArgs e)
        {
            closeAppInstances(activeApps);
        }
    }
}
