namespace JalnoVio.Forms.Wizards.JalnoVio
{
    partial class wzdJalnoVioStep2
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
            this.lblErrMessage = new System.Windows.Forms.Label();
            this.lblErrDescription = new System.Windows.Forms.Label();
            this.txtJALDANIXShare = new System.Windows.Forms.ComboBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblErrMessage
            // 
            this.lblErrMessage.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblErrMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrMessage.Location = new System.Drawing.Point(12, 198);
            this.lblErrMessage.Name = "lblErrMessage";
            this.lblErrMessage.Size = new System.Drawing.Size(489, 31);
            this.lblErrMessage.TabIndex = 3;
            this.lblErrMessage.Text = "Before JALDANIX can be installed you need to setup a VSIshare. To do this create a net" +
    "work share on a dedicated server.";
            this.lblErrMessage.Visible = false;
            // 
            // lblErrDescription
            // 
            this.lblErrDescription.AutoSize = true;
            this.lblErrDescription.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblErrDescription.ForeColor = System.Drawing.Color.Red;
            this.lblErrDescription.Location = new System.Drawing.Point(12, 175);
            this.lblErrDescription.Name = "lblErrDescription";
            this.lblErrDescription.Size = new System.Drawing.Size(139, 19);
            this.lblErrDescription.TabIndex = 2;
            this.lblErrDescription.Text = "Creating a VSIshare";
            this.lblErrDescription.Visible = false;
            // 
            // txtJALDANIXShare
            // 
            this.txtJALDANIXShare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtJALDANIXShare.Location = new System.Drawing.Point(15, 77);
            this.txtJALDANIXShare.Name = "txtJALDANIXShare";
            this.txtJALDANIXShare.Size = new System.Drawing.Size(486, 21);
            this.txtJALDANIXShare.TabIndex = 4;
            this.txtJALDANIXShare.SelectedValueChanged += new System.EventHandler(this.txtJALDANIXShare_SelectedValueChanged);
            this.txtJALDANIXShare.Leave += new System.EventHandler(this.txtJALDANIXShare_Leave);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(13, 13);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(488, 50);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "Select a fileshare to install the VSIshare. The installer will test if the filesh" +
    "are is writeable. Existing Login JALDANIX installations may be overwritten if needed." +
    " ";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(16, 326);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(213, 17);
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "Add shortcuts to VSIshare && Start Menu";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // wzdJalnoVioStep2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtJALDANIXShare);
            this.Controls.Add(this.lblErrMessage);
            this.Controls.Add(this.lblErrDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdJalnoVioStep2";
            this.Text = "wzdALStep2";
            this.Shown += new System.EventHandler(this.wzdJalnoVioStep2_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblErrMessage;
        private System.Windows.Forms.Label lblErrDescription;
        private System.Windows.Forms.ComboBox txtJALDANIXShare;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
