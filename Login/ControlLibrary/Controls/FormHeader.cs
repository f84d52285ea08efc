/*
 * Draws a white header strip that follows its parent's width: a logo in a child PictureBox, a
 * large title and, once a path has been set, a breadcrumb of gray entries separated by small black
 * arrows, with a gold badge of license text at the right edge. Setting Icon or Header repaints the
 * whole control. SetPath and SetLicenseString repaint only the area right of iTextStartX, once a
 * paint has computed that value. OnPaint sets iTextStartX from the measured title width, so where
 * the breadcrumb starts depends on the title's size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Login.ControlLibrary.Controls
{
    public class FormHeader : UserControl
    {
	    private Image _Icon = null;
	    public Image Icon
	    {
		    get
		    {
			    return _Icon;
		    }
		    set
		    {
			    _Icon = value;
			    Invalidate();
		    }
	    }

	    private string _Header = "";
	    public string Header
	    {
		    get
		    {
			    return _Header;
		    }
		    set
		    {
			    _Header = value;
			    Invalidate();
		    }
	    }

        private IContainer components = null;

        public FormHeader()
        {
            InitializeComponent();
        }

	    /// <summary>
	    /// The logo is shown through a child PictureBox in a 165x40 box at (13,11). Normal size
	    /// mode draws the image at its own size, clipped to that box. Each layout replaces the
	    /// PictureBox of the one before.
	    /// </summary>
	    protected override void OnLayout(LayoutEventArgs e)
	    {
		    // ToArray copies the matches first, because disposing a PictureBox removes it from
		    // Controls and would change the collection being enumerated.
		    foreach (PictureBox old in Controls.OfType<PictureBox>().ToArray())
			    old.Dispose();
		    // With no Icon, the old PictureBox is only removed and nothing replaces it.
		    if (_Icon != null)
		    {
				PictureBox Icon = new PictureBox();
			    Icon.Size = new Size(165, 40);
                Icon.Image = _Icon;
                Icon.SizeMode = PictureBoxSizeMode.Normal;
                Icon.Location = new Point(13, 11);
                Controls.Add(Icon);
		    }

		    base.OnLayout(e);
	    }

	    /// <summary>
	    /// Breadcrumb entries. The array is empty until SetPath is called, and while it is empty
	    /// OnPaint draws neither the path nor the license badge.
	    /// </summary>
	    string[] sPath = {};
	    const int iArrowHeight = 10;
	    /// <summary>
	    /// Each arrow is a filled triangle iArrowWidth wide and twice iArrowWidth tall, centred
	    /// vertically.
	    /// </summary>
	    const int iArrowWidth = 5;
	    /// <summary>
	    /// Gap in pixels before each arrow slot and again between the arrow slot and the entry
	    /// text.
	    /// </summary>
	    const int iTextSpace = 20;

	    protected override void OnPaint(PaintEventArgs e)
	    {
			Graphics g = e.Graphics;

            // The title font and pen are created on every paint and disposed right after the title
            // is drawn.
            Font hFont = new Font("Segoe UI", 18, FontStyle.Regular, GraphicsUnit.Point);
            Pen hFontPen = new Pen(Color.Black);

            // The breadcrumb starts at 165 plus the title width. With a title 120 px wide it
            // starts at 285, and the first entry is drawn at 285 + 20 + 5 + 20 = 330.
            SizeF hFontSize = g.MeasureString(_Header, hFont);

            // Compute X start point of text
            iTextStartX = 165 + (int)hFontSize.Width;

		    // Draw the header
            hFontSize = g.MeasureString(_Header, hFont);
		    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		    // The title sits at x 65 and is centred vertically: with Height 60 and a text height
		    // of 32, its top is 30 - 16 = 14.
		    g.DrawString(_Header, hFont, Brushes.Black, new RectangleF(65, (Height / 2) - (hFontSize.Height / 2), hFontSize.Width, hFontSize.Height));
		    hFont.Dispose();
		    hFontPen.Dispose();

		    // draw path if not empty
		    if (sPath.Length > 0)
		    {
				Font hPathFont = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Point);
				// Each entry adds iTextSpace, draws an arrow unless it is the first, adds
				// iArrowWidth + iTextSpace, draws the text and then advances by the text width.
				int iCurrentPos = iTextStartX;
			    foreach (string Item in sPath)
			    {
				    // add distance
					iCurrentPos += iTextSpace;

				    // if not first draw arrow
				    if (Item != sPath.First())
				    {
						// The first entry is recognised by value, so any later entry with the same
						// text also gets no arrow. The triangle points are (x, mid-5), (x+5, mid)
						// and (x, mid+5).
						GraphicsPath Arrow = new GraphicsPath();
				        Arrow.StartFigure();
						Arrow.AddLine(iCurrentPos, ClientRectangle.Height / 2 - iArrowWidth, iCurrentPos + iArrowWidth, ClientRectangle.Height / 2);
						Arrow.AddLine(iCurrentPos + iArrowWidth, ClientRectangle.Height/2, iCurrentPos, ClientRectangle.Height/2 + iArrowWidth);
						Arrow.CloseFigure();
						g.FillPath(Brushes.Black, Arrow);
				        Arrow.Dispose();
				    }

				    // shift position by arrow height and space
				    iCurrentPos += iArrowWidth + iTextSpace;

				    // The text box spans the full client height, and LineAlignment Center centres
				    // each entry vertically.
				    SizeF hTextSize = g.MeasureString(Item, hPathFont);
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.LineAlignment = StringAlignment.Center;
                    using (SolidBrush pathBrush = new SolidBrush(Color.FromArgb(102, 102, 102)))
				        g.DrawString(Item, hPathFont, pathBrush, new RectangleF(iCurrentPos, 0, hTextSize.Width, ClientRectangle.Height), stringFormat);
                    stringFormat.Dispose();

                    // shift position
				    iCurrentPos += (int)hTextSize.Width;
			    }

				// Draw license expiry info
				if (licenseExpiry != "")
				{
					// The badge is half the measured text width plus 30 wide, flush with the right
					// edge, and runs from a quarter to three quarters of the height. With text 100
					// px wide it is 80 px wide and starts at Width - 80.
					Font hLicenseFont = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
					using (hLicenseFont) {
                        SolidBrush goldBrush = new SolidBrush(Color.Gold);

                        RectangleF Rectangle = new RectangleF(
                            ClientRectangle.Width - g.MeasureString(licenseExpiry, hLicenseFont).Width/2 - 30,
                            ClientRectangle.Height / 4,
                            g.MeasureString(licenseExpiry, hLicenseFont).Width/2 + 30,
                            ClientRectangle.Height / 2);
                        StringFormat stringFormat = new StringFormat();
                        stringFormat.LineAlignment = StringAlignment.Center;
                        g.FillRectangle(goldBrush, System.Drawing.Rectangle.Round(Rectangle));
					    g.DrawString(licenseExpiry, hLicenseFont, Brushes.Blue, Rectangle, stringFormat);
                        goldBrush.Dispose();
                        stringFormat.Dispose();
                    }
				}
				// The path font stays alive until both the entries and the badge are drawn.
				hPathFont.Dispose();
		    }

		    base.OnPaint(e);
	    }

	    protected override void OnParentChanged(EventArgs e)
	    {
		    // Whenever it is attached to a parent, the header takes the parent's full client
		    // width.
		    base.OnParentChanged(e);

			// Set width
		    if (Parent != null) Width = Parent.ClientSize.Width;
	    }

	    protected override void OnResize(EventArgs e)
	    {
		    // Any resize forces the width back to the parent's client width, so only the height
		    // can change independently.
		    base.OnResize(e);

			// Set width
		    if (Parent != null) Width = Parent.ClientSize.Width;
		}

		string licenseExpiry = "";
		int iTextStartX = -1;
	    /// <summary>
	    /// Stores the badge text. Before the first paint, iTextStartX is -1, so the whole control
	    /// is invalidated; after that only the strip right of the title is.
	    /// </summary>
	    public void SetLicenseString(string license)
	    {
		    licenseExpiry = license;

		    if (iTextStartX > -1)
		    {
				Invalidate(new Rectangle(iTextStartX, 0, ClientRectangle.Width - iTextStartX, ClientRectangle.Height));
		    }
		    else
		    {
		        Invalidate();
		    }
	    }
	
	    /// <summary>
	    /// Prefixes the given entries with a fixed root entry, so an empty array still yields one
	    /// entry and a null array throws in Count.
	    /// </summary>
	    public void SetPath(string[] Path)
	    {
		    sPath = new string[Path.Count() + 1];
		    sPath[0] = "Management Console";

		    for (int i = 0; i < Path.Count(); i++)
		    {
			    sPath[i + 1] = Path[i];
		    }

		    // Same partial repaint rule as SetLicenseString.
		    if (iTextStartX > -1)
		    {
				Invalidate(new Rectangle(iTextStartX, 0, ClientRectangle.Width - iTextStartX, ClientRectangle.Height));
		    }
		    else
		    {
		        Invalidate();
		    }
	    }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Default size is 539x60 on a white background.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Name = "FormHeader";
            this.Size = new Size(539, 60);
            this.ResumeLayout(false);
        }
    }
}
