/*
 * Draws a flat horizontal progress bar: a filled part in ProgressbarForeColor, a small gap, then
 * the remainder in ProgressbarBackColor. It can also show a percentage column on the right and a
 * text row underneath for Minimum, Maximum and Value. The Minimum setter raises negative input to
 * 0, and the range setters together keep Minimum <= Value <= Maximum. Every property change
 * requests a repaint, and OnPaint recomputes all geometry from the fields each time. The cached
 * text sizes and the bHasTextSize flag link painting to the Value setter. When the cache is valid
 * and the range is not empty, that setter repaints only the strip of the bar that changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

namespace Login.ControlLibrary
{
    [ToolboxBitmap(typeof(ProgressBar))]
    public class CleanProgressBar : UserControl
    {
        /// <summary>
        /// Whitespace between Bar and Text
        /// </summary>
        private const int iTextSpace = 5;
        /// <summary>
        /// Whitespace need for redrawing the border when changing the bar value
        /// </summary>
        private const int iRedrawBorder = 5;

        /// <summary>
        /// sTextSize is the measured size of "100%", used to reserve the percentage column and by
        /// the Value setter to size its invalidation rectangles; sAbsTextSize is the size of the
        /// bottom text as measured at the last paint.
        /// </summary>
        private SizeF sTextSize = new SizeF(0, 0);
        private SizeF sAbsTextSize = new SizeF(0, 0);
        /// <summary>
        /// True once sTextSize has been measured in OnFontChanged or OnPaint; the
        /// ShowAbsoluteValues, Maximum and Minimum setters clear it, so the next Value change
        /// repaints the whole control instead of a strip.
        /// </summary>
        private bool bHasTextSize = false;

        /// <summary>
        /// Absolute values: 10/100
        /// When "true" -> It will display  Minimum and Maximum
        /// </summary>
        private bool bShowAbsoluteValues = false;

        /// <summary>
        /// Percentage: 10%
        /// </summary>
        private bool bShowPercentage = false;
        /// <summary>
        /// Value will be displayed. In portion with the Max value
        /// Example: if Maximum == 100
        /// The 50 is displayed at as 50/100 or 50%
        /// </summary>
        private bool bShowValue = false;

        /// <summary>
        /// Range and position; the setters below keep iMinimum &lt;= iValue &lt;= iMaximum.
        /// </summary>
        private int iMaximum = 100;
        private int iMinimum = 0;
        private int iValue = 0;

        private Color cProgressbarBackColor = Color.FromArgb(199, 199, 199);
        private Color cProgressbarForeColor = Color.FromArgb(2, 69, 99);
        /// <summary>
        /// Gap in pixels between the filled part and the remainder, drawn only when the filled part
        /// is not empty.
        /// </summary>
        private int iProgressBarInnerSpace = 2;

        private System.ComponentModel.IContainer components = null;
        #region --------------------------- Properties

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowAbsoluteValues
        {
            get
            {
                return bShowAbsoluteValues;
            }
            set
            {
                bShowAbsoluteValues = value;
                bHasTextSize = false;
                Invalidate();
            }
        }
        public void ResetShowAbsoluteValues()
        {
            ShowAbsoluteValues = false;
            
        }
        /// <summary>
        /// Designer serialization hook found by naming convention: the property is written only
        /// when it is true, i.e. differs from the default false.
        /// </summary>
        public bool ShouldSerializeShowAbsoluteValues()
        {
            return ShowAbsoluteValues;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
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
        [DefaultValue(false)]
        public bool ShowValue
        {
            get
            {
                return bShowValue;
            }
            set
            {
                bShowValue = value;
                Invalidate();
            }
        }
        public void ResetShowValue()
        {
            bShowValue = false;
        }
        public bool ShouldSerializeShowValue()
        {
            return bShowValue;
        }

        [DefaultValue(100)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Maximum
        {
            get
            {
                return iMaximum;
            }
            set
            {
                // Lowering Maximum below Minimum drags Minimum down with it, keeping Minimum <=
                // Maximum, and a Value above the new Maximum is lowered to it.
                if (value < iMinimum)
                    iMinimum = value;
                iMaximum = value;
                if (iValue > value)
                    iValue = value;

                // The bottom text includes Maximum and the bar scale depends on the range, so the
                // next Value change must repaint everything.
                bHasTextSize = false;
                Invalidate();
            }
        }
        public void ResetMaximum()
        {
            Maximum = 100;
        }
        public bool ShouldSerializeMaximum()
        {
            // Only a Maximum other than 100 is written by the designer.
            return Maximum != 100;
        }

        [DefaultValue(0)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Minimum
        {
            get
            {
                return iMinimum;
            }
            set
            {
                // Negative input becomes 0; a Minimum above Maximum pushes Maximum up to it, and a
                // Value below the new Minimum is raised to it. Example: Minimum set to 150 with
                // Maximum 100 and Value 40 leaves all three at 150.
                if (value < 0)
                    value = 0;
                if (value > iMaximum)
                    iMaximum = value;
                iMinimum = value;

                if (!(iValue >= iMinimum))
                    iValue = value;

                bHasTextSize = false;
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
                // Value is clamped into [Minimum, Maximum]; with 0..100, setting 130 stores 100
                // and setting -5 stores 0.
                int iOldValue = iValue;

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


                // A partial repaint needs the cached text width and a non-zero range for the two
                // fractions below; otherwise the whole control is invalidated.
                if (bHasTextSize && iMaximum > iMinimum)
                {
                    float fOldPercent = (float)(iOldValue - iMinimum) / (iMaximum - iMinimum);
                    float fNewPercent = (float)(iValue - iMinimum) / (iMaximum - iMinimum);
                    // The strip is measured against the bar width less the "100%" text width when
                    // the percentage column is shown.
                    int iWidth = ClientRectangle.Width;
                   
                        if (bShowPercentage)
                            iWidth -= (int)sTextSize.Width;

                        int iOldX = (int)(iWidth * fOldPercent);
                        int iNewX = (int)(iWidth * fNewPercent);

                        // Both ends are widened by iRedrawBorder so the edge and gap between
                        // filled and empty parts are repainted. Example: width 200, text width 30,
                        // range 0..100, Value 20 to 50: old x 34, new x 85, widened to 29 and 90,
                        // so a 61-pixel strip from x 29 is invalidated.
                        if (iValue < iOldValue)
                        {
                            iOldX += iRedrawBorder;
                            iNewX -= iRedrawBorder;
                        }
                        else
                        {
                            iOldX -= iRedrawBorder;
                            iNewX += iRedrawBorder;
                        }

                        // Create Bar Rectangle and only invalidate it

                        Rectangle rBar = new Rectangle(Math.Min(iOldX, iNewX), 0, Math.Abs(iNewX - iOldX), ClientRectangle.Height);
                        Invalidate(rBar);

                        // Redraw Percentage Location
                        if (bShowPercentage)
                        {
                            // The percentage text changes with every value, so its column at the
                            // right edge is invalidated as well.
                            Rectangle rPercent = new Rectangle((ClientRectangle.Width - (int)sTextSize.Width), 0, (int)sTextSize.Width, ClientRectangle.Height);
                            Invalidate(rPercent);
                        }

                        if (bShowValue)
                        {
                            // Uses the height measured at the last paint. It stays zero until the
                            // value text has been painted once. The whole strip under the bar is
                            // repainted, as the text ends left of the percentage column and may grow.
                            if (sAbsTextSize.Width > 0)
                            {
                                Rectangle rAbsText = new Rectangle(0, ClientRectangle.Height - (int)sAbsTextSize.Height, ClientRectangle.Width, (int)sAbsTextSize.Height);
                                Invalidate(rAbsText);
                            }
                        }
                }
                else
                {
                    // Without a cached text size, or with an empty range, the whole control is
                    // repainted.
                    Invalidate();
                }
            }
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
        /// <summary>
        /// Reset and ShouldSerialize compare against the same color as the field initializer, so
        /// the default color is not written by the designer.
        /// </summary>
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


        #region Events
        public CleanProgressBar()
        {
            InitializeComponent();            
        }
        protected override void OnFontChanged(EventArgs e)
        {
            // Measures "100%", the longest text the percentage can take since Value stays within
            // the range, and marks the cache valid before a full repaint.
            using (Graphics g = CreateGraphics())
                sTextSize = g.MeasureString("100%", Font);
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
            Graphics g = e.Graphics;
            // An empty range (Maximum equal to Minimum) shows an empty bar.
            float fPercent = iMaximum > iMinimum ? (float)(iValue - iMinimum) / (iMaximum - iMinimum) : 0;


            // Width reserved on the right for the percentage column, and heights the text takes
            // from the bar; all stay zero while that text is hidden.
            int iPercentSpace = 0;
            int iHeightPercent = 0;
            int iHeightAbsolute = 0;
            
            #region --------------------------- Draw Percent Text
            if (bShowPercentage)
            {
                // A valid cached size is reused as is; the flag is set afterwards so later Value
                // changes can repaint partially.
                if (!bHasTextSize)
                    sTextSize = g.MeasureString("100%", Font);
                
                iPercentSpace = (int)sTextSize.Width + iTextSpace;
                iHeightPercent = (int)sTextSize.Height;
            }
            bHasTextSize = true;
            #endregion ------------------------ Draw Percent Text

            #region --------------------------- Draw Absolute Text
            String sAbsString;
            // The bottom row height comes from "Value / Maximum" when ShowValue is on, else from
            // Maximum alone; with ShowAbsoluteValues on, this measured width also positions the
            // right-hand text, which is the same string.
            if (bShowAbsoluteValues || bShowValue)
            {
                sAbsString = iMaximum.ToString();
                if (bShowValue)
                    sAbsString = iValue.ToString() + " / " + sAbsString;

                sAbsTextSize = g.MeasureString(sAbsString, Font);
                iHeightAbsolute = (int)sAbsTextSize.Height;
            }
            #endregion ------------------------ Draw Absolute Text

            // The filled part starts at the left edge and spans fPercent of the width left after
            // the percentage column; both bars stop above the text row. Example: width 200, no
            // text, fPercent 0.5, inner space 2: filled 0 to 100, remainder from x 102 with width
            // 98.
            Rectangle rForeBar = ClientRectangle;
            rForeBar.Width = (int)((rForeBar.Width - iPercentSpace) * fPercent);
            rForeBar.Height = rForeBar.Height - iHeightAbsolute;

            int iInnerBarX = 0;
            // The gap appears only once something is filled, so an empty bar shows the remainder
            // from x 0.
            if (fPercent > 0)
                iInnerBarX = iProgressBarInnerSpace;

            Rectangle rBackBar = new Rectangle(rForeBar.Width + iInnerBarX, 0, ClientRectangle.Width - rForeBar.Width - iInnerBarX - iPercentSpace, ClientRectangle.Height - iHeightAbsolute);

            // Fill Progressbars
            SolidBrush b = new SolidBrush(cProgressbarForeColor);
            g.FillRectangle(b, rForeBar);
            b.Color = cProgressbarBackColor;

            g.FillRectangle(b, rBackBar);

            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            
            #region --------------------------- Draw Percent Text
            if (bShowPercentage)
            {
                // The percentage is truncated, so 99.9% shows as 99%, and it is drawn
                // right-aligned in the reserved column above the text row.
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                TextRenderer.DrawText(g, ((int)(fPercent * 100)).ToString() + "%", Font,
                new Rectangle(new Point(ClientRectangle.Width - iPercentSpace, (int)((ClientRectangle.Height - iHeightAbsolute) / 2f - iHeightPercent / 2f)), new Size(iPercentSpace, ClientRectangle.Height - iHeightAbsolute)),
                ForeColor, flags);
            }
            #endregion ------------------------ Draw Percent Text

            #region --------------------------- Draw Absolute Text
            if (bShowAbsoluteValues || bShowValue)
            {
                // With absolute values, Minimum goes at the bottom left and Maximum, or "Value /
                // Maximum", ends at the left edge of the percentage column; with only ShowValue,
                // just the Value number is right-aligned there, measured on its own.
                if(bShowAbsoluteValues)
                {
                    TextRenderer.DrawText(g, iMinimum.ToString(), Font,
                    new Point(0, ClientRectangle.Height - iHeightAbsolute),
                    ForeColor);

                    String s = iMaximum.ToString();
                    if(bShowValue)
                        s = iValue.ToString() + " / " + s;

                    TextRenderer.DrawText(g, s, Font,
                    new Point(ClientRectangle.Width - iPercentSpace - (int)sAbsTextSize.Width, ClientRectangle.Height - iHeightAbsolute),
                    ForeColor);
                }
                else
                    TextRenderer.DrawText(g, iValue.ToString(), Font,
                    new Point(ClientRectangle.Width - iPercentSpace - (int)g.MeasureString(iValue.ToString(), Font).Width, ClientRectangle.Height - iHeightAbsolute),
                    ForeColor);
            }

            #endregion ------------------------ Draw Absolute Text
            b.Dispose();
            
        }
        #endregion Events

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
            // CleanProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DimGray;
            this.Name = "CleanProgressBar";
            this.Size = new System.Drawing.Size(200, 9);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion ----------------------- Designer generated code
    }
}
