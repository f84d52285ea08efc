using Login.ControlLibrary.Controls;
using JALDANIXTargetSetup.Forms.Wizards.VSItargetSetup;

namespace JALDANIXTargetSetup.Forms
{
    /// <summary>
    /// The target setup: the data server setup's wizard form with the components page, which the
    /// run page reads through step2, and the run page.
    /// </summary>
    public class frmWizard : JalnoVio.Forms.frmWizard
    {
        public wzdJalnoVioStep2 step2 = new wzdJalnoVioStep2();

        public frmWizard()
        {
            Text = "Login JALDANIX Target Setup";
            WizardSteps.Add(new WizardStep("Select components", "Components", step2, true, true));
            WizardSteps.Add(new WizardStep("Installation", "Install", new wzdJalnoVioStep3(), false));
        }
    }
}
