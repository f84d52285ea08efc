/*
 * Base form for a wizard page: subclasses override the virtual hooks, whose defaults allow
 * advancing or do nothing, and LoadStep and UnloadStep raise the matching events with the form as
 * sender.
 */
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    public class WizardForm : Form
    {
        public delegate void WizardStepLoadedHandler(object sender);
        public event WizardStepLoadedHandler WizardStepLoaded;

        public delegate void WizardStepUnLoadedHandler(object sender);
        public event WizardStepUnLoadedHandler WizardStepUnloaded;

        /// <summary>
        /// By default every step may be left; WizardStep.Next returns this result.
        /// </summary>
        public virtual bool ValidateOnNextPress()
        {
            return true;
        }
        public virtual void ActionPostChanging()
        {

        }

        public virtual void AutoCompleteStringCollection()
        {

        }

        public virtual void StepCompleted()
        {

        }

        public void LoadStep()
        {
            WizardStepLoaded?.Invoke(this);
        }

        public void UnloadStep()
        {
            WizardStepUnloaded?.Invoke(this);
        }

    }
}
