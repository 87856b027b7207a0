/*
 * Draws a focusable button by hand, with an icon on the left, a caption beside it and a
 * description below. CalcLayout computes the layout rectangles once from the control's size. Two
 * flags, m_focused and m_selected, are set on focus, click and double-click and cleared when focus
 * is lost; they choose the border, how the icon is drawn and the caption font. A double-click
 * raises OnButtonDoubleClicked after the base handling, and each property setter invalidates the
 * control so the change is repainted.
 */
namespace TalnoVan
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    public class navButton : UserControl
    {
        private System.ComponentModel.IContainer components;
        private EventHandler m_doubleClicked;
        private bool m_focused;
        private Image m_icon;
        private ImageAttributes m_imageAttrib;
        private Rectangle m_imageRect;
        private Rectangle m_borderRect;
        private Rectangle m_nameRect;
        private Rectangle m_descRect;
        private Font m_nameFont;
        private Font m_descFont;
        private string m_name = "Untitled";
        private string m_desc = "";
        private bool m_selected;

        /// <summary>
        /// The constructor creates the fonts and image attributes, so they are released here along
        /// with any designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                this.m_nameFont.Dispose();
                this.m_descFont.Dispose();
                this.m_imageAttrib.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Name = "navButton";
            this.Size = new Size(115, 50);
            this.ResumeLayout(false);
        }
        public navButton()
        {
            this.InitializeComponent();
            this.m_imageAttrib = new ImageAttributes();
            // Both fonts take the inherited font's family at 10 points; the bold one is used for
            // the caption while the button is selected.
            this.m_nameFont = new Font(this.Font.Name, 10f, FontStyle.Bold);
            this.m_descFont = new Font(this.Font.Name, 10f, FontStyle.Regular);
            this.CalcLayout();
        }
        /// <summary>
        /// The rectangles come from the current Width and Height and are recomputed only when this
        /// is called, so code that resizes the button must call it again. At the default 115×50
        /// size, the border is 0,0,114,49, the caption starts at 49,12 and is 68 wide, and the
        /// description starts at 2,47 and is 113 wide.
        /// </summary>
        public void CalcLayout()
        {
            this.m_imageRect = new Rectangle(2, 2, 45, 45);
            // One pixel is subtracted so the right and bottom border lines fall inside the
            // drawable area.
            this.m_borderRect = new Rectangle(0, 0, base.Width - 1, base.Height - 1);
            this.m_nameRect = new Rectangle(49, 12, base.Width - 45 - 2, 15);
            this.m_descRect = new Rectangle(2, 47, base.Width - 2, 15);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // When focused, the button gets a 3-pixel blue border and the icon is drawn at its
            // natural size from the image rectangle's corner. Otherwise it gets a 1-pixel border,
            // black when selected and dark gray when not, and the icon is scaled into the 45×45
            // rectangle through m_imageAttrib.
            if (this.m_focused)
            {
                using (Pen pen = new Pen(Color.FromArgb(0x31, 0x6a, 0xc5), 3f))
                {
                    e.Graphics.DrawRectangle(pen, m_borderRect);
                }
                if (this.m_icon != null)
                {
                    e.Graphics.DrawImage(this.m_icon, this.m_imageRect.X, this.m_imageRect.Y);
                }
            }
            else
            {
                Pen pen;
                if (this.m_selected)
                {
                    pen = new Pen(Color.Black);
                }
                else
                {
                    pen = new Pen(Color.DarkGray);
                }
                e.Graphics.DrawRectangle(pen, m_borderRect);
                pen.Dispose();
                if (this.m_icon != null)
                {
                    e.Graphics.DrawImage(this.m_icon, this.m_imageRect, 0, 0, this.m_icon.Width, this.m_icon.Height, GraphicsUnit.Pixel, this.m_imageAttrib);
                }
            }

            // The caption uses the bold font while selected; the description always uses the
            // regular font.
            Font font = this.m_selected ? this.m_nameFont : this.m_descFont;

            // The brush is disposed after drawing.
            Brush brush = null;
            // Text is black when the button is enabled and gray when it is disabled.
            if (this.Enabled)
            {
                brush = new SolidBrush(Color.Black);
            }
            else
            {
                brush = new SolidBrush(Color.Gray);
            }
            e.Graphics.DrawString(this.m_name, font, brush, m_nameRect);
            e.Graphics.DrawString(this.m_desc, this.m_descFont, brush, m_descRect);
            brush.Dispose();
        }
        protected override void OnGotFocus(EventArgs e)
        {
            this.m_focused = true;
            m_selected = true;
            base.OnGotFocus(e);
            this.Invalidate();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            this.m_focused = false;
            m_selected = false;
            base.OnLostFocus(e);
            this.Invalidate();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }
        protected override void OnClick(EventArgs e)
        {
            // The flags are set after Focus, and the repaint comes after the base click handlers
            // have run.
            this.Focus();
            this.m_focused = true;
            m_selected = true;
            base.OnClick(e);
            this.Invalidate();
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            this.m_focused = true;
            m_selected = true;
            this.Focus();
            base.OnDoubleClick(e);
            // The custom event fires after the standard DoubleClick handlers.
            if (this.m_doubleClicked != null)
            {
                this.m_doubleClicked(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The custom add and remove accessors keep the handlers in m_doubleClicked through
        /// Delegate.Combine and Delegate.Remove.
        /// </summary>
        public event EventHandler OnButtonDoubleClicked
        {
            add
            {
                this.m_doubleClicked = (EventHandler)Delegate.Combine(this.m_doubleClicked, value);
            }
            remove
            {
                this.m_doubleClicked = (EventHandler)Delegate.Remove(this.m_doubleClicked, value);
            }
        }
        public Image P_Image
        {
            get
            {
                return this.m_icon;
            }
            set
            {
                this.m_icon = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Lets callers mark the button selected without giving it focus; losing focus clears the
        /// mark again.
        /// </summary>
        public bool P_Selected
        {
            get
            {
                return this.m_selected;
            }
            set
            {
                this.m_selected = value;
                this.Invalidate();
            }
        }
        public string P_Caption
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
                this.Invalidate();
            }
        }
        public string P_Description
        {
            get
            {
                return this.m_desc;
            }
            set
            {
                this.m_desc = value;
                this.Invalidate();
            }
        }
    }
}
