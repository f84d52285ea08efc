/*
 * Holds one wizard step's texts, the WizardForm that shows it, and its Done, Default and Enabled
 * flags. WizardControl reads Display for the label text, Default to pick the first current step
 * and Enabled to decide clicks and colour. Next and ActionPostChanging pass the call on to
 * LoadForm, which must be set before either is called.
 */
using System;
using System.ComponentModel;

namespace Login.ControlLibrary.Controls
{
    [Serializable]
    [DesignTimeVisible(false)]
    public class WizardStep
    {
        // Variables
        #region Variables

        private string sHeader;
        /// <summary>
        /// Caption shown on the step's label in WizardControl.
        /// </summary>
        private string sDisplay;
        private WizardForm fLoadForm;
        private bool bDone;
        private bool bDefault;
        private bool bEnabled;

        #endregion Variables


        // Public Properties
        #region Public Properties

        public string Header
        {
            get { return sHeader; }
            set { sHeader = value; }
        }

        public string Display
        {
            get { return sDisplay; }
            set { sDisplay = value; }
        }

        public WizardForm LoadForm
        {
            get { return fLoadForm; }
            set { fLoadForm = value; }
        }

        public bool Done
        {
            get { return bDone; }
            set { bDone = value; }
        }

        public bool Default
        {
            get { return bDefault; }
            set { bDefault = value; }
        }

        public bool Enabled
        {
            get { return bEnabled; }
            set { bEnabled = value; }
        }

        #endregion Public Properties


        // Constructor(s)
        #region Constructors

        public WizardStep(string header, string display, WizardForm loadForm)
        {
            //Assign Passed Values
            sHeader = header;
            sDisplay = display;
            fLoadForm = loadForm;
            // This constructor leaves Enabled and Default false, so the step is drawn grey and
            // ignores clicks until WizardControl enables it when the step is left.
            bDone = false;
        }

        /// <summary>
        /// Done keeps its default value of false here.
        /// </summary>
        public WizardStep(string header, string display, WizardForm loadForm, bool enabled)
        {
            //Assign Passed Values
            sHeader = header;
            sDisplay = display;
            fLoadForm = loadForm;
            bEnabled = enabled;
        }

        public WizardStep(string header, string display, WizardForm loadForm, bool enabled, bool Default)
        {
            //Assign Passed Values
            sHeader = header;
            sDisplay = display;
            fLoadForm = loadForm;
            bEnabled = enabled;
            bDefault = Default;
        }

        #endregion Constructors

        public bool Next()
        {
            // Asks the form whether Next may leave this step; the base form always allows it.
            return fLoadForm.ValidateOnNextPress();
        }

        public void ActionPostChanging()
        {
            fLoadForm.ActionPostChanging();
        }
    }
}
