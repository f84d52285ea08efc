/*
 * Paints a flat wizard step button by hand: a numbered heading, the button text with one word per
 * line, a fill colour and icon for the done state, and overlays for press, hover and keyboard
 * focus. Each state property stores its value and calls Invalidate, so any change repaints through
 * OnPaint. The mouse and focus overrides set those states before passing the event on, and Space
 * mirrors a press while the control has focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Login.ControlLibrary.Properties;

namespace Login.ControlLibrary.Controls
{
    public partial class ActionButton : Button
    {
        public ActionButton()
        {
            // Set before InitializeComponent; the number is drawn at this 20 pt size and the words
            // at 15 pt.
            Font = new System.Drawing.Font("Segoe UI", 20F, FontStyle.Regular, GraphicsUnit.Point);
            InitializeComponent();
        }

        private int iButtonNumber = 1;
        public int ButtonNumber
        {
            get { return iButtonNumber; }
            set 
            { 
                iButtonNumber = value;
                this.Invalidate();
            }
        }

        private bool bDone = false;
        /// <summary>
        /// Done switches the fill from dark grey (102) to light grey (204) and adds the done icon
        /// bottom-right.
        /// </summary>
        public bool Done
        {
            get { return bDone;  }
            set {
                bDone = value;
                this.Invalidate();
            }
        }

        private bool _Clicked = false;
        /// <summary>
        /// Clicked, MouseOver and hasFocus are internal paint states set by the overrides below.
        /// </summary>
        private bool Clicked
        {
            get{ return _Clicked; }
            set
            {
                _Clicked = value;
                this.Invalidate();
            }
        }

        private bool _MouseOver = false;
        private bool MouseOver
        {
            get { return _MouseOver; }
            set 
            {
                _MouseOver = value;
                this.Invalidate(); 
            }
        }

        private bool _Focus = false;
        private bool hasFocus
        {
            get { return _Focus; }
            set
            {
                _Focus = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            Graphics canvas                 = pevent.Graphics;
            
            // The fill replaces the base Button look. The rest is layered on top in this order:
            // press shade, hover frame, text, icon, focus frame.
            if(!bDone)
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(102,102,102)))
                    canvas.FillRectangle(fill,this.ClientRectangle);
            else
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(204,204,204)))
                    canvas.FillRectangle(fill,this.ClientRectangle);

            if(Clicked)
                using (SolidBrush pressed = new SolidBrush(Color.FromArgb(30, 0, 0, 0)))
                    canvas.FillRectangle(pressed, this.ClientRectangle);

            if(MouseOver)
                using (Pen hover = new Pen(Color.FromArgb(120, 0, 0, 0)))
                    canvas.DrawRectangle(hover, new Rectangle(0, 0, ClientRectangle.Width-1, ClientRectangle.Height-1));

            Brush textBrush                 = new SolidBrush(Color.White);
            int startPosition               = 8;
            int LeftPadding                 = 12;
            canvas.DrawString(
                iButtonNumber.ToString()+".",
                Font,
                textBrush,
                new PointF(
                    LeftPadding,
                    startPosition
                )
            );
            // Only the height is used: word rows start right below the number.
            SizeF sizeNumber                = canvas.MeasureString(iButtonNumber.ToString(), Font);

            // Split on single spaces, so two spaces in a row give an empty word that still takes a
            // row.
            string[] words                  = Text.Split(' ');
            // The font size must stay above 5 pt, or this Font constructor throws an
            // ArgumentException.
            Font wordFont                   = new Font(Font.FontFamily, Font.Size-5, FontStyle.Regular, GraphicsUnit.Point);
            // Rows step by the height of Hg, which spans ascender and descender, minus 5 px: a
            // measured 27 px gives 22 px per row.
            SizeF wordSize                  = canvas.MeasureString("Hg", wordFont);
            int rowPosition                 = startPosition+(int)sizeNumber.Height;

            foreach (string word in words)
            {
                canvas.DrawString(word, wordFont, textBrush, new PointF(LeftPadding,rowPosition));
                rowPosition                 += (int)wordSize.Height - 5;
            }
            wordFont.Dispose();
            textBrush.Dispose();

            if(bDone)
                canvas.DrawImage(Login.ControlLibrary.Properties.Resources.ICON_Done, new Point(ClientRectangle.Width-30, ClientRectangle.Height-30));

            if (_Focus)
            {
                Pen focuspen = new Pen(Color.FromArgb(51,51,51));
                focuspen.DashStyle = DashStyle.Dot;
                int border = 2;
                // Dotted frame inset by 2 px: on a 100×60 control it is (2, 2, 95, 55).
                Rectangle borderArea = new Rectangle(border, border, ClientRectangle.Width - ( border * 2) - 1, ClientRectangle.Height - (border * 2) - 1);
                canvas.DrawRectangle(focuspen, borderArea);
                focuspen.Dispose();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            MouseOver = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MouseOver = false;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            Clicked = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            Clicked = false;
            base.OnMouseUp(mevent);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            hasFocus = true;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            hasFocus = false;
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // Space only changes the pressed look here; the base Button raises the click.
            if (hasFocus)
            {
                if(kevent.KeyCode == Keys.Space)
                {
                    Clicked = true;
                }
            }
            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (hasFocus)
            {
                if (kevent.KeyCode == Keys.Space)
                {
                    Clicked = false;
                }
            }
            base.OnKeyUp(kevent);
        }
    }
}
