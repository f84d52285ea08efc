/*
 * Tests drive the target setup wizard on the test thread, using the Ui helpers to read private
 * controls by name and to pump messages. One test checks the defaults of the components page. The
 * other plants a shell script where the run page starts it, so the arguments built from the page
 * can be read back, then removes it to check the failure path.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using JALDANIXTargetSetup.Forms;
using JALDANIXTargetSetup.Forms.Wizards.VSItargetSetup;
using Xunit;

namespace Tests
{
    public class TargetSetupTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets the Windows Forms
        /// synchronization context before its wizard is made.
        /// </summary>
        public TargetSetupTests()
        {
            Ui.UseFormsContext();
        }

        [Fact]
        public void ComponentsPageStartsWithEverythingChosen()
        {
            using (var wizard = new frmWizard())
            {
                wizard.Show();
                Ui.Pump();
                wzdJalnoVioStep2 page = wizard.step2;
                Assert.True(page.Visible);
                Assert.True(page.chkDoroPDF.Checked && page.chkReader.Checked && page.chkFlash.Checked && page.chkJava.Checked);
                Assert.Equal("MideZa", page.txtGroup.Text);
                Assert.True(Ui.Get<Button>(wizard, "btnNext").Enabled);

                // The group box follows the RDP group check both ways.
                page.chkRDPGROUP.Checked = false;
                Assert.False(page.txtGroup.Enabled);
                page.chkRDPGROUP.Checked = true;
                Assert.True(page.txtGroup.Enabled);
            }
        }

        [Fact]
        public void RunPageRunsTheScriptAndClosesWhenAsked()
        {
            // A script stands where the run page looks for it and writes down its arguments.
            string lib = Path.Combine(Application.StartupPath, "Lib");
            string script = Path.Combine(lib, "JALDANIXTarget.cmd");
            string args = Path.GetTempFileName();
            Directory.CreateDirectory(lib);
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > " + args + "\n");
            // Without the execute bit the script could not be started, and the first part would
            // fall into the failure path.
            Process.Start("chmod", "+x " + script).WaitForExit();
            try
            {
                // Left checked, the wizard closes once the script has run.
                var wizard = new frmWizard();
                wizard.Show();
                Ui.Pump();
                wizard.step2.chkFlash.Checked = false;
                wizard.step2.txtGroup.Text = "Mide&Za";
                Ui.Get<Button>(wizard, "btnNext").PerformClick();
                // Either state counts as closed, since the wizard may be hidden or already
                // disposed.
                Ui.WaitFor(() => wizard.IsDisposed || !wizard.Visible);
                // Unchecking Flash gives the 0 in third place, and the ampersand typed into the
                // group does not appear in the group argument.
                Assert.Equal("1 1 0 1 1 MideZa", File.ReadAllText(args).Trim());
            }
            finally
            {
                // Deleting the script here is what makes the second wizard's start fail.
                File.Delete(script);
                File.Delete(args);
            }

            // A script that cannot be started is reported, and the wizard stays open with Finish.
            using (var wizard = new frmWizard())
            {
                wizard.Show();
                Ui.Pump();
                Ui.Get<Button>(wizard, "btnNext").PerformClick();
                var run = (wzdJalnoVioStep3)wizard.WizardSteps[1].LoadForm;
                Ui.WaitFor(() => Ui.Get<Button>(wizard, "btnFinish").Enabled);
                Ui.Pump();
                Assert.True(wizard.Visible);
                Assert.True(Ui.Get<CheckBox>(run, "checkBox1").Checked);
                Assert.StartsWith("The MideZa target installation failed", Ui.Get<Label>(run, "lblHdr1").Text);
                Assert.Equal(0, Ui.Get<ProgressBar>(run, "prgInstallProgress").Value);
                Assert.False(Ui.Get<Button>(wizard, "btnCancel").Enabled);
            }
        }
    }
}
