namespace JalnoVio.Forms
{
    partial class frmWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlControl = new System.Windows.Forms.Panel();
            this.cbOptionalCheckbox = new System.Windows.Forms.CheckBox();
            this.btnFinish = new Login.ControlLibrary.Controls.FlatButton();
            this.btnCancel = new Login.ControlLibrary.Controls.FlatButton();
            this.btnNext = new Login.ControlLibrary.Controls.FlatButton();
            this.btnPrevious = new Login.ControlLibrary.Controls.FlatButton();
            this.lblStepHeader = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.ctrWizardHeader = new Login.ControlLibrary.Controls.WizardControl();
            this.pnlFormContainer = new System.Windows.Forms.Panel();
            this.pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControl
            // 
            this.pnlControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlControl.Controls.Add(this.cbOptionalCheckbox);
            this.pnlControl.Controls.Add(this.btnFinish);
            this.pnlControl.Controls.Add(this.btnCancel);
            this.pnlControl.Controls.Add(this.btnNext);
            this.pnlControl.Controls.Add(this.btnPrevious);
            this.pnlControl.Location = new System.Drawing.Point(0, 423);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(714, 50);
            this.pnlControl.TabIndex = 0;
            this.pnlControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlControl_Paint);
            // 
            // cbOptionalCheckbox
            // 
            this.cbOptionalCheckbox.AutoSize = true;
            this.cbOptionalCheckbox.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbOptionalCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.cbOptionalCheckbox.Location = new System.Drawing.Point(20, 19);
            this.cbOptionalCheckbox.Name = "cbOptionalCheckbox";
            this.cbOptionalCheckbox.Size = new System.Drawing.Size(99, 17);
            this.cbOptionalCheckbox.TabIndex = 4;
            this.cbOptionalCheckbox.Text = "Checkbox title";
            this.cbOptionalCheckbox.UseVisualStyleBackColor = true;
            this.cbOptionalCheckbox.Visible = false;
            // 
            // btnFinish
            // 
            this.btnFinish.Enabled = false;
            this.btnFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnFinish.Location = new System.Drawing.Point(546, 12);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 28);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnCancel.Location = new System.Drawing.Point(627, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnNext.Location = new System.Drawing.Point(445, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 28);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnPrevious.Location = new System.Drawing.Point(364, 12);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 28);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "< Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // lblStepHeader
            // 
            this.lblStepHeader.AutoSize = true;
            this.lblStepHeader.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.lblStepHeader.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblStepHeader.Location = new System.Drawing.Point(15, 19);
            this.lblStepHeader.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblStepHeader.Name = "lblStepHeader";
            this.lblStepHeader.Size = new System.Drawing.Size(150, 30);
            this.lblStepHeader.TabIndex = 1;
            this.lblStepHeader.Text = "Add launchers";
            // 
            // ctrWizardHeader
            // 
            this.ctrWizardHeader.ActiveStep = 0;
            this.ctrWizardHeader.BackColor = System.Drawing.Color.White;
            this.ctrWizardHeader.Location = new System.Drawing.Point(12, 62);
            this.ctrWizardHeader.Name = "ctrWizardHeader";
            this.ctrWizardHeader.Size = new System.Drawing.Size(171, 324);
            this.ctrWizardHeader.TabIndex = 2;
            this.ctrWizardHeader.WizardStepChanged += new Login.ControlLibrary.Controls.WzrdEventHandler(this.ctrWizardHeader_WizardStepChanged);
            this.ctrWizardHeader.WizardBeforeStepChanged += new Login.ControlLibrary.Controls.WzrdEventHandlerID(this.ctrWizardHeader_WizardBeforeStepChanged);
            this.ctrWizardHeader.Load += new System.EventHandler(this.ctrWizardHeader_Load);
            // 
            // pnlFormContainer
            // 
            this.pnlFormContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFormContainer.Location = new System.Drawing.Point(189, 62);
            this.pnlFormContainer.Name = "pnlFormContainer";
            this.pnlFormContainer.Size = new System.Drawing.Size(513, 355);
            this.pnlFormContainer.TabIndex = 3;
            // 
            // frmWizard
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(714, 473);
            this.Controls.Add(this.pnlFormContainer);
            this.Controls.Add(this.ctrWizardHeader);
            this.Controls.Add(this.lblStepHeader);
            this.Controls.Add(this.pnlControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmWizard";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login JALDANIX Data Server Setup";
            this.Load += new System.EventHandler(this.frmWizard_Load);
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlControl;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblStepHeader;
        private Login.ControlLibrary.Controls.FlatButton btnPrevious;
        private Login.ControlLibrary.Controls.FlatButton btnFinish;
        private Login.ControlLibrary.Controls.FlatButton btnCancel;
        private Login.ControlLibrary.Controls.FlatButton btnNext;
        private Login.ControlLibrary.Controls.WizardControl ctrWizardHeader;
        private System.Windows.Forms.Panel pnlFormContainer;
        private System.Windows.Forms.CheckBox cbOptionalCheckbox;
    }
}
