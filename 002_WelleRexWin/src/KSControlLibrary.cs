/*
 * Draws a check box from image resources, with its caption in its own colour, instead of using the
 * standard visuals. Mouse presses, check-state changes and enable changes each set a private
 * drawing state and invalidate the control. OnPaint then maps that state to a resource image,
 * draws the image at the left, and draws the text in the area to the right. Disabled controls draw
 * grey text, and their images depend only on whether Checked is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace WelleRex
{
    public class KSCheckBox : CheckBox
    {
        /// <summary>
        /// Width in pixels reserved at the left for the box image; the caption rectangle starts
        /// this far in.
        /// </summary>
        readonly int CB_SIZE = 28;
        /// <summary>
        /// Drawing state read by OnPaint to pick the resource image; only the mouse, check-state
        /// and enabled handlers change it.
        /// </summary>
        CheckBoxState _state = CheckBoxState.UncheckedNormal;
        /// <summary>
        /// Flipped on every mouse press, separately from Checked; it only decides which state the
        /// next press sets.
        /// </summary>
        bool _clicked = false;
        ResourceManager _rm = Properties.Resources.ResourceManager;

        Image _img;
        Color _ksForeColor;

        /// <summary>
        /// Caption colour for enabled controls; setting it repaints at once, while disabled
        /// controls ignore it and use grey.
        /// </summary>
        [Browsable(true), Bindable(true), Category("KSCheckBox"), Description("KsColor")]
        public Color KsColor
        {
            get { return _ksForeColor; }
            set
            {
                _ksForeColor = value;
                Invalidate();
            }
        }
        public KSCheckBox()
        {
            Size = new Size(120, 28);
            Font = new Font("맑은 고딕", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(129)));
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;
            _ksForeColor = Color.Black;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AutoSize = false;
            // Preloads the unchecked image so the control has a picture before any state change.
            _img = (Image)_rm.GetObject("ks_UncheckedNormal");

        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Matches ForeColor to the parent's background, or to a UserGroupBox's second gradient
            // colour. Whatever the base class paints with ForeColor then blends in, while the
            // visible caption is drawn below with KsColor.
            ForeColor = Parent is UserGroupBox? ((UserGroupBox)Parent).GradientColor2 : Parent.BackColor;

            Padding = new Padding(1000, 0, 0, 0);
            Graphics g = e.Graphics;

            // CheckedNormal and CheckedHot load nothing, so they keep whichever image was loaded
            // last.
            switch (_state)
            {
                case CheckBoxState.UncheckedNormal:
                    _img = (Image)_rm.GetObject("ks_UncheckedNormal");
                    break;
                case CheckBoxState.CheckedNormal:
                    break;
                case CheckBoxState.CheckedPressed:
                    _img = (Image)_rm.GetObject("ks_CheckedPressed");
                    break;
                case CheckBoxState.CheckedHot:
                    break;
                case CheckBoxState.CheckedDisabled:
                    _img = (Image)_rm.GetObject("ks_CheckedDisabled");
                    break;
                case CheckBoxState.UncheckedDisabled:
                    _img = (Image)_rm.GetObject("ks_UncheckedDisabled");
                    break;
            }

            AutoSize = false;

            Rectangle rect = this.ClientRectangle;
            Rectangle Around = rect;

            // Box edge length is the system menu check width plus 12. For example, a 16-pixel
            // check width gives a 28-pixel box.
            int size = (SystemInformation.MenuCheckSize.Width + 12);
            Around.Height += 16;
            // Centres the box vertically in the height after it was grown by 16. With a 28-high
            // control and a 28-pixel box, the height becomes 44 and the box spans y 8 to 36;
            // DrawRect then lifts it 10 pixels.
            Around = Rectangle.FromLTRB(0, (Around.Height - size) / 2, size, (Around.Height + size) / 2);

            // 체크 박스 그리기
            DrawRect(g, _img, Around, 1);

            // 글씨 그리기
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;

            // Moves the caption area right by CB_SIZE and down by its own Y, which is zero for
            // ClientRectangle, then narrows it by the same width. A 120-wide control gets text
            // from x 28 with width 92.
            rect.Offset(CB_SIZE, rect.Location.Y);
            rect.Width = rect.Width - CB_SIZE;


            // Maps the nine ContentAlignment values onto horizontal and vertical StringFormat
            // alignment; any other value keeps Near horizontally and the default vertical
            // alignment.
            switch (TextAlign)
            {
                case System.Drawing.ContentAlignment.MiddleLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    break;

                case System.Drawing.ContentAlignment.MiddleRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    break;

                case System.Drawing.ContentAlignment.MiddleCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    break;

                case System.Drawing.ContentAlignment.TopLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    break;

                case System.Drawing.ContentAlignment.TopCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    break;

                case System.Drawing.ContentAlignment.TopRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Near;
                    break;

                case System.Drawing.ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Far;
                    break;

                case System.Drawing.ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    break;

                case System.Drawing.ContentAlignment.BottomRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
            }

            SolidBrush _text;
            // Disabled controls always draw grey text, regardless of KsColor.
            if (Enabled)
            {
                _text = new SolidBrush(_ksForeColor);
            }
            else
            {
                _text = new SolidBrush(Color.Gray);
            }


            e.Graphics.DrawString(this.Text, this.Font, _text, rect, sf);
        }

        /// <summary>
        /// Scales the whole image into r, raised 10 pixels; index is not read.
        /// </summary>
        private void DrawRect(Graphics g, Image obj, Rectangle r, int index)
        {
            // A missing resource image draws no box, but the caption is still drawn.
            if (obj == null) return;

            Rectangle srcArea;
            Rectangle decArea;

            int left = 0;
            int top = 0;

            left = r.Left;
            top = r.Top - 10;
            srcArea = new Rectangle(0, 0, obj.Width, obj.Height);
            decArea = new Rectangle(left, top, r.Width, r.Height);

            g.DrawImage(obj, decArea, srcArea, GraphicsUnit.Pixel);

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press alternates between the unchecked and pressed-checked images, whatever
            // Checked was before.
            if (this._clicked)
            {
                this._clicked = false;
                _state = CheckBoxState.UncheckedNormal;
            }
            else
            {
                this._clicked = true;
                _state = CheckBoxState.CheckedPressed;
            }
            Invalidate();

        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            // While disabled, state changes are left to OnEnabledChanged, which sets the image
            // when the control is enabled again.
            if (Enabled == false) return;
            switch (this.CheckState)
            {
                case CheckState.Unchecked:
                    {
                        _state = CheckBoxState.UncheckedNormal;
                        Invalidate();
                        break;
                    }
                case CheckState.Checked:
                    {
                        _state = CheckBoxState.CheckedPressed;
                        Invalidate();
                        break;
                    }
                // Indeterminate uses the unchecked-disabled image even though the control is
                // enabled.
                default:
                    _state = CheckBoxState.UncheckedDisabled;
                    Invalidate();
                    break;
            }
        }



        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Picks the disabled or enabled image from Checked alone, so Indeterminate is shown as
            // unchecked here.
            if (!Enabled)
            {
                if (CheckState == CheckState.Checked)
                {
                    _state = CheckBoxState.CheckedDisabled;
                    Invalidate();
                }
                else
                {
                    _state = CheckBoxState.UncheckedDisabled;
                    Invalidate();
                }
            }
            else
            {
                if (CheckState == CheckState.Checked)
                {
                    _state = CheckBoxState.CheckedPressed;
                    Invalidate();
                }
                else
                {
                    _state = CheckBoxState.UncheckedNormal;
                    Invalidate();
                }
            }
        }
    }
}
