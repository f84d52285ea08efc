/*
 * Draws one owner-painted sub-menu entry: an optional icon near the left, the caption from x 30,
 * and a light highlight over a hit area that leaves a 5-pixel strip free on the right. The
 * highlight is painted while the pointer is over that area or while Active is set, and Active also
 * makes the caption bold. The hit area is a GraphicsPath that the constructor fills and OnResize
 * rebuilds. OnMouseMove tests against it to set MouseOver and the hand cursor, and each state
 * setter calls Invalidate so that OnPaint redraws. ParentIndex is only stored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Login.ControlLibrary.Controls
{
    [DesignTimeVisible(false)]
    public class SubMenuItem : UserControl
    {
        // Private Properties
        #region Private Properties

        private bool bMouseOver = false;
        /// <summary>
        /// Set through Active; it keeps the highlight on and the caption bold whatever the pointer
        /// does.
        /// </summary>
        private bool bActive = false;
        private Image iIcon = null;

        /// <summary>
        /// Used only as the icon's left offset. Icons are drawn at x 10 and centred vertically, so
        /// a 16-pixel icon in a 25-pixel item sits at y (25-16)/2 = 4.
        /// </summary>
        private const int iArrowHeight = 10;
        private const int iArrowWidth = 5;
        /// <summary>
        /// Left edge of the caption box, which leaves room for the icon.
        /// </summary>
        private const int iTextX = 30;
        private int iParentIndex;

        #endregion Private Properties


        private System.ComponentModel.IContainer components = null;

        // Constructor(s)
        #region Constructors

        public SubMenuItem()
        {
            // Setting the size runs OnResize while the path still has no points, so OnResize skips
            // it and the AddRectangle below builds it, 150 by 25 at this size.
            this.Width = 155;
            this.Height = 25;
            this.Font = new Font("Segoe UI", 8, FontStyle.Regular, GraphicsUnit.Point);
            pMouseArea.AddRectangle(new Rectangle(0, 0, this.ClientRectangle.Width - iArrowWidth, this.ClientRectangle.Height));
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
        }

        #endregion Constructors


        // Design Serialisation
        #region Public Properties

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public override string Text
        {
            // Auto-property: the value is kept here and never passed to the base Text, and OnPaint
            // draws this value.
            get;
            set;
        }

        #endregion Public Properties

        // Private Properties
        #region Private Properties

        private bool MouseOver
        {
            get { return bMouseOver; }
            set
            {
                //Assign New Mouse Over Value
                bMouseOver = value;

                //Redraw Control
                this.Invalidate();
            }
        }

        #endregion Private Properties

        /// <summary>
        /// Field initializers run before the constructor body, so this path already exists when the
        /// constructor's size changes reach OnResize.
        /// </summary>
        private GraphicsPath pMouseArea = new GraphicsPath();
        public bool Active
        {
            get { return bActive; }
            set
            {
                //Assign New Active Value
                bActive = value;

                //Redraw Control
                this.Invalidate();
            }
        }

        public Image Icon
        {
            get { return iIcon; }
            set
            {
                //Assign New Icon Value
                iIcon = value;

                //Redraw Control
                this.Invalidate();
            }
        }

        /// <summary>
        /// Only stored; nothing in this class reads it.
        /// </summary>
        public int ParentIndex
        {
            get { return iParentIndex; }
            set { iParentIndex = value; }
        }

        // Paint Event
        #region Paint Event

        protected override void OnPaint(PaintEventArgs e)
        {
            //Setup Graphics Object
            Graphics g = e.Graphics;

            //Define Colours
            Color cText = Color.FromArgb(102, 102, 102);

            //Check if Mouse Over or Active is True
            if (bMouseOver || bActive)
                using (SolidBrush highlight = new SolidBrush(Color.FromArgb(252, 232, 197)))
                    g.FillPath(highlight, pMouseArea);

            //Check if Icon Exists
            if (iIcon != null)
                g.DrawImage(iIcon, new Point(iArrowHeight, (this.Height - iIcon.Size.Height) / 2));

            //Draw Menu Text
            StringFormat sf = new StringFormat();
            // The caption box runs from x 30 to the right edge, 125 pixels at a width of 155, with
            // the text centred vertically.
            sf.LineAlignment = StringAlignment.Center;
            // Active draws with a bold copy of the font made for this paint; the check below
            // disposes only that copy and never the control's own Font.
            var f = bActive ? new Font(this.Font, FontStyle.Bold) : this.Font;
            using (SolidBrush text = new SolidBrush(cText))
                g.DrawString(this.Text, f, text, new RectangleF(iTextX, 0, this.ClientRectangle.Width - iTextX, this.ClientRectangle.Height), sf);
            sf.Dispose();
            if (f != this.Font)
                f.Dispose();


            // Raises the Paint event for any handlers after the drawing above.
            base.OnPaint(e);
        }

        #endregion Paint Evemt

        protected override void OnResize(EventArgs e)
        {
            // Once the constructor has built it, the hover area follows the size, such as the one
            // the menu's layout gives.
            if (pMouseArea.PointCount > 0)
            {
                pMouseArea.Reset();
                pMouseArea.AddRectangle(new Rectangle(0, 0, this.ClientRectangle.Width - iArrowWidth, this.ClientRectangle.Height));
            }
            base.OnResize(e);
        }

        // Mouse Control
        #region Mouse Control

        protected override void OnMouseMove(MouseEventArgs e)
        {
            //Check if Mouse Over
            if (pMouseArea.IsVisible(e.X, e.Y))
            {
                // Unlike MainMenuItem, hover is tracked even while Active. Only crossing the edge
                // of the hit area changes the cursor and repaints.
                if (!MouseOver)
                {
                    this.Cursor = Cursors.Hand;
                    MouseOver = true;
                }
            }
            else if (MouseOver)
            {
                this.Cursor = Cursors.Default;
                MouseOver = false;
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Repaints only if hover was on.
            if (MouseOver)
            {
                this.Cursor = Cursors.Default;
                MouseOver = false;
            }
            base.OnMouseLeave(e);
        }

        #endregion Mouse Control

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The hit-area path belongs to this control and is released with it.
            if (disposing)
                pMouseArea.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
