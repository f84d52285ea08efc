namespace JALDANIXTargetSetup.Forms.Wizards.VSItargetSetup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wzdJalnoVioStep2));
            this.lblDescription = new System.Windows.Forms.Label();
            this.chkJava = new System.Windows.Forms.CheckBox();
            this.chkFlash = new System.Windows.Forms.CheckBox();
            this.chkReader = new System.Windows.Forms.CheckBox();
            this.chkDoroPDF = new System.Windows.Forms.CheckBox();
            this.lblErrMessage = new System.Windows.Forms.Label();
            this.lblErrDescription = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.chkRDPGROUP = new System.Windows.Forms.CheckBox();
            this.txtGroup = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(13, 13);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(488, 50);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = resources.GetString("lblDescription.Text");
            // 
            // chkJava
            // 
            this.chkJava.AutoSize = true;
            this.chkJava.Checked = true;
            this.chkJava.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkJava.Location = new System.Drawing.Point(17, 143);
            this.chkJava.Name = "chkJava";
            this.chkJava.Size = new System.Drawing.Size(79, 17);
            this.chkJava.TabIndex = 13;
            this.chkJava.Text = "Install Java";
            this.chkJava.UseVisualStyleBackColor = true;
            // 
            // chkFlash
            // 
            this.chkFlash.AutoSize = true;
            this.chkFlash.Checked = true;
            this.chkFlash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFlash.Location = new System.Drawing.Point(17, 116);
            this.chkFlash.Name = "chkFlash";
            this.chkFlash.Size = new System.Drawing.Size(115, 17);
            this.chkFlash.TabIndex = 12;
            this.chkFlash.Text = "Install Adobe Flash";
            this.chkFlash.UseVisualStyleBackColor = true;
            // 
            // chkReader
            // 
            this.chkReader.AutoSize = true;
            this.chkReader.Checked = true;
            this.chkReader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReader.Location = new System.Drawing.Point(17, 89);
            this.chkReader.Name = "chkReader";
            this.chkReader.Size = new System.Drawing.Size(125, 17);
            this.chkReader.TabIndex = 11;
            this.chkReader.Text = "Install Adobe Reader";
            this.chkReader.UseVisualStyleBackColor = true;
            // 
            // chkDoroPDF
            // 
            this.chkDoroPDF.AutoSize = true;
            this.chkDoroPDF.Checked = true;
            this.chkDoroPDF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDoroPDF.Location = new System.Drawing.Point(17, 63);
            this.chkDoroPDF.Name = "chkDoroPDF";
            this.chkDoroPDF.Size = new System.Drawing.Size(100, 17);
            this.chkDoroPDF.TabIndex = 10;
            this.chkDoroPDF.Text = "Install DoroPDF";
            this.chkDoroPDF.UseVisualStyleBackColor = true;
            // 
            // lblErrMessage
            // 
            this.lblErrMessage.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrMessage.Location = new System.Drawing.Point(12, 291);
            this.lblErrMessage.Name = "lblErrMessage";
            this.lblErrMessage.Size = new System.Drawing.Size(489, 31);
            this.lblErrMessage.TabIndex = 20;
            this.lblErrMessage.Text = "Before JALDANIX can be installed you need to setup a JALDANIX share. To do this create a network share on a dedicated server.";
            this.lblErrMessage.Visible = false;
            // 
            // lblErrDescription
            // 
            this.lblErrDescription.AutoSize = true;
            this.lblErrDescription.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblErrDescription.ForeColor = System.Drawing.Color.Red;
            this.lblErrDescription.Location = new System.Drawing.Point(12, 268);
            this.lblErrDescription.Name = "lblErrDescription";
            this.lblErrDescription.Size = new System.Drawing.Size(143, 19);
            this.lblErrDescription.TabIndex = 19;
            this.lblErrDescription.Text = "Creating a JALDANIX share";
            this.lblErrDescription.Visible = false;
            // 
            // chkRDPGROUP
            // 
            this.chkRDPGROUP.AutoSize = true;
            this.chkRDPGROUP.Checked = true;
            this.chkRDPGROUP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRDPGROUP.Location = new System.Drawing.Point(135, 180);
            this.chkRDPGROUP.Name = "chkRDPGROUP";
            this.chkRDPGROUP.Size = new System.Drawing.Size(217, 17);
            this.chkRDPGROUP.TabIndex = 16;
            this.chkRDPGROUP.Text = "Add MideZa group to local RDP group";
            this.chkRDPGROUP.UseVisualStyleBackColor = true;
            this.chkRDPGROUP.CheckedChanged += new System.EventHandler(this.chkRDPGROUP_CheckedChanged);
            // 
            // txtGroup
            // 
            this.txtGroup.Location = new System.Drawing.Point(15, 178);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(114, 20);
            this.txtGroup.TabIndex = 21;
            // 
            // wzdJalnoVioStep2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.txtGroup);
            this.Controls.Add(this.lblErrMessage);
            this.Controls.Add(this.lblErrDescription);
            this.Controls.Add(this.chkRDPGROUP);
            this.Controls.Add(this.chkJava);
            this.Controls.Add(this.chkFlash);
            this.Controls.Add(this.chkReader);
            this.Controls.Add(this.chkDoroPDF);
            this.Controls.Add(this.lblDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdJalnoVioStep2";
            this.Text = "wzdALStep2";
            this.Shown += new System.EventHandler(this.wzdJalnoVioStep2_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.CheckBox chkJava;
        public System.Windows.Forms.CheckBox chkFlash;
        public System.Windows.Forms.CheckBox chkReader;
        public System.Windows.Forms.CheckBox chkDoroPDF;
        public System.Windows.Forms.Label lblErrMessage;
        public System.Windows.Forms.Label lblErrDescription;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        public System.Windows.Forms.CheckBox chkRDPGROUP;
        public System.Windows.Forms.TextBox txtGroup;
    }
}
