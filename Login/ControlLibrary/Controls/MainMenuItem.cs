/*
 * Draws one owner-painted menu entry: a grey square on the left for the icon, the caption beside
 * it, and, when Active, a grey bar with a small right-pointing arrow in the last iArrowWidth
 * pixels. OnPaint draws everything from the Active, MouseOver, Icon and Text state, and each state
 * setter calls Invalidate so that a change shows on the next repaint. A GraphicsPath covering the
 * client area without the arrow strip is the hover hit area. OnResize keeps that path matched to
 * the size, and OnMouseMove tests against it to switch the hand cursor and hover colour, but only
 * while the item is not Active. The SubMenu list is only stored and serialized here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    [DesignTimeVisible(false)]
    public class MainMenuItem : UserControl
    {
        // Variables
        #region Variables

        private Image iIcon = null;
        /// <summary>
        /// Changed only through MouseOver, which repaints; OnPaint reads it to add the hover colour
        /// in the inactive look.
        /// </summary>
        private bool bMouseOver = false;
        /// <summary>
        /// Read and written only through Clicked in this class; OnPaint does not look at it.
        /// </summary>
        private bool bClicked = false;
        private bool bActive = false;

        /// <summary>
        /// Hover hit area: the client rectangle without the arrow strip on the right. Created in
        /// the constructor, rebuilt by OnResize and released in Dispose.
        /// </summary>
        private GraphicsPath rMouseTest = null;
        /// <summary>
        /// Gap in pixels between the icon square, which is as wide as the control is high, and the
        /// start of the caption.
        /// </summary>
        private const int iTextSpace = 10;
        /// <summary>
        /// Width of the arrow strip at the right edge; the background, hover fill, caption box and
        /// hit area all stop short of it so the active arrow has room.
        /// </summary>
        private const int iArrowWidth = 5;
        private const int iArrowHeight = 10;
        /// <summary>
        /// Because SubMenu uses Content serialization, the designer writes the items in this list;
        /// no painting or mouse code here reads it.
        /// </summary>
        private List<SubMenuItem> lSubMenu = new List<SubMenuItem>();

        private IContainer components = null;

        #endregion Variables

        // Constructors
        #region Constructor

        public MainMenuItem()
        {
            this.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Point);
            this.TabStop = true;

            // Built before InitializeComponent, so the Size that it sets reaches OnResize with a
            // non-null path and rebuilds the path for 162 by 25.
            rMouseTest = new GraphicsPath();
            rMouseTest.AddRectangle(new Rectangle(0, 0, this.ClientRectangle.Width - iArrowWidth, this.ClientRectangle.Height));

            // With UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer, OnPaint draws the
            // whole control into a buffer in one pass, so each Invalidate repaints without
            // flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
        }

        #endregion Constructor


        // Designer Serailisation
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

        public Image Icon
        {
            get { return iIcon; }
            set
            {
                //Assign New Value
                iIcon = value;

                //Redraw Control
                this.Invalidate();
            }
        }

        /// <summary>
        /// Read-only list; Content serialization makes the designer write the items into the
        /// existing list rather than replace it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<SubMenuItem> SubMenu
        {
            get { return lSubMenu; }
        }

        #endregion Public Properties

        // Private Properties
        #region Private Properties

        private bool MouseOver
        {
            get { return bMouseOver; }
            set
            {
                //Assign New MouseOver Value
                bMouseOver = value;

                //Redraw Control
                this.Invalidate();
            }
        }

        private bool Clicked
        {
            get { return bClicked; }
            set
            {
                //Assign New Clicked Value
                bClicked = value;

                //Redraw Control
                this.Invalidate();
            }
        }

        #endregion Private Properties


        /// <summary>
        /// The setter resets the cursor because OnMouseMove stops tracking hover while the item is
        /// active, and it would otherwise leave the hand cursor in place.
        /// </summary>
        public bool Active
        {
            get { return bActive; }
            set
            {
                this.Cursor = Cursors.Default;

                //Assign New Active Value
                bActive = value;

                //Redraw Control
                this.Invalidate();
            }
        }

        // Paint Event
        #region Painting Events

        protected override void OnPaint(PaintEventArgs e)
        {
            //Setup Graphics Object
            Graphics g = e.Graphics;

            //Local Variables
            Color cText;
            int iStartX, iLength;
            StringFormat sf;

            // Active look: a grey bar across the width minus the arrow strip, a grey triangle
            // inside that strip, and white text.
            if (bActive)
            {
                //Paint Active Background Colour
                cText = Color.White;
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(102, 102, 102)))
                    g.FillRectangle(fill, new Rectangle(0, 0, this.ClientRectangle.Width - iArrowWidth, this.ClientRectangle.Height));

                GraphicsPath pActiveArrow = new GraphicsPath();
                pActiveArrow.StartFigure();
                // The triangle points right, from (Width-5, mid-5) to (Width, mid) and back to
                // (Width-5, mid+5). At 162 by 25, mid is 12, which gives (157,7), (162,12) and
                // (157,17); CloseFigure joins the last point to the first.
                pActiveArrow.AddLine(this.ClientRectangle.Width - iArrowWidth, (this.ClientRectangle.Height / 2) - iArrowHeight / 2, this.ClientRectangle.Width, this.ClientRectangle.Height / 2);
                pActiveArrow.AddLine(this.ClientRectangle.Width, this.ClientRectangle.Height / 2, this.ClientRectangle.Width - iArrowWidth, (this.ClientRectangle.Height / 2) + iArrowHeight / 2);
                pActiveArrow.CloseFigure();
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(102, 102, 102)))
                    g.FillPath(fill, pActiveArrow);
                pActiveArrow.Dispose();
            }
            else
            {
                //Paint InActive Background Colour & Text Colour
                cText = Color.FromArgb(102, 102, 102);
                // Inactive look: only the Height by Height square on the left is grey, and the
                // text is grey. The hover fill starts 3 pixels right of that square and stops
                // before the arrow strip, so at 162 by 25 it runs from x 28 with width 162-25-3-5
                // = 129.
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(102, 102, 102)))
                    g.FillRectangle(fill, new Rectangle(0, 0, this.ClientRectangle.Height, this.ClientRectangle.Height));

                //Check if Mouse Over Colour needed
                if (MouseOver)
                    using (SolidBrush hover = new SolidBrush(Color.FromArgb(252, 232, 197)))
                        g.FillRectangle(hover, new Rectangle(this.ClientRectangle.Height + 3, 0, this.ClientRectangle.Width - this.ClientRectangle.Height - 3 - iArrowWidth, this.ClientRectangle.Height));
            }

            //Check if Icon Exists
            if (iIcon != null)
                g.DrawImage(iIcon, new Point(0, 0));

            //Draw Text
            iStartX = this.ClientRectangle.Height + iTextSpace;
            // The caption box starts iTextSpace past the icon square and ends at the arrow strip;
            // at 162 by 25 it starts at 35 with length 162-35-5 = 122.
            iLength = this.ClientRectangle.Width - iStartX - iArrowWidth;
            sf = new StringFormat();
            // Centres the caption vertically only; horizontally it stays left-aligned inside the
            // box.
            sf.LineAlignment = StringAlignment.Center;
            using (SolidBrush text = new SolidBrush(cText))
                g.DrawString(this.Text, this.Font, text, new RectangleF(iStartX, 0, iLength, this.ClientRectangle.Height), sf);
            sf.Dispose();
        }

        protected override void OnResize(EventArgs e)
        {
            // The hover area follows the size, which is set only after the constructor built it.
            if (rMouseTest != null)
            {
                rMouseTest.Reset();
                rMouseTest.AddRectangle(new Rectangle(0, 0, this.ClientRectangle.Width - iArrowWidth, this.ClientRectangle.Height));
            }
            base.OnResize(e);
        }

        #endregion Painting Events

        // Mouse Events
        #region Mouse Events

        protected override void OnMouseMove(MouseEventArgs e)
        {
            //Check if Not Active
            if (!bActive)
            {
                //Check if Mouse Over
                if (rMouseTest.IsVisible(e.X, e.Y))
                {
                    // The cursor and MouseOver change only when the pointer crosses the edge of
                    // the hit area, so moving inside it causes no repaint.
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
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Clears hover every time, whatever its state; the setter repaints even when the value was
        /// already false.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.Cursor = Cursors.Default;
            MouseOver = false;
            base.OnMouseLeave(e);
        }

        #endregion Mouse Events

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The hover path is owned by this control and is released with it.
            if (disposing)
                rMouseTest.Dispose();
            base.Dispose(disposing);
        }

        #endregion Dispose


        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainMenuItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MainMenuItem";
            this.Size = new System.Drawing.Size(162, 25);
            this.ResumeLayout(false);
        }

        #endregion Region
    }
}
