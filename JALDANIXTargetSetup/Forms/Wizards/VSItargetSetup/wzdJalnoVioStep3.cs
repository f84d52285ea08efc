using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Principal;
using System.ComponentModel;


namespace JALDANIXTargetSetup.Forms.Wizards.VSItargetSetup
{
    public partial class wzdJalnoVioStep3 : Login.ControlLibrary.Controls.WizardForm
    {
        public frmWizard parentForm;
        BackgroundWorker bw = new BackgroundWorker();

        public wzdJalnoVioStep3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The install starts as soon as this step is shown, with no further user action.
        /// </summary>
        private void wzdJalnoVioStep3_Shown(object sender, EventArgs e)
        {
            //Set a reference to the current parent form
            parentForm = (frmWizard)this.Parent.Parent;

            // Marquee style shows activity without progress values, because the script reports
            // none.
            prgInstallProgress.Style = ProgressBarStyle.Marquee;
            bw.DoWork += new DoWorkEventHandler(install);
            bw.RunWorkerCompleted += new
    RunWorkerCompletedEventHandler(finishInstall);
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// RunWorkerCompleted is raised on the UI thread, so the progress bar and wizard can be
        /// updated here. When the script could not be run, the failure is shown and the wizard
        /// stays open.
        /// </summary>
        public void finishInstall(object sender, RunWorkerCompletedEventArgs e)
        {
            frmWizard frm = parentForm;

            prgInstallProgress.Style = ProgressBarStyle.Continuous;
            prgInstallProgress.Value = e.Error == null ? 100 : 0;

            frm.EnableFinish();

            if (e.Error != null)
            {
                frm.LogError(String.Format("Exception running the target installation: {0}", e.Error));
                lblHdr1.Text = "The MideZa target installation failed: " + e.Error.Message;
            }
            // This checkbox is read only after the script ends, so the user can change the choice
            // while it runs.
            else if (checkBox1.Checked)
            {
                // Finish setup
                frm.Close();
            }
        }

        public void install(object sender, DoWorkEventArgs e)
        {
            installShare();
        }

        /// <summary>
        /// The script receives one 0/1 flag per checkbox (DoroPDF, Reader, Flash, Java, RDP group)
        /// and then the group name. For example: "1 1 0 1 1 MideZa".
        /// </summary>
        public void installShare()
        {
            frmWizard fP = parentForm;

            string file = System.Windows.Forms.Application.StartupPath +"\\Lib\\JALDANIXTarget.cmd";
            Process process = new Process();
            process.StartInfo.FileName = file;
            process.StartInfo.Arguments = String.Format("{0} {1} {2} {3} {4} {5}",
                Convert.ToInt32(fP.step2.chkDoroPDF.Checked),
                Convert.ToInt32(fP.step2.chkReader.Checked),
                Convert.ToInt32(fP.step2.chkFlash.Checked),
                Convert.ToInt32(fP.step2.chkJava.Checked),
                Convert.ToInt32(fP.step2.chkRDPGROUP.Checked),
                (fP.step2.chkRDPGROUP.Checked ? SanitizeArgument(fP.step2.txtGroup.Text) : "" )
             );
            
            process.StartInfo.UseShellExecute = true;
            process.Start();
            // Blocking the worker thread here means finishInstall runs only after the script
            // exits.
            process.WaitForExit();
            process.Dispose();
        }

        // Removes characters the command interpreter would treat as operators
        static string SanitizeArgument(string value)
        {
            if (value == null) return null;
            foreach (char c in "\"&|<>^%") value = value.Replace(c.ToString(), "");
            return value;
        }
    }
}
