/*
 * Draws an area chart of an integer series. The most recent values that fit are plotted 8 pixels
 * apart, right-aligned so the newest touches the right edge, and filled down to the bottom. The
 * vertical scale maps MaxValue to 10 pixels below the top. Three faint vertical grid lines, a
 * border and a rotated axis label in a 20-pixel strip on the left are drawn over the plot.
 * AddValue and SetValues keep MaxValue in step with the list and request a repaint, and OnPaint
 * recomputes all geometry each time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// Draws a Chart
    /// </summary>
    public class DashboardChart : UserControl
    {
        /// <summary>
        /// iVerticalLines counts the grid lines, iStep is the horizontal spacing in pixels between
        /// plotted values, and iVerticalSpace is the headroom kept above MaxValue.
        /// </summary>
        private const int iVerticalLines = 3;
        private const int iStep = 8;
        private const int iMaxValues = 2048;
        private const int iVerticalSpace = 10;
        public string textYAxis = "LogonYAxisS";
        
        /// <summary>
        /// Holds all the values
        /// </summary>
        private List<int> lValues = new List<int>();
        /// <summary>
        /// Largest value added since the last SetValues, or 0; it never goes below 0 and drives the
        /// vertical scale.
        /// </summary>
        private int MaxValue = 0;

        /// <summary>
        /// Set of Values
        /// </summary>
        public List<int> Values
        {
            // Returns the live list; changes made through it update neither MaxValue nor the
            // display, which AddValue and SetValues both do.
            get
            {
                return lValues;
            }
        }


        #region --------------------------- Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public DashboardChart()
        {
            InitializeComponent();
            // The whole control repaints on resize, as point positions and grid lines depend on
            // its size.
            ResizeRedraw = true;
        }

        /// <summary>
        /// Draws the Chart
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Remove 20 Pixels for the axis label
            int iLabelSpace = 20;

            

            // Create Graph Path & Calculate Values
            GraphicsPath gp = new GraphicsPath();
         
            // Number of points that fit across the plot width, plus one. Example: width 371 gives
            // ceil(351 / 8) + 1 = 45.
            int iBarCount = (int)Math.Ceiling((ClientRectangle.Width - iLabelSpace) / (double)iStep) + 1;

            int iStart = 0;
            int iBarsToDraw = iBarCount;
            if (iBarsToDraw > 0)
            {
                bool bFirstPoint = false;
                // With enough values, the last iBarCount are drawn from iStart so the last lands
                // on the right edge: 371 - 44 * 8 = 19. With n fewer values, an extra baseline
                // point at iStart opens the shape and the values follow at iStart + 8 up to iStart
                // + 8n, the width.
                if (lValues.Count >= iBarCount)
                {
                    iStart = ClientRectangle.Width - (iBarCount -1) * iStep;
                }
                else
                {
                    bFirstPoint = true;
                    iBarsToDraw = lValues.Count;
                    iStart = ClientRectangle.Width - lValues.Count * iStep;
                }

                float fScale = 1;
                // Maps MaxValue to height minus 10 pixels; with no positive value the scale stays
                // 1. Example: height 78 and MaxValue 136 give 0.5.
                if (MaxValue > 0)
                    fScale = (float)(ClientRectangle.Height - iVerticalSpace) / MaxValue;             

                gp.StartFigure();
                int iLength = bFirstPoint ? iBarsToDraw + 1 : iBarsToDraw;
                // Two extra points close the shape along the bottom: the bottom-right corner, then
                // back to the bottom at iStart.
                Point[] pPoints = new Point[iLength + 2];
                
                
                int iRun = bFirstPoint ? 1 : 0;
                if (bFirstPoint)
                {
                    pPoints[0] = new Point(iStart, ClientRectangle.Height);
                }

                for (int iRunGp = iRun; iRunGp < iBarsToDraw + iRun; iRunGp++)
                {
                    int iGpX = iRunGp;   
                    if (bFirstPoint)
                        iGpX = iRunGp - 1;

                    // The index takes the newest iBarsToDraw values, oldest first; heights round
                    // to even at midpoints and are measured up from the bottom edge.
                    int iValue = lValues[lValues.Count - iBarsToDraw + iGpX];
                    int iOutH = Convert.ToInt32(Math.Round((double)iValue * fScale, 0, MidpointRounding.ToEven));  
                    pPoints[iRunGp] = new Point(iStart + iRunGp * iStep, ClientRectangle.Height - iOutH); 

                    
                }

                
                pPoints[iLength] = new Point(ClientRectangle.Width, ClientRectangle.Height);
                pPoints[iLength + 1] = new Point(iStart, ClientRectangle.Height);
       
                gp.AddLines(pPoints);
                gp.CloseFigure();

                using (SolidBrush area = new SolidBrush(Color.FromArgb(76, 157, 195)))
                    g.FillPath(area, gp); 
            }
            gp.Dispose();
            
            #region ------------------ Draw Unterteilungslinien
            //Draw Unterteilungslinien
            g.SmoothingMode = SmoothingMode.Default;
            // Semi-transparent gray for the grid lines; the same pen is made opaque afterwards for
            // the border.
            Pen p = new Pen(Color.FromArgb(80,102,102,102));
            
            // LInien
            int iHorzSpacing = (ClientRectangle.Width - iLabelSpace) / (iVerticalLines + 1);
           
            // The grid lines split the area right of the label strip into four equal parts.
            // Example: width 371 gives spacing 87 and lines at x 107, 194 and 281.
            for (int i = 1; i <= iVerticalLines; i++)
            {
                g.DrawLine(p, i * iHorzSpacing + iLabelSpace,
                    0,
                    i * iHorzSpacing + iLabelSpace,
                    ClientRectangle.Height);


            }

            // Umrandung
            p.Color = Color.FromArgb(102,102,102);
            // The border starts after the label strip and is shrunk by the pen width so its right
            // and bottom edges stay inside the control.
            g.DrawRectangle(p, new Rectangle(iLabelSpace, 0, ClientRectangle.Width - (int)p.Width - iLabelSpace,
                ClientRectangle.Height - (int)p.Width));
            p.Dispose();
            #endregion ------------- Draw Unterteilungslinien

            #region ------------------ Draw Time label

            Brush b = new SolidBrush(Color.FromArgb(80, 102, 102, 102));
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            // Create a new Size variable with the size of the measured string.
            SizeF MeasuredSize = e.Graphics.MeasureString(textYAxis, Font);

            // Create a RectangleF with the dimensions of the whole control, not just the part being
            // repainted.
            RectangleF DrawArea = ClientRectangle;

            // Store the DrawArea size in a SizeF
            SizeF DrawAreaSize = DrawArea.Size;
            
            // Moving the origin to the bottom-left and rotating by -90 degrees lays the rectangle
            // along the left strip: its width is the control height and its height the 20-pixel
            // strip, so the label reads bottom to top, centred.
            g.TranslateTransform(0, DrawAreaSize.Height);
            g.RotateTransform(-90);
            g.DrawString(textYAxis, this.Font, b, new RectangleF(0,
                0, DrawAreaSize.Height, iLabelSpace), sf);

            // The transform is undone before the base paint runs.
            g.ResetTransform();
            b.Dispose();
            sf.Dispose();
            #endregion ------------- Draw Time label

            base.OnPaint(e);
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
            // DashboardChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "DashboardChart";
            this.Size = new System.Drawing.Size(371, 78);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion ------------------------ Designer generated code
        #region ---------------------- Public functions

        /// <summary>
        /// Adds a new Value to the Chart
        /// </summary>
        /// <param name="Value">Value</param>
        public void AddValue(int Value)
        {
            // MaxValue only rises here, so the scale shrinks to fit a new peak but does not grow
            // back.
            if (MaxValue < Value)
                MaxValue = Value;

            lValues.Add(Value);
            Invalidate();
        }
        /// <summary>
        /// Sets new values to the chart
        /// </summary>
        /// <param name="Values">Value List</param>
        public void SetValues(int[] Values)
        {
            // Rebuilds the list and recomputes MaxValue from the new values alone; an empty or
            // all-negative array leaves it at 0.
            lValues.Clear();
            MaxValue = 0;

            foreach (int Value in Values)
            {
                if (MaxValue < Value)
                    MaxValue = Value;
                lValues.Add(Value);
            }

            Invalidate();
        }

        /// <summary>
        /// Releases all resources used by the <see cref="T:System.ComponentModel.Component"/>.
        /// </summary>
        /// <param name="disposing">True, wenn unverwaltete und verwaltete Ressourcen freigegeben werden sollen; false, wenn nur unverwaltete Ressourcen freigegeben werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion ------------------- Public functions
    }
}
