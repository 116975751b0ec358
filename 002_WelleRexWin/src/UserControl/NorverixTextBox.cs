/*
 * A UserControl that wraps a borderless TextBox docked inside its padding and paints its own
 * border or underline around it. The text, password, alignment, selection, colour and font
 * properties read and write the inner box. The inner box's events are raised again on the wrapper,
 * so handlers attached to this control fire. For single-line input, UpdateControlHeight keeps the
 * control at least as tall as the inner box plus its top and bottom padding; it runs on resize,
 * font change and when Multiline is switched off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 테두리(BorderColor/BorderSize)를 직접 그리는 입력칸. UnderlinedStyle 이면 아래 선만 그린다.
    /// 안쪽 TextBox 를 감싸며, PasswordChar 는 '숨김 여부'(bool) 이다.
    /// </summary>
    [DefaultEvent("TextChanged")]
    public class NorverixTextBox : UserControl
    {
        /// <summary>
        /// Holds the actual text.
        /// </summary>
        private readonly TextBox textBox1;
        private Color borderColor = Color.MediumSlateBlue;
        private int borderSize = 2;
        private bool underlinedStyle = false;

        public NorverixTextBox()
        {
            textBox1 = new TextBox();
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.Dock = DockStyle.Fill;
            this.Controls.Add(textBox1);
            // Docking Fill inside this Padding leaves 1 px left and right and 2 px top and bottom
            // around the inner box.
            this.Padding = new Padding(1, 2, 1, 2);
            this.Size = new Size(250, 30);
            this.BackColor = SystemColors.Window;

            // 안쪽 TextBox 의 이벤트를 이 컨트롤의 이벤트로 전달
            textBox1.TextChanged += (s, e) => OnTextChanged(e);
            // Each forwarded event is raised through this control's own On method, so handlers get
            // this control as the sender, not the inner box.
            textBox1.KeyPress += (s, e) => OnKeyPress(e);
            textBox1.KeyDown += (s, e) => OnKeyDown(e);
            textBox1.KeyUp += (s, e) => OnKeyUp(e);
            textBox1.Click += (s, e) => OnClick(e);
            textBox1.MouseDown += (s, e) => OnMouseDown(e);
            textBox1.MouseUp += (s, e) => OnMouseUp(e);
            textBox1.Enter += (s, e) => OnEnter(e);
            textBox1.Leave += (s, e) => OnLeave(e);
        }

        [Category("NORVERIX")]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public int BorderSize
        {
            get { return borderSize; }
            // No clamping is done; any value of 0 or less makes OnPaint draw no border.
            set { borderSize = value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public bool UnderlinedStyle
        {
            get { return underlinedStyle; }
            set { underlinedStyle = value; Invalidate(); }
        }

        /// <summary>true 이면 입력 글자를 '●' 로 가린다</summary>
        [Category("NORVERIX")]
        public bool PasswordChar
        {
            // Maps to UseSystemPasswordChar, so the mask character comes from the system rather
            // than from a char property.
            get { return textBox1.UseSystemPasswordChar; }
            set { textBox1.UseSystemPasswordChar = value; }
        }

        [Category("NORVERIX")]
        public bool Multiline
        {
            get { return textBox1.Multiline; }
            // Switching Multiline off makes UpdateControlHeight recompute the height; when it is
            // on, UpdateControlHeight returns at once.
            set { textBox1.Multiline = value; UpdateControlHeight(); }
        }

        [Category("NORVERIX")]
        public bool ReadOnly
        {
            get { return textBox1.ReadOnly; }
            set { textBox1.ReadOnly = value; }
        }

        [Category("NORVERIX")]
        public HorizontalAlignment TextAlign
        {
            get { return textBox1.TextAlign; }
            set { textBox1.TextAlign = value; }
        }

        [Browsable(false)]
        public int SelectionStart
        {
            get { return textBox1.SelectionStart; }
            set { textBox1.SelectionStart = value; }
        }

        [Browsable(false)]
        public int SelectionLength
        {
            get { return textBox1.SelectionLength; }
            set { textBox1.SelectionLength = value; }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            // The null check covers any call that happens before the constructor assigns textBox1.
            set { base.BackColor = value; if (textBox1 != null) textBox1.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; if (textBox1 != null) textBox1.ForeColor = value; }
        }

        public override Font Font
        {
            get { return base.Font; }
            // A new font changes the text height, so the control's minimum height is recomputed.
            set { base.Font = value; if (textBox1 != null) { textBox1.Font = value; UpdateControlHeight(); } }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Passes focus to the inner box so that typing goes into it.
            textBox1.Focus();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Recomputes the height and repaints so the border follows the new size.
            UpdateControlHeight();
            Invalidate();
        }

        /// <summary>한 줄 입력이면 높이를 글꼴 높이 + 여백으로 맞춘다</summary>
        private void UpdateControlHeight()
        {
            if (textBox1 == null || textBox1.Multiline)
            {
                return;
            }
            // The measured height of a sample string in this control's font, plus 1, becomes the
            // inner box's minimum height.
            int txtHeight = TextRenderer.MeasureText("Text", this.Font).Height + 1;
            // MinimumSize is set while Multiline is on, then Multiline is switched back off; the
            // inner box's resulting Height is used in the sum below.
            textBox1.Multiline = true;
            textBox1.MinimumSize = new Size(0, txtHeight);
            textBox1.Multiline = false;
            int h = textBox1.Height + this.Padding.Top + this.Padding.Bottom;
            // The control only grows here: for example, an inner height of 20 plus padding 2 + 2
            // gives 24, so a control 30 tall stays 30 and one 20 tall becomes 24.
            if (this.Height < h)
            {
                this.Height = h;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderSize <= 0)
            {
                return;
            }

            Graphics g = e.Graphics;
            using (Pen pen = new Pen(borderColor, borderSize))
            {
                // Inset alignment draws the stroke inside the given shape rather than centred on
                // its edge.
                pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                if (underlinedStyle)
                {
                    // For example, with BorderSize 2 and Height 30, the line runs along y = 30 − 1
                    // − 0.5 = 28.5.
                    g.DrawLine(pen, 0, this.Height - borderSize / 2f - 0.5f, this.Width, this.Height - borderSize / 2f - 0.5f);
                }
                else
                {
                    g.DrawRectangle(pen, 0, 0, this.Width - 0.5f, this.Height - 0.5f);
                }
            }
        }
    }
}
