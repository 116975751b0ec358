/*
 * Draws a radio button entirely by hand: a ring, plus a filled disc when checked, with the text
 * beside it. OnPaint never calls the base painting, and setting either color property calls
 * Invalidate so the new color shows at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
	public class WelleRexRadioButton : RadioButton
	{
		private Color checkedColor = Color.MediumSlateBlue;
		private Color unCheckedColor = Color.Gray;
		
		public Color CheckedColor
		{
			get { return checkedColor; }
			set { checkedColor = value; this.Invalidate(); } // 체크 상태의 원 색상을 변경 가능하도록 속성 추가
		}
		public Color UnCheckedColor
		{
			get { return unCheckedColor; }
			set { unCheckedColor = value; this.Invalidate(); } // 미체크 상태의 원 색상을 변경 가능하도록 속성 추가
		}

		static System.Drawing.Text.PrivateFontCollection privateFonts;

		private System.ComponentModel.IContainer components;

		public WelleRexRadioButton()
		{
			//기본 사이즈 조정: height=21
			this.MinimumSize = new Size(0, 21);

			//기본 폰트 조정: 맑은 고딕
			this.Font = new Font("맑은 고딕", 9.25f, FontStyle.Regular);

			this.Padding = new Padding(10, 0, 0, 0);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// With a height of 21, the 18px ring sits at Y 1.5, and the 12px disc sits at X 3.5, Y
			// 4.5, centred inside the ring.
			float Scale = 18f; //Width, Height
			float innerScale = 12f;
			RectangleF rect_border = new RectangleF() { X = 0.5f, Y = (this.Height - Scale) / 2, Width = Scale, Height = Scale };
			RectangleF rect_inner = new RectangleF() { X = rect_border.X + (rect_border.Width - innerScale) / 2, Y = (this.Height - innerScale) / 2, Width = innerScale, Height = innerScale };

			// The pen starts in checkedColor and is recolored only on the unchecked path.
			using (Pen p = new Pen(checkedColor, 1.6f))
			using (SolidBrush b = new SolidBrush(checkedColor))
			using (SolidBrush fontColorBrush = new SolidBrush(this.ForeColor))
			{
				// Because no base painting runs, clearing first keeps old pixels from showing
				// through.
				g.Clear(this.BackColor);
				if (this.Checked)
				{
					g.DrawEllipse(p, rect_border);
					g.FillEllipse(b, rect_inner);
				}
				else
				{
					p.Color = unCheckedColor;
					g.DrawEllipse(p, rect_border);
				}

				// The text starts at X 26, the 18px ring plus an 8px gap, and is centred
				// vertically by its measured height.
				g.DrawString(this.Text, this.Font, fontColorBrush, Scale + 8f, (this.Height - TextRenderer.MeasureText(this.Text, this.Font).Height) / 2);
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

		#region 구성 요소 디자이너에서 생성한 코드

		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
