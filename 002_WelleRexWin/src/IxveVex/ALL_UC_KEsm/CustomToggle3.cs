using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// CustomToggle3: 메인 폼 토글 버튼 (운영, 개발, 사용자)
    /// 주요 기능:
    /// - 세 개의 버튼(Button1: 운영, Button2: 개발, Button3: 사용자)으로 구성, 선택된 버튼은 검정색(60,60,60) 배경/흰 글자, 선택되지 않은 버튼은 White 배경/검정 글자, 경계선 Silver로 변경
    /// - 버튼별 Text, BackColor, ForeColor, BorderSize, Size, Padding, Location 설정 가능
    /// - NORVERIXButton 기반, 폰트는 Noto Sans KR 사용, 이벤트 Button1Clicked, Button2Clicked, Button3Clicked로 외부 이벤트 처리 지원
    /// - MouseClick 이벤트(Button1MouseClick, Button2MouseClick, Button3MouseClick) 제공
    /// </summary>
    public class CustomToggle3 : UserControl
    {
        /// <summary>
        /// Exactly one of the three buttons is shown as selected, starting with button1.
        /// </summary>
        private NORVERIXButton button1;
        private NORVERIXButton button2;
        private NORVERIXButton button3;

        // 폰트 속성
        private float notoFontSize = 9.25f; // 기본값: NORVERIXButton.Font 기본값
        private FontStyle notoFontStyle = FontStyle.Bold; // 기본값: NORVERIXButton.Font 기본 FontStyle
        /// <summary>
        /// Each set rebuilds the fonts of all three buttons.
        /// </summary>
        [System.ComponentModel.Category("CustomToggle3 - Font")]
        public float ButtonFontSize // 버튼 폰트 크기 속성
        {
            get => notoFontSize;
            set
            {
                notoFontSize = value;
                ApplyNotoFont();
            }
        }

        [System.ComponentModel.Category("CustomToggle3 - Font")]
        public FontStyle ButtonFontStyle // 버튼 폰트 스타일 속성
        {
            get => notoFontStyle;
            set
            {
                notoFontStyle = value;
                ApplyNotoFont();
            }
        }

        // 이벤트 및 속성
        public event EventHandler Button1Clicked; // 버튼1 클릭 이벤트
        public event EventHandler Button2Clicked; // 버튼2 클릭 이벤트
        public event EventHandler Button3Clicked; // 버튼3 클릭 이벤트
        public event MouseEventHandler Button1MouseClick; // 버튼1 마우스 클릭 이벤트
        public event MouseEventHandler Button2MouseClick; // 버튼2 마우스 클릭 이벤트
        public event MouseEventHandler Button3MouseClick; // 버튼3 마우스 클릭 이벤트

        [System.ComponentModel.Category("CustomToggle3 - Button1")]
        public string Button1Text
        {
            get => button1.Text;
            set => button1.Text = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button1")]
        public Color Button1BackColor
        {
            get => button1.BackColor;
            set => button1.BackColor = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button1")]
        public Color Button1TextColor
        {
            get => button1.ForeColor;
            set => button1.ForeColor = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button1")]
        public int Button1BorderSize
        {
            get => button1.BorderSize;
            set => button1.BorderSize = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button1")]
        public int Button1BorderRadius
        {
            get => button1.BorderRadius;
            set => button1.BorderRadius = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button1")]
        public Size Button1Size
        {
            get => button1.Size;
            set => button1.Size = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button1")]
        public Padding Button1Padding
        {
            get => button1.Padding;
            set => button1.Padding = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button2")]
        public string Button2Text
        {
            get => button2.Text;
            set => button2.Text = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button2")]
        public Color Button2BackColor
        {
            get => button2.BackColor;
            set => button2.BackColor = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button2")]
        public Color Button2TextColor
        {
            get => button2.ForeColor;
            set => button2.ForeColor = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button2")]
        public int Button2BorderSize
        {
            get => button2.BorderSize;
            set => button2.BorderSize = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button2")]
        public int Button2BorderRadius
        {
            get => button2.BorderRadius;
            set => button2.BorderRadius = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button2")]
        public Size Button2Size
        {
            get => button2.Size;
            set => button2.Size = value;
        }

        /// <summary>
        /// Only X moves and Y is kept. With the defaults, the buttons sit at 0, 65 and 130: each is
        /// 64 px wide with a 1 px gap.
        /// </summary>
        [System.ComponentModel.Category("CustomToggle3 - Button2")]
        public int Button2XLocation
        {
            get => button2.Location.X;
            set => button2.Location = new Point(value, button2.Location.Y);
        }

        [System.ComponentModel.Category("CustomToggle3 - Button2")]
        public Padding Button2Padding
        {
            get => button2.Padding;
            set => button2.Padding = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button3")]
        public string Button3Text
        {
            get => button3.Text;
            set => button3.Text = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button3")]
        public Color Button3BackColor
        {
            get => button3.BackColor;
            set => button3.BackColor = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button3")]
        public Color Button3TextColor
        {
            get => button3.ForeColor;
            set => button3.ForeColor = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button3")]
        public int Button3BorderSize
        {
            get => button3.BorderSize;
            set => button3.BorderSize = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button3")]
        public int Button3BorderRadius
        {
            get => button3.BorderRadius;
            set => button3.BorderRadius = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button3")]
        public Size Button3Size
        {
            get => button3.Size;
            set => button3.Size = value;
        }

        [System.ComponentModel.Category("CustomToggle3 - Button3")]
        public int Button3XLocation
        {
            get => button3.Location.X;
            set => button3.Location = new Point(value, button3.Location.Y);
        }

        [System.ComponentModel.Category("CustomToggle3 - Button3")]
        public Padding Button3Padding
        {
            get => button3.Padding;
            set => button3.Padding = value;
        }

        /// <summary>
        /// Fonts are applied before the buttons are added and the handlers are wired. The last call
        /// marks button1 ("운영") as selected.
        /// </summary>
        public CustomToggle3() // 생성자: NORVERIXButton으로 버튼 초기화
        {
            // NORVERIXButton 초기화 및 속성 직접 설정
            button1 = new NORVERIXButton
            {
                Text = "운영",
                Location = new Point(0, 0),
                Size = new Size(64, 26),
                BackColor = Color.White,
                ForeColor = Color.Black,
                Padding = new Padding(0, 1, 0, 0),
                TextAlign = ContentAlignment.MiddleCenter,
                BorderColor = Color.Silver,
                BorderColor2 = Color.Silver
            };

            button2 = new NORVERIXButton
            {
                Text = "개발",
                Location = new Point(65, 0),
                Size = new Size(64, 26),
                BackColor = Color.White,
                ForeColor = Color.Black,
                Padding = new Padding(0, 1, 0, 0),
                TextAlign = ContentAlignment.MiddleCenter,
                BorderColor = Color.Silver,
                BorderColor2 = Color.Silver
            };

            // Unlike the other two buttons, this one has a left padding of 1.
            button3 = new NORVERIXButton
            {
                Text = "사용자",
                Location = new Point(130, 0),
                Size = new Size(64, 26),
                BackColor = Color.White,
                ForeColor = Color.Black,
                Padding = new Padding(1, 1, 0, 0),
                TextAlign = ContentAlignment.MiddleCenter,
                BorderColor = Color.Silver,
                BorderColor2 = Color.Silver
            };

            // 폰트 적용
            ApplyNotoFont();

            // 버튼 추가
            this.Controls.Add(button1);
            this.Controls.Add(button2);
            this.Controls.Add(button3);

            // 버튼 클릭 이벤트
            button1.Click += OnButton1Click; // 버튼1 클릭 핸들러 연결
            button2.Click += OnButton2Click; // 버튼2 클릭 핸들러 연결
            button3.Click += OnButton3Click; // 버튼3 클릭 핸들러 연결

            // MouseClick 이벤트
            button1.MouseClick += OnButton1MouseClick; // 버튼1 마우스 클릭 핸들러 연결
            button2.MouseClick += OnButton2MouseClick; // 버튼2 마우스 클릭 핸들러 연결
            button3.MouseClick += OnButton3MouseClick; // 버튼3 마우스 클릭 핸들러 연결

            // 초기 버튼 상태
            UpdateButtonColors(button1, button2, button3);
        }
        /// <summary>
        /// Fonts are applied again after creation, using the size and style current at that point.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // 컨트롤이 생성된 후 폰트 적용
            ApplyNotoFont();
        }
        // NORVERIXButton에 Noto Sans 폰트 적용 (ButtonFontSize 및 ButtonFontStyle 반영)
        private void ApplyNotoFont()
        {
            // Any exception from FontManager or the Font constructor falls back to "맑은 고딕" for all
            // three buttons. A non-positive size also makes the fallback throw.
            try
            {
                FontFamily notoFont = FontManager.NotoSanKR();
                button1.Font = new Font(notoFont, notoFontSize, notoFontStyle); // ButtonFontSize 및 ButtonFontStyle 적용
                button2.Font = new Font(notoFont, notoFontSize, notoFontStyle);
                button3.Font = new Font(notoFont, notoFontSize, notoFontStyle);
            }
            catch
            {
                // 폴백
                button1.Font = new Font("맑은 고딕", notoFontSize, notoFontStyle);
                button2.Font = new Font("맑은 고딕", notoFontSize, notoFontStyle);
                button3.Font = new Font("맑은 고딕", notoFontSize, notoFontStyle);
            }
        }

        private void OnButton1Click(object sender, EventArgs e) // 버튼1 클릭 핸들러
        {
            // The event is raised before the colors change, so handlers still see the old
            // selection. Repeated clicks on the same button raise it each time.
            Button1Clicked?.Invoke(this, EventArgs.Empty); // Button1Clicked 이벤트 발생
            UpdateButtonColors(button1, button2, button3);
        }

        private void OnButton2Click(object sender, EventArgs e) // 버튼2 클릭 핸들러
        {
            Button2Clicked?.Invoke(this, EventArgs.Empty); // Button2Clicked 이벤트 발생
            UpdateButtonColors(button2, button1, button3);
        }
        /// <summary>
        /// The first argument is the button that ends up selected.
        /// </summary>
        private void OnButton3Click(object sender, EventArgs e) // 버튼3 클릭 핸들러
        {
            Button3Clicked?.Invoke(this, EventArgs.Empty); // Button3Clicked 이벤트 발생
            UpdateButtonColors(button3, button1, button2);
        }

        private void OnButton1MouseClick(object sender, MouseEventArgs e) // 버튼1 마우스 클릭 핸들러
        {
            Button1MouseClick?.Invoke(this, e); // 이벤트 전달
        }

        private void OnButton2MouseClick(object sender, MouseEventArgs e) // 버튼2 마우스 클릭 핸들러
        {
            Button2MouseClick?.Invoke(this, e); // 이벤트 전달 
        }
        private void OnButton3MouseClick(object sender, MouseEventArgs e) // 버튼3 마우스 클릭 핸들러
        {
            Button3MouseClick?.Invoke(this, e); // 이벤트 전달
        }

        // 버튼1 클릭을 시뮬레이션하기 위한 메서드
        public void PerformButton1Click()
        {
            // This raises Button1Clicked and changes the colors, but never raises
            // Button1MouseClick.
            OnButton1Click(this, EventArgs.Empty); // 버튼1 클릭 이벤트 시뮬레이션
        }
        // 버튼2 클릭을 시뮬레이션하기 위한 메서드
        public void PerformButton2Click()
        {
            OnButton2Click(this, EventArgs.Empty);
        }

        // 버튼3 클릭을 시뮬레이션하기 위한 메서드
        public void PerformButton3Click()
        {
            OnButton3Click(this, EventArgs.Empty);
        }
        /// <summary>
        /// The colors are taken from button1 to button3 and selectedButton only, so whatever is
        /// passed as other1 and other2 does not affect the result.
        /// </summary>
        private void UpdateButtonColors(NORVERIXButton selectedButton, NORVERIXButton other1, NORVERIXButton other2) // 버튼 색상 업데이트
        {
            // 모든 버튼 초기화
            button1.BackColor = Color.White;
            button2.BackColor = Color.White;
            button3.BackColor = Color.White;
            button1.ForeColor = Color.Black;
            button2.ForeColor = Color.Black;
            button3.ForeColor = Color.Black;
            button1.BorderColor = Color.Silver;
            button1.BorderColor2 = Color.Silver;
            button2.BorderColor = Color.Silver;
            button2.BorderColor2 = Color.Silver;
            button3.BorderColor = Color.Silver;
            button3.BorderColor2 = Color.Silver;

            // 선택된 버튼 색상 변경
            selectedButton.BackColor = Color.FromArgb(60, 60, 60); // RGB 60,60,60
            selectedButton.ForeColor = Color.White; // 배경이 어두우므로 글자는 흰색
            // The border matches the dark back color, so the selected button has no visible Silver
            // outline.
            selectedButton.BorderColor = selectedButton.BackColor;
            selectedButton.BorderColor2 = selectedButton.BackColor;
        }
    }
}
