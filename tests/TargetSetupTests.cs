using System.Windows.Forms;
using JALDANIXTargetSetup.Forms;
using JALDANIXTargetSetup.Forms.Wizards.VSItargetSetup;
using Xunit;

namespace Tests
{
    public class TargetSetupTests
    {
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

                page.chkRDPGROUP.Checked = false;
                Assert.False(page.txtGroup.Enabled);
                page.chkRDPGROUP.Checked = true;
                Assert.True(page.txtGroup.Enabled);
            }
        }

        [Fact]
        public void RunPageEnablesFinishAndClosesWhenAsked()
        {
            // Left checked, the wizard closes once the script has run.
            var wizard = new frmWizard();
            wizard.Show();
            Ui.Pump();
            Ui.Get<Button>(wizard, "btnNext").PerformClick();
            Ui.WaitFor(() => wizard.IsDisposed || !wizard.Visible);

            // Cleared, it stays open with Finish enabled.
            using (wizard = new frmWizard())
            {
                wizard.Show();
                Ui.Pump();
                Ui.Get<Button>(wizard, "btnNext").PerformClick();
                var run = (wzdJalnoVioStep3)wizard.WizardSteps[1].LoadForm;
                Ui.Get<CheckBox>(run, "checkBox1").Checked = false;
                Ui.WaitFor(() => Ui.Get<Button>(wizard, "btnFinish").Enabled);
                Assert.True(wizard.Visible);
                Assert.Equal(100, Ui.Get<ProgressBar>(run, "prgInstallProgress").Value);
                Assert.False(Ui.Get<Button>(wizard, "btnCancel").Enabled);
            }
        }
    }
}
