/*
 * Starts the data server setup by running, on an STA thread, the wizard that CreateWizard builds.
 * CreateWizard only adds the steps and starts no message loop, so a caller such as the tests can
 * show the wizard itself.
 */
using System;
using System.Windows.Forms;
using JalnoVio.Forms;
using JalnoVio.Forms.Wizards.JalnoVio;
using Login.ControlLibrary.Controls;

namespace JalnoVio
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateWizard());
        }

        /// <summary>
        /// The data server setup: welcome, share and install pages, opening on the welcome page.
        /// </summary>
        public static frmWizard CreateWizard()
        {
            // Steps are numbered from 1 in the order added: welcome is 1, share 2 and install 3.
            // Only Welcome gets the second true.
            frmWizard wizard = new frmWizard();
            wizard.WizardSteps.Add(new WizardStep("Welcome", "Welcome", new wzdJalnoVioStep1(), true, true));
            wizard.WizardSteps.Add(new WizardStep("Select a VSIshare", "Select VSIshare", new wzdJalnoVioStep2(), false));
            wizard.WizardSteps.Add(new WizardStep("Installation", "Install", new wzdJalnoVioStep3(), false));
            return wizard;
        }
    }
}
