/*
 * Shows a wizard's steps as a vertical list of labels and tracks which step is current. OnLayout
 * builds one label per entry in WizardSteps, named Label1, Label2 and so on, with the step number
 * in Tag, and colours the current one. ActiveStep is one-based, and 0 means that no step is
 * current yet. Changing ActiveStep by a label click, by Next or Previous, or by a Default step
 * during layout raises WizardBeforeStepChanged. ChangeStep then recolours the two labels, marks
 * the step being left as enabled and raises WizardStepChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    public class WizardControl : UserControl
    {
        /// <summary>
        /// Grey used for the current label's background and for the divider on the right.
        /// </summary>
        private Color colorAccent = Color.FromArgb(153, 153, 153);
        private Color colorActiveText = Color.FromArgb(51, 51, 51);
        /// <summary>
        /// Caption colour for steps that are not enabled.
        /// </summary>
        private Color colorInactiveText = Color.FromArgb(204, 204, 204);

        /// <summary>
        /// Only its height, 25, is used, as the height and spacing of each label.
        /// </summary>
        private Rectangle rectItem;
        private int iActiveStep;
        /// <summary>
        /// Exposed through WizardSteps; a step's position in this list plus one is the number used
        /// by ActiveStep, the label names and the Tags.
        /// </summary>
        private List<WizardStep> lWizardSteps = new List<WizardStep>();

        private IContainer components = null;

        // Constructors
        #region Constructors

        public WizardControl()
        {
            rectItem = new Rectangle(0, 0, this.Width - 1, 25);

            InitializeComponent();
        }

        #endregion Constructors


        // Events
        #region Event Declarations

        public event WzrdEventHandler WizardStepChanged;

        /// <summary>
        /// Raised before the new value is stored, with the old and new step numbers; the handler
        /// returns nothing, so it cannot stop the change.
        /// </summary>
        public event WzrdEventHandlerID WizardBeforeStepChanged;

        #endregion Event Declarations


        #region Properties
        public List<WizardStep> WizardSteps
        {
            get { return lWizardSteps; }
        }

        public int ActiveStep
        {
            get { return iActiveStep; }
            set
            {
                // The before event still sees the old value in ActiveStep. ChangeStep then needs
                // the old number to find the label to reset.
                WizardBeforeStepChanged?.Invoke(this, iActiveStep, value);
                int iPreviousStep = iActiveStep;
                iActiveStep = value;
                ChangeStep(iPreviousStep);
            }
        }

        #endregion Properties

        private void ChangeStep(int previousStep)
        {
            Label lbl;

            // Labels are found by name, so a step with no label, such as 0 or one added since the
            // last layout, is skipped.
            if (this.Controls["Label" + previousStep.ToString()] != null)
            {
                lbl = (Label)this.Controls["Label" + previousStep.ToString()];
                lbl.BackColor = Color.Transparent;
                lbl.ForeColor = colorActiveText;
                // The step being left becomes Enabled, so once visited it can be clicked again
                // even if it started disabled.
                lWizardSteps[previousStep - 1].Enabled = true;
            }

            if (this.Controls["Label" + ActiveStep.ToString()] != null)
            {
                lbl = (Label)this.Controls["Label" + ActiveStep.ToString()];
                lbl.BackColor = colorAccent;
                lbl.ForeColor = Color.White;
            }

            // Raised after both labels are recoloured.
            WizardStepChanged?.Invoke(this);
        }

        #region Painting Events
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            //Draw Dividing Line
            Pen p = new Pen(colorAccent);
            // The line sits one pen width in from the right edge, on the last visible column at x
            // = Width - 1.
            g.DrawLine(p, this.ClientRectangle.Width - p.Width, 0, this.ClientRectangle.Width - p.Width, this.ClientRectangle.Height);
            p.Dispose();

            base.OnPaint(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Each layout pass rebuilds every label from WizardSteps; the old labels and their
            // fonts are released.
            Control[] oldLabels = this.Controls.Cast<Control>().ToArray();
            this.Controls.Clear();
            foreach (Control old in oldLabels)
            {
                // Each label got its own Font in the loop below, so disposing it here does not
                // affect any other control.
                old.Font.Dispose();
                old.Dispose();
            }

            // Labels start 10 pixels in and 10 pixels down and stack 25 pixels apart, so step 3
            // sits at y 10 + 2*25 = 60. Each label is as wide as the client area less 11.
            int iItemX = 10;
            int iItemY = 10;

            int i = 1;

            foreach (WizardStep step in WizardSteps)
            {
                // The first Default step becomes current only if no step is current yet. This runs
                // the ActiveStep setter and its events, but ChangeStep finds no label for it yet,
                // so its colours come from the branch below.
                if (step.Default && ActiveStep == 0)
                    ActiveStep = i;

                Label lbl = new Label();
                lbl.Name = "Label" + i.ToString();
                lbl.AutoSize = false;
                lbl.Width = this.ClientRectangle.Width - iItemX - 1;
                lbl.Height = rectItem.Height;
                lbl.Location = new Point(iItemX, iItemY);
                lbl.Text = step.Display;
                lbl.Font = new Font("Segoe UI", 8, FontStyle.Regular, GraphicsUnit.Point);
                lbl.Padding = new Padding(10, 0, 0, 0);
                lbl.TextAlign = ContentAlignment.MiddleLeft;

                if (i == ActiveStep)
                {
                    lbl.ForeColor = Color.White;
                    lbl.BackColor = colorAccent;
                }
                else
                {
                    // Other steps use normal text when enabled and light grey when not; their
                    // background stays the label default.
                    lbl.ForeColor = step.Enabled ? colorActiveText : colorInactiveText;
                }

                // Tag holds the step number that lblNew_Click reads back.
                lbl.Tag = i;
                lbl.Click += new EventHandler(lblNew_Click);
                this.Controls.Add(lbl);

                iItemY += rectItem.Height;
                i++;
            }

            base.OnLayout(e);
        }

        #endregion Painting Events

        private void lblNew_Click(object sender, EventArgs e)
        {
            int iSelectedStep = (int)((sender as Label).Tag);

            // Clicks on disabled steps are ignored; the list index is the step number minus one.
            if (lWizardSteps[iSelectedStep - 1].Enabled)
                ActiveStep = iSelectedStep;
        }

        /// <summary>
        /// Moves one step forward unless the last step is current and returns whether it moved. It
        /// does not check Enabled, and from 0 it goes to step 1.
        /// </summary>
        public bool Next()
        {
            if (ActiveStep < lWizardSteps.Count)
            {
                ActiveStep++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves back one step unless step 1 or no step is current, and returns whether it moved.
        /// </summary>
        public bool Previous()
        {
            if (ActiveStep > 1)
            {
                ActiveStep--;
                return true;
            }
            return false;
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "WizardControl";
            this.Size = new System.Drawing.Size(208, 325);
            this.ResumeLayout(false);
        }

        #endregion Region
    }

    // Public - Delegates - Events
    #region Delegates & Events

    public delegate void WzrdEventHandler(object sender);

    /// <summary>
    /// currentStep is the step being left and newStep the one requested.
    /// </summary>
    public delegate void WzrdEventHandlerID(object sender, int currentStep, int newStep);
    #endregion Delegates & Events
}
