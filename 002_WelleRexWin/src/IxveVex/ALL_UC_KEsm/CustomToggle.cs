/*
 * Two side-by-side NORVERIXButton children form a two-way selector. Clicking either button raises
 * the matching public Clicked event and then recolors the pair so the clicked one shows the dark
 * selected style and the other shows white with a silver border. The constructor selects button1
 * first. Font size and style are kept in fields and pushed to both buttons through ApplyNotoFont
 * whenever either changes, and again when the control is created. The per-button properties read
 * and write the child buttons directly, so the toggle keeps no copy of them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// CustomToggle 컨트롤: 두 개의 버튼 중 하나를 선택하는 토글.
    /// 주요 기능:
    /// - 두 개의 버튼을 포함하며, 선택된 버튼은 CI 검정 배경/흰 글자, 선택되지 않은 버튼은 흰 배경/검정 글자로 변경
    /// - 이벤트 전달: 내부 버튼 클릭 시 Button1Clicked, Button2Clicked 이벤트 발생
    /// - 폰트 관리: Noto Sans KR 폰트 적용(기본 Bold 9.25pt) 및 폴백
    /// </summary>
    public class CustomToggle : UserControl
    {
        /// <summary>
        /// button1 sits at (0,0) and button2 at (82,0), both 80×32, leaving a 2px gap because
        /// button1 spans x 0 to 79.
        /// </summary>
        private NORVERIXButton button1;
        private NORVERIXButton button2;

        // 폰트 속성
        private float fontSize = 9.25f; // NORVERIXButton.Font 기본값
        private FontStyle fontStyle = FontStyle.Bold; // NORVERIXButton.Font 기본 FontStyle
        [Category("CustomToggle - Font")]
        public float ButtonFontSize
        {
            get => fontSize;
            // Each set rebuilds the Font on both buttons at once, so setting size and then style
            // builds the fonts twice.
            set
            {
                fontSize = value;
                ApplyNotoFont();
            }
        }

        [Category("CustomToggle - Font")]
        public FontStyle ButtonFontStyle
        {
            get => fontStyle;
            set
            {
                fontStyle = value;
                ApplyNotoFont();
            }
        }

        // Button1 properties
        [Category("CustomToggle - Button1")]
        public string Button1Text
        {
            get => button1.Text;
            set => button1.Text = value;
        }

        [Category("CustomToggle - Button1")]
        public Color Button1BackColor
        {
            get => button1.BackColor;
            // A colour set here lasts only until the next click or PerformButtonNClick, because
            // UpdateButtonColors then overwrites BackColor, ForeColor and both border colours of
            // both buttons.
            set => button1.BackColor = value;
        }

        [Category("CustomToggle - Button1")]
        public Color Button1TextColor
        {
            get => button1.ForeColor;
            set => button1.ForeColor = value;
        }

        [Category("CustomToggle - Button1")]
        public int Button1BorderSize
        {
            get => button1.BorderSize;
            set => button1.BorderSize = value;
        }

        [Category("CustomToggle - Button1")]
        public Size Button1Size
        {
            get => button1.Size;
            set => button1.Size = value;
        }

        [Category("CustomToggle - Button1")]
        public int Button1BorderRadius
        {
            get => button1.BorderRadius;
            set => button1.BorderRadius = value;
        }

        [Category("CustomToggle - Button1")]
        public Padding Button1Padding
        {
            get => button1.Padding;
            set => button1.Padding = value;
        }

        // Button2 properties
        [Category("CustomToggle - Button2")]
        public string Button2Text
        {
            get => button2.Text;
            set => button2.Text = value;
        }

        [Category("CustomToggle - Button2")]
        public Color Button2BackColor
        {
            get => button2.BackColor;
            set => button2.BackColor = value;
        }

        [Category("CustomToggle - Button2")]
        public Color Button2TextColor
        {
            get => button2.ForeColor;
            set => button2.ForeColor = value;
        }

        [Category("CustomToggle - Button2")]
        public int Button2BorderSize
        {
            get => button2.BorderSize;
            set => button2.BorderSize = value;
        }

        [Category("CustomToggle - Button2")]
        public Size Button2Size
        {
            get => button2.Size;
            set => button2.Size = value;
        }

        [Category("CustomToggle - Button2")]
        public int Button2BorderRadius
        {
            get => button2.BorderRadius;
            set => button2.BorderRadius = value;
        }

        [Category("CustomToggle - Button2")]
        public int Button2XLocation
        {
            get => button2.Location.X;
            // Only X changes and the current Y is kept, so with the default 80px button1 any value
            // below 80 makes the buttons overlap.
            set => button2.Location = new Point(value, button2.Location.Y);
        }

        [Category("CustomToggle - Button2")]
        public Padding Button2Padding
        {
            get => button2.Padding;
            set => button2.Padding = value;
        }

        /// <summary>
        /// Both Clicked events use the toggle as sender with empty args and fire before the
        /// recolor, so a handler that reads the button colours still sees the previous selection.
        /// </summary>
        public event EventHandler Button1Clicked;
        public event EventHandler Button2Clicked;
        /// <summary>
        /// The original MouseEventArgs are forwarded unchanged, so their coordinates are relative
        /// to the inner button, not the toggle. These events never change the selection.
        /// </summary>
        public event MouseEventHandler Button1MouseClick;
        public event MouseEventHandler Button2MouseClick;

        public CustomToggle()
        {
            // NORVERIXButton 초기화 및 속성 직접 설정
            button1 = new NORVERIXButton
            {
                Text = "Button 1",
                Location = new Point(0, 0),
                Padding = new Padding(0, 0, 0, 0),
                Size = new Size(80, 32),
                BackColor = Color.White,
                ForeColor = Color.Black,
                BorderColor = Color.Silver,
                BorderColor2 = Color.Silver
            };

            button2 = new NORVERIXButton
            {
                Text = "Button 2",
                Padding = new Padding(0, 0, 0, 0),
                Location = new Point(82, 0),
                Size = new Size(80, 32),
                BackColor = Color.White,
                ForeColor = Color.Black,
                BorderColor = Color.Silver,
                BorderColor2 = Color.Silver
            };

            // 폰트 적용
            ApplyNotoFont();

            // 버튼 추가
            this.Controls.Add(button1);
            // The buttons must be constructed before ApplyNotoFont runs, because it dereferences
            // both fields.
            this.Controls.Add(button2);

            // 버튼 클릭 이벤트
            button1.Click += OnButton1Click;
            button2.Click += OnButton2Click;

            // MouseClick 이벤트
            button1.MouseClick += OnButton1MouseClick;
            // Mouse clicks reach both the Click and MouseClick handlers, but only the Click path
            // changes colours.
            button2.MouseClick += OnButton2MouseClick;

            // 초기 버튼 상태
            UpdateButtonColors(button1, button2);
        }
        /// <summary>
        /// Fonts are applied again once the handle exists, using whatever ButtonFontSize and
        /// ButtonFontStyle hold at that point.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // 폰트를 초기화 후 적용
            ApplyNotoFont();
        }
        /// <summary>
        /// NORVERIXButton에 Noto Sans KR 폰트 적용
        /// </summary>
        private void ApplyNotoFont()
        {
            try
            {
                // If getting the family or building either Font throws, the catch rebuilds both
                // fonts from a fixed family name with the same size and style.
                FontFamily notoFont = FontManager.NotoSanKR();
                button1.Font = new Font(notoFont, fontSize, fontStyle); // 9.25pt, Bold 기본값
                button2.Font = new Font(notoFont, fontSize, fontStyle);
            }
            catch
            {
                // 폴백
                button1.Font = new Font("맑은 고딕", fontSize, fontStyle);
                button2.Font = new Font("맑은 고딕", fontSize, fontStyle);
            }
        }

        private void OnButton1Click(object sender, EventArgs e)
        {
            // Reclicking the already selected button still raises the event and reapplies the same
            // colours.
            Button1Clicked?.Invoke(this, EventArgs.Empty);
            UpdateButtonColors(button1, button2);
        }

        private void OnButton2Click(object sender, EventArgs e)
        {
            Button2Clicked?.Invoke(this, EventArgs.Empty);
            UpdateButtonColors(button2, button1);
        }

        private void OnButton1MouseClick(object sender, MouseEventArgs e)
        {
            Button1MouseClick?.Invoke(this, e); // Forward event
        }

        /// <summary>
        /// This goes through the same handler as a real click, so it raises Button1Clicked and
        /// moves the selection, but it raises no Button1MouseClick.
        /// </summary>
        public void PerformButton1Click()
        {
            OnButton1Click(this, EventArgs.Empty);
        }

        private void OnButton2MouseClick(object sender, MouseEventArgs e)
        {
            Button2MouseClick?.Invoke(this, e); // Forward event
        }

        public void PerformButton2Click()
        {
            OnButton2Click(this, EventArgs.Empty);
        }
        /// <summary>
        /// Only the two buttons passed in are changed. The argument order decides the selection:
        /// (button2, button1) selects button2.
        /// </summary>
        private void UpdateButtonColors(NORVERIXButton selectedButton, NORVERIXButton otherButton)
        {
            // 선택 버튼: CI 검정, 흰 글자
            selectedButton.BackColor = ColorManager.CIBlack();
            selectedButton.ForeColor = Color.White;
            // The border colours are copied after BackColor is assigned, so the border matches the
            // selected background.
            selectedButton.BorderColor = selectedButton.BackColor;
            selectedButton.BorderColor2 = selectedButton.BackColor;

            // 다른 버튼: 흰 배경, 검정 글자
            otherButton.BackColor = Color.White;
            otherButton.ForeColor = Color.Black;
            otherButton.BorderColor = Color.Silver;
            otherButton.BorderColor2 = Color.Silver;
        }
    }
}
