// 대역(stand-in): ComponentOne C1.Win.C1Input.C1Label (상용 라이브러리, 여기에는 없음).
// 화면 코드가 쓰는 것만 담는다: Label + ISupportInitialize, BorderColor, TextDetached, Value.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1Label : Label, ISupportInitialize
    {
        private Color _borderColor = Color.Empty;
        private string _value = string.Empty;
        private bool _textDetached;

        /// <summary>테두리 색. Empty 이면 BorderStyle 에 따른 기본 테두리.</summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        /// <summary>true 이면 Text 가 Value 와 따로 논다. false 이면 Value 를 바꿀 때 Text 도 바뀐다.</summary>
        [DefaultValue(false)]
        public bool TextDetached
        {
            get { return _textDetached; }
            set { _textDetached = value; if (!value) base.Text = _value; }
        }

        /// <summary>값. TextDetached 가 false 이면 화면 글자로도 보인다.</summary>
        public string Value
        {
            get { return _value; }
            set { _value = value ?? string.Empty; if (!_textDetached) base.Text = _value; }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_borderColor != Color.Empty && BorderStyle != BorderStyle.None)
            {
                using (Pen pen = new Pen(_borderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
