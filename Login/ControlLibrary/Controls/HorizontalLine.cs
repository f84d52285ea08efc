/*
 * Draws one horizontal line in ForeColor, placed at the top padding and inset by the left and
 * right padding, on a transparent background.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Login.ControlLibrary.Controls
{

    public class HorizontalLine : UserControl
    {
	    int iLineSize = 1;
        private IContainer components = null;

        public HorizontalLine()
        {
            // Height is one pixel of line plus the vertical padding. With the designer padding of
            // 2 and 2, that gives 5, matching the size set in InitializeComponent.
            Height = iLineSize + Padding.Bottom + Padding.Top;
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Pen aPen = new Pen(ForeColor);
		    aPen.Width = iLineSize;
           
			// The line is inset by the left and right padding. With width 200 and padding of 10
			// each, it runs from 10 to 190.
			e.Graphics.DrawLine(aPen, new Point(Padding.Left, Padding.Top), new Point(ClientRectangle.Width - Padding.Right, Padding.Top));
			aPen.Dispose();

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.FromArgb(204, 204, 204);
            this.Name = "HorizontalLine";
            this.Padding = new Padding(0, 2, 0, 2);
            this.Size = new Size(200, 5);
            this.ResumeLayout(false);
        }
    }
}
