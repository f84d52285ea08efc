namespace JALDANIXTargetSetup.Forms.Wizards.VSItargetSetup
{
    partial class wzdJalnoVioStep3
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
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblHdr1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.prgInstallProgress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblWelcome.Location = new System.Drawing.Point(12, 32);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(489, 314);
            this.lblWelcome.TabIndex = 3;
            this.lblWelcome.Text = "The MideZa target installation is now running. Leaving the checkbox below checked will close the installer once the installation completes.";
            // 
            // lblHdr1
            // 
            this.lblHdr1.AutoSize = true;
            this.lblHdr1.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblHdr1.Location = new System.Drawing.Point(12, 9);
            this.lblHdr1.Name = "lblHdr1";
            this.lblHdr1.Size = new System.Drawing.Size(258, 13);
            this.lblHdr1.TabIndex = 2;
            this.lblHdr1.Text = "The MideZa target installation is now running.";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(15, 169);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(154, 17);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.Text = "Close wizard on completion";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // prgInstallProgress
            // 
            this.prgInstallProgress.Location = new System.Drawing.Point(13, 140);
            this.prgInstallProgress.Name = "prgInstallProgress";
            this.prgInstallProgress.Size = new System.Drawing.Size(488, 23);
            this.prgInstallProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgInstallProgress.TabIndex = 6;
            // 
            // wzdJalnoVioStep3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.prgInstallProgress);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.lblHdr1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdJalnoVioStep3";
            this.Text = "wzdALStep3";
            this.Shown += new System.EventHandler(this.wzdJalnoVioStep3_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblHdr1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ProgressBar prgInstallProgress;
    }
}
