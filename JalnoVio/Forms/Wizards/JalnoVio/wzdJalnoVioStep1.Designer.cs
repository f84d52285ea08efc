namespace JalnoVio.Forms.Wizards.JalnoVio
{
    partial class wzdJalnoVioStep1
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
            this.lblHdr1 = new System.Windows.Forms.Label();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.gbOpenApps = new System.Windows.Forms.GroupBox();
            this.btForceClose = new System.Windows.Forms.Button();
            this.tbOpenApps = new System.Windows.Forms.TextBox();
            this.gbOpenApps.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHdr1
            // 
            this.lblHdr1.AutoSize = true;
            this.lblHdr1.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblHdr1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblHdr1.Location = new System.Drawing.Point(12, 9);
            this.lblHdr1.Name = "lblHdr1";
            this.lblHdr1.Size = new System.Drawing.Size(233, 13);
            this.lblHdr1.TabIndex = 0;
            this.lblHdr1.Text = "Welcome to the Login JALDANIX data server setup";
            // 
            // lblWelcome
            // 
            this.lblWelcome.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblWelcome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblWelcome.Location = new System.Drawing.Point(12, 32);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(489, 314);
            this.lblWelcome.TabIndex = 1;
            this.lblWelcome.Text = "This wizard allows you to easily setup Login JALDANIX";
            // 
            // gbOpenApps
            // 
            this.gbOpenApps.Controls.Add(this.btForceClose);
            this.gbOpenApps.Controls.Add(this.tbOpenApps);
            this.gbOpenApps.Location = new System.Drawing.Point(15, 148);
            this.gbOpenApps.Name = "gbOpenApps";
            this.gbOpenApps.Size = new System.Drawing.Size(441, 156);
            this.gbOpenApps.TabIndex = 3;
            this.gbOpenApps.TabStop = false;
            this.gbOpenApps.Text = "Following applications must be closed before continuing";
            this.gbOpenApps.Visible = false;
            // 
            // btForceClose
            // 
            this.btForceClose.Location = new System.Drawing.Point(6, 102);
            this.btForceClose.Name = "btForceClose";
            this.btForceClose.Size = new System.Drawing.Size(75, 23);
            this.btForceClose.TabIndex = 1;
            this.btForceClose.Text = "Force Close";
            this.btForceClose.UseVisualStyleBackColor = true;
            this.btForceClose.Click += new System.EventHandler(this.btForceClose_Click);
            // 
            // tbOpenApps
            // 
            this.tbOpenApps.Location = new System.Drawing.Point(6, 29);
            this.tbOpenApps.Multiline = true;
            this.tbOpenApps.Name = "tbOpenApps";
            this.tbOpenApps.ReadOnly = true;
            this.tbOpenApps.Size = new System.Drawing.Size(429, 67);
            this.tbOpenApps.TabIndex = 0;
            // 
            // wzdJalnoVioStep1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.gbOpenApps);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.lblHdr1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdJalnoVioStep1";
            this.Text = "wzdALStep1";
            this.Shown += new System.EventHandler(this.wzdJalnoVioStep1_Shown);
            this.gbOpenApps.ResumeLayout(false);
            this.gbOpenApps.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblHdr1;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.GroupBox gbOpenApps;
        private System.Windows.Forms.Button btForceClose;
        private System.Windows.Forms.TextBox tbOpenApps;
    }
}
