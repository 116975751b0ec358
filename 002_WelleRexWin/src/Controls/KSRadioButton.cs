/*
 * Draws a radio button entirely by hand: an image from the project resources shows the checked or
 * unchecked state, and the text is drawn to its right in KsColor, or in gray when disabled. A
 * private state value picks the image. OnCheckedChanged sets that value from Checked, and in
 * toggle mode each mouse press flips it as well; each change forces a repaint. Before drawing its
 * own image and text, OnPaint sets the base ForeColor to the parent's background color and applies
 * a 1000-pixel left padding.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;
namespace WelleRex.View.KSUserControl
{
    #region class KSRadioButton
    public class KSRadioButton : RadioButton
    {
        #region Properties

        private Color _ksForeColor;
        /// <summary>
        /// When true, each mouse press flips the drawn state on its own, apart from Checked.
        /// Setting it repaints the control.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("KSRadioButton")]
        [System.ComponentModel.Description("IsToggle")]
        public bool IsToggle
        {
            get { return _isToggle; }
            set
            {
                _isToggle = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("KSRadioButton")]
        [System.ComponentModel.Description("KsColor")]
        public Color KsColor
        {
            get { return _ksForeColor; }
            set
            {
                _ksForeColor = value;
                Invalidate();
            }
        }

        #endregion

        #region Feild
        /// <summary>
        /// Horizontal space, in pixels, kept clear for the image when the text is laid out.
        /// </summary>
        private readonly int CB_SIZE = 30;
        private RadioButtonState _state = RadioButtonState.UncheckedNormal;

        private ResourceManager _rm = Properties.Resources.ResourceManager;

        /// <summary>
        /// Remembers the last toggle-mode press, so successive presses alternate between the
        /// checked and unchecked images.
        /// </summary>
        private bool _clicked;
        private bool _isToggle;

        private Image _img;

        #endregion

        #region Constructer

        public KSRadioButton()
        {
            _isToggle = false;
            this.Size = new System.Drawing.Size(134, 34);
            this.Font = new System.Drawing.Font("나눔고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            _ksForeColor = Color.Black;
            TextAlign = ContentAlignment.MiddleLeft;
            AutoSize = false;
            _img = (Image)_rm.GetObject("ks_radio_unchecked");
        }

        #endregion

        #region Event

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The base text color is matched to the parent's background: a UserGroupBox's second
            // gradient color, otherwise the parent's BackColor. The 1000-pixel left padding moves
            // base-laid-out content far beyond the 134-pixel default width.
            ForeColor = Parent is UserGroupBox ? ((UserGroupBox)Parent).GradientColor2 : Parent.BackColor;
            Padding = new Padding(1000, 0, 0, 0);

            Graphics g = e.Graphics;

            // Only these two states map to images; any other value keeps whichever image was
            // loaded last.
            switch (_state)
            {
                case System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal:
                    _img = (Image)_rm.GetObject("ks_radio_unchecked");
                    break;

                case System.Windows.Forms.VisualStyles.RadioButtonState.CheckedPressed:
                    _img = (Image)_rm.GetObject("ks_radio_checked");
                    break;
            }

            AutoSize = false;
            Rectangle bounds = ClientRectangle;
            Rectangle rect = bounds;
            // The image square is the system menu check width plus 12, centered on a height 15
            // pixels taller than the client area. With a check width of 13 and the default height
            // of 34, the size is 25 and the height 49, so top = (49 - 25) / 2 = 12 and bottom =
            // (49 + 25) / 2 = 37. DrawRect then lifts it 8 pixels, to 4 through 29.
            int _box_Size = SystemInformation.MenuCheckSize.Width + 12;
            rect.Height += 15;
            rect = Rectangle.FromLTRB(0, (rect.Height - _box_Size) / 2, _box_Size, (rect.Height + _box_Size) / 2);
            DrawRect(g, _img, rect, 1);

            // draw text
            StringFormat txtFormat = new StringFormat();
            txtFormat.Alignment = StringAlignment.Near;
            // ClientRectangle starts at (0,0), so this moves the text box CB_SIZE to the right,
            // and the next line narrows it to match. A 134-pixel control gets text from x 30, 104
            // pixels wide.
            bounds.Offset(CB_SIZE, bounds.Location.Y);
            bounds.Width = bounds.Width - CB_SIZE;
            // Each of the nine ContentAlignment values maps its horizontal part to Alignment and
            // its vertical part to LineAlignment.
            switch (TextAlign)
            {
                case ContentAlignment.MiddleLeft:
                    txtFormat.Alignment = StringAlignment.Near;
                    txtFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    txtFormat.Alignment = StringAlignment.Far;
                    txtFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    txtFormat.Alignment = StringAlignment.Center;
                    txtFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                    txtFormat.Alignment = StringAlignment.Near;
                    txtFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    txtFormat.Alignment = StringAlignment.Center;
                    txtFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    txtFormat.Alignment = StringAlignment.Far;
                    txtFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomLeft:
                    txtFormat.Alignment = StringAlignment.Near;
                    txtFormat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    txtFormat.Alignment = StringAlignment.Center;
                    txtFormat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    txtFormat.Alignment = StringAlignment.Far;
                    txtFormat.LineAlignment = StringAlignment.Far;
                    break;
            }

            SolidBrush _textBrush = (Enabled == false) ? new SolidBrush(Color.Gray) : new SolidBrush(_ksForeColor);
            e.Graphics.DrawString(this.Text, this.Font, _textBrush, bounds, txtFormat);

        }

        /// <summary>
        /// Scales the whole source image into r's size, drawn 8 pixels above r. A missing resource,
        /// which gives a null image, draws nothing.
        /// </summary>
        private void DrawRect(Graphics g, Image obj, Rectangle r, int index)
        {
            if (obj == null) return;
            Rectangle rect;
            Rectangle picRect;
            int start_x = 0;
            int start_y = 0;
            int dest_x = r.Left;
            int dest_y = r.Top - 8;
            rect = new Rectangle(start_x, start_y, obj.Width, obj.Height);
            picRect = new Rectangle(dest_x, dest_y, r.Width, r.Height);
            g.DrawImage(obj, picRect, rect, GraphicsUnit.Pixel);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (_isToggle)
            {
                if (!_clicked)
                {
                    _clicked = true;
                    _state = RadioButtonState.CheckedPressed;
                    Invalidate();
                }
                else
                {
                    _clicked = false;
                    _state = RadioButtonState.UncheckedNormal;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Resyncs the drawn state with Checked whenever Checked changes, overriding any state a
        /// toggle-mode press set earlier.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);

            _state = Checked ? RadioButtonState.CheckedPressed : RadioButtonState.UncheckedNormal;

            Invalidate();
        }


        #endregion
    }
    #endregion
}
