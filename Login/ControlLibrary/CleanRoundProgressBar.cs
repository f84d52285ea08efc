/*
 * Draws a circular progress ring: the band between two concentric ellipses is filled clockwise
 * from the top in ProgressbarForeColor for the completed fraction and in ProgressbarBackColor for
 * the rest, with a small angular gap between them. When ShowPercentage is on, the ring is inset to
 * leave a margin. The percentage text is then placed just outside the ring at the end of the
 * filled arc, so it travels around the ring as Value changes. The range setters clamp as in a
 * linear bar, and every property change requests a full repaint. rTextBox carries the measured
 * text size from OnFontChanged or OnPaint into text placement, and its location is recomputed on
 * each paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Login.ControlLibrary
{
    [ToolboxBitmap(typeof(ProgressBar))]
    public class CleanRoundProgressBar : UserControl
    {
        /// <summary>
        /// Whitespace between Bar and Text
        /// </summary>
        private const int iTextSpace = 10;
        /// <summary>
        /// Whitespace need for redrawing the border when changing the bar value
        /// </summary>
        private const int iRedrawBorder = 5;
        
        
        /// <summary>
        /// Size holds the measured "%100%" text; Location is overwritten on each paint with where
        /// the percentage is drawn.
        /// </summary>
        private Rectangle rTextBox = new Rectangle();
        /// <summary>
        /// Becomes true after OnFontChanged or the first paint, after which OnPaint reuses the size
        /// cached in rTextBox.
        /// </summary>
        private bool bHasTextSize = false;
        /// <summary>
        /// Percentage: 10%
        /// </summary>
        private bool bShowPercentage = false;

        private int iMaximum = 100;
        private int iMinimum = 0;
        private int iValue = 0;
        /// <summary>
        /// Thickness of the ring band in pixels: the inner ellipse is inset this much from the
        /// outer one on each side.
        /// </summary>
        private int iBarSize = 10;
        private Color cProgressbarBackColor = Color.FromArgb(199, 199, 199);
        private Color cProgressbarForeColor = Color.FromArgb(2, 69, 99);
        /// <summary>
        /// Angular gap in degrees between the filled arc and the remainder, applied at both ends of
        /// the remainder.
        /// </summary>
        private int iProgressBarInnerSpace = 2;

        private System.ComponentModel.IContainer components = null;
        #region --------------------------- Properties
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowPercentage
        {
            get
            {
                return bShowPercentage;
            }
            set
            {
                bShowPercentage = value;
                Invalidate();
            }
        }
        public void ResetShowPercentage()
        {
            ShowPercentage = false;
        }
        public bool ShouldSerializeShowPercentage()
        {
            return ShowPercentage;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(100)]
        public int Maximum
        {
            get
            {
                return iMaximum;
            }
            set
            {
                // Lowering Maximum below Minimum drags Minimum down with it, and a Value above
                // the new Maximum is lowered to it.
                if (value < iMinimum)
                    iMinimum = value;
                iMaximum = value;
                if (iValue > value)
                    iValue = value;

                Invalidate();
            }
        }
        public void ResetMaximum()
        {
            Maximum = 100;
        }
        public bool ShouldSerializeMaximum()
        {
            return Maximum != 100;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0)]
        public int Minimum
        {
            get
            {
                return iMinimum;
            }
            set
            {
                // Negative input becomes 0; a Minimum above Maximum raises Maximum to it, and a
                // Value below it is raised to it.
                if (value < 0)
                    value = 0;
                if (value > iMaximum)
                    iMaximum = value;
                iMinimum = value;

                if (!(iValue >= iMinimum))
                    iValue = value;

                Invalidate();
            }
        }
        public void ResetMinimum()
        {
            Minimum = 0;
        }
        public bool ShouldSerializeMinimum()
        {
            return Minimum != 0;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0)]
        public int Value
        {
            get
            {
                return iValue;
            }
            set
            {
                int iOldValue = iValue;

                // Clamped into [Minimum, Maximum]; with 0..100, setting 250 stores 100.
                if (value < Minimum)
                {
                    iValue = Minimum;
                }
                else if (value > Maximum)
                {
                    iValue = Maximum;
                }
                else
                    iValue = value;


                if (bHasTextSize)
                {
                    Invalidate();
                }
                else
                {
                    Invalidate();
                }
            }
        }

        [DefaultValue(10)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int BarSize
        {
            get
            {
                return iBarSize;
            }
            set
            {
                iBarSize = value;
                Invalidate();
            }
        }
        public void ResetBarSize()
        {
            // iTextSpace is 10, the same number as the DefaultValue, so a reset returns the band
            // to 10 pixels.
            BarSize = iTextSpace;
        }
        public bool ShouldSerializeBarSize()
        {
            return BarSize != iTextSpace;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ProgressbarBackColor
        {
            get
            {
                return cProgressbarBackColor;
            }
            set
            {
                cProgressbarBackColor = value;
                Invalidate();
            }
        }
        public void ResetProgressbarBackColor()
        {
            ProgressbarBackColor = Color.FromArgb(199, 199, 199);
        }
        public bool ShouldSerializeProgressbarBackColor()
        {
            return !ProgressbarBackColor.Equals(Color.FromArgb(199, 199, 199));
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ProgressbarForeColor
        {
            get
            {
                return cProgressbarForeColor;
            }
            set
            {
                cProgressbarForeColor = value;
                Invalidate();
            }
        }
        public void ResetProgressbarForeColor()
        {
            ProgressbarForeColor = Color.FromArgb(2, 69, 99);
        }
        public bool ShouldSerializeProgressbarForeColor()
        {
            return !ProgressbarForeColor.Equals(Color.FromArgb(2, 69, 99));
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(2)]
        public int ProgressBarInnerSpace
        {
            get
            {
                return iProgressBarInnerSpace;
            }
            set
            {
                iProgressBarInnerSpace = value;
                Invalidate();
            }
        }
        public void ResetProgressBarInnerSpace()
        {
            ProgressBarInnerSpace = 2;
        }
        public bool ShouldSerializeProgressBarInnerSpace()
        {
            return ProgressBarInnerSpace != 2;
        }

        #endregion ----------------------- Properties
        #region ------------------- Events
        
        public CleanRoundProgressBar()
        {
            InitializeComponent();
        }
        protected override void OnFontChanged(EventArgs e)
        {
            SizeF t;
            using (Graphics g = CreateGraphics())
                t = g.MeasureString("%100%", Font);
            rTextBox.Width = (int)t.Width;
            rTextBox.Height = (int)t.Height;
            bHasTextSize = true;
            Invalidate();
            base.OnFontChanged(e);
        }
        protected override void OnResize(EventArgs e)
        {
            Invalidate();
            base.OnResize(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // An empty range (Maximum equal to Minimum) shows an empty ring.
            float fPercent = iMaximum > iMinimum ? (float)(iValue - iMinimum) / (iMaximum - iMinimum) : 0;
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            int iPercentSpace = 0;
            int iHeightPercent = 0;
            
            // With the percentage on, the ring is inset on every side by the text width plus
            // iTextSpace so the text fits around it.
            if (bShowPercentage)
            {
                if (!bHasTextSize)
                {
                    SizeF t = g.MeasureString("%100%", Font);
                    rTextBox.Width = (int)t.Width;
                    rTextBox.Height = (int)t.Height;
                }
                iPercentSpace = rTextBox.Width + iTextSpace;
                iHeightPercent = rTextBox.Height + iTextSpace;
            }
            
            bHasTextSize = true;


            // Outer ellipse of the band, inset by iPercentSpace; the inner one is inset by a
            // further iBarSize. Example: a 100x92 control with no percentage and BarSize 10 gives
            // outer 0,0,100,92 and inner 10,10,80,72.
            Rectangle rForeBarOuter = new Rectangle(iPercentSpace, iPercentSpace, ClientRectangle.Width - iPercentSpace * 2, ClientRectangle.Height - iPercentSpace * 2);
            Rectangle rForeBarInner = new Rectangle(iBarSize + iPercentSpace, iBarSize + iPercentSpace, ClientRectangle.Width - (iBarSize + iPercentSpace) * 2, ClientRectangle.Height - (iBarSize + iPercentSpace) * 2);
            
            // Sweep in degrees, truncated; fPercent 0.25 gives 90.
            int iUsedAngle = (int)(360 * fPercent);
            
            // The filled slice runs clockwise along the outer ellipse from 270 degrees, the top,
            // since GDI+ angles go clockwise from the positive x axis, then back along the inner
            // ellipse, and is closed. Example: a 90-degree sweep fills the top-right quarter.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddArc(rForeBarOuter, 270, iUsedAngle);
            path.AddArc(rForeBarInner, 270 + iUsedAngle, iUsedAngle * -1);
            path.CloseFigure();

            using (Brush fore = new System.Drawing.SolidBrush(ProgressbarForeColor))
                g.FillPath(fore, path);
            
            // Draw BackColor if not reached the max value
            if (iUsedAngle < 360 - iProgressBarInnerSpace)
            {
                // The remainder starts iOffset degrees past the filled arc and ends iOffset
                // degrees before the top, so the gap shows on both sides. Example: sweep 90, inner
                // space 2: outer arc from 362 over 266 degrees, inner arc back from 268 over -266.
                // With nothing filled, it is a full ring with no gap.
                int iOffset = 0;
                if (iUsedAngle > 0)
                    iOffset = iProgressBarInnerSpace;
                System.Drawing.Drawing2D.GraphicsPath bppath = new System.Drawing.Drawing2D.GraphicsPath();

                bppath.AddArc(rForeBarOuter, 270 + iUsedAngle + iOffset, 360 - iUsedAngle - iOffset * 2);
                bppath.AddArc(rForeBarInner, 270 - iOffset, (360 - iUsedAngle - iOffset * 2) * -1);
                bppath.CloseFigure();

                using (Brush back = new System.Drawing.SolidBrush(ProgressbarBackColor))
                    g.FillPath(back, bppath);
                bppath.Dispose();
            }
            
            #region --------------------------- Draw Percent Text
            if (bShowPercentage)
            {
                // The text centre lies on a circle through the end of the filled arc, half a text
                // width outside the outer ellipse, around the control centre. Example: at 0% the
                // angle is 270, cos is 0 and sin is -1, so the box sits centred above the ring.
                int iAngle = iUsedAngle + 270;
                
                int iRectRadius = rTextBox.Width / 2;

                double X = Math.Cos(DegreeToRadian(iAngle)) * (rForeBarOuter.Width / 2 + iRectRadius) + ClientRectangle.Width / 2;
                double Y = Math.Sin(DegreeToRadian(iAngle)) * (rForeBarOuter.Height / 2 + iRectRadius) + ClientRectangle.Height / 2;

                // Shift from the box centre to its top-left corner.
                X -= rTextBox.Width / 2;
                Y -= rTextBox.Height / 2;
    
                rTextBox.Location = new System.Drawing.Point((int)X, (int)Y);

                // The percentage truncates toward zero, so 49.9% shows as 49%.
                TextRenderer.DrawText(g, ((int)(fPercent * 100)).ToString() + "%", Font,
                                    rTextBox,
                                    ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                            
            }
            #endregion ------------------------ Draw Percent Text

            path.Dispose();

        }

        #region -------------------------------- Radian and Angle functions

        /// <summary>
        /// Degrees to radians: 180 gives pi.
        /// </summary>
        private double DegreeToRadian(int Angle)
        {
            return (Math.PI * Angle) / 180.0;
        }
        /// <summary>
        /// Radians to degrees, truncated toward zero by the int cast: pi/2 gives 90.
        /// </summary>
        private int RadianToDegree(double Angle)
        {
            return (int)(Angle * (180.0 / Math.PI));
        }
        #endregion ----------------------------- Radian and Angle functions
        #endregion ------------------------ Events

        #region --------------------------- Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CleanRoundProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DimGray;
            this.Name = "CleanRoundProgressBar";
            this.Size = new System.Drawing.Size(100, 92);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion ------------------------ Designer generated code
    }
}
