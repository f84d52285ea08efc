using System.Drawing;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// Flat button in the library's grey palette: white face, a one-pixel border in ForeColor and
    /// dark grey text.
    /// </summary>
    public class FlatButton : Button
    {
        public FlatButton()
        {
            FlatStyle = FlatStyle.Flat;
            BackColor = Color.White;
            Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point);
            FlatAppearance.BorderColor = ForeColor;
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            // ForeColor is the border; the text keeps the dark grey of the other controls.
            FlatAppearance.BorderColor = ForeColor;
            base.OnForeColorChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            pevent.Graphics.FillRectangle(new SolidBrush(BackColor), 1, 1, Width - 2, Height - 2);
            TextRenderer.DrawText(pevent.Graphics, Text, Font, ClientRectangle,
                Enabled ? Color.FromArgb(51, 51, 51) : Color.FromArgb(204, 204, 204),
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
