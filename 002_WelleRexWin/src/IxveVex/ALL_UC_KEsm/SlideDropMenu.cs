/*
 * A ToolStripDropDown that paints its own rows and grows from zero to its full height each time it
 * becomes visible. Each added item is fixed to the drop-down's width plus 5px of extra height. On
 * show, a 10ms timer adds 15px per tick until the computed target height is reached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    public class CustomToolStripDropDown : ToolStripDropDown
    {
        private const int ItemSpacing = 5; // 아이템 간 간격
        private Timer slideTimer;
        private int targetHeight;
        private int currentHeight;
        private bool isSlidingDown;
        private System.ComponentModel.IContainer components;

        public CustomToolStripDropDown()
        {
            InitializeComponent();
            slideTimer = new Timer();
            slideTimer.Interval = 10;
            slideTimer.Tick += SlideTimer_Tick;
            currentHeight = 0;
        }

        /// <summary>
        /// Base painting is skipped. Each row fills the full width, light blue when Selected and
        /// otherwise (248,248,248), then draws its text at an offset of (8,2) and a light-gray line
        /// on its last pixel row.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // 부모의 OnPaint를 호출하지 않고 직접 그림
            e.Graphics.Clear(this.BackColor);
            SolidBrush whiteSmokeBrush = new SolidBrush(Color.FromArgb(248, 248, 248));

            for (int i = 0; i < Items.Count; i++)
            {
                ToolStripItem item = Items[i];
                Rectangle itemRect = new Rectangle(0, item.Bounds.Y, this.Width, item.Bounds.Height);
                if (item.Selected)
                {
                    e.Graphics.FillRectangle(Brushes.LightBlue, itemRect);
                }
                else
                {
                    e.Graphics.FillRectangle(whiteSmokeBrush, itemRect);
                }
                e.Graphics.DrawString(item.Text, item.Font, Brushes.Black, itemRect.X + 8, itemRect.Y + 5 - 3);
                if (i < Items.Count)
                {
                    int bottomY = itemRect.Bottom - 1;
                    e.Graphics.DrawLine(Pens.LightGray, itemRect.Left, bottomY, this.Right, bottomY);
                }
            }
        }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            e.Item.AutoSize = false;
            // The width is taken when the item is added, and AutoSize is turned off so the size
            // stays fixed. A 22px item becomes 27px high.
            e.Item.Size = new Size(this.Width, e.Item.Height + ItemSpacing);
            base.OnItemAdded(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                isSlidingDown = true;
                // For example, 4 items of height 27 give 4×27+2 = 110. Height then runs 15, 30 …
                // 105, and the eighth tick clamps 120 to 110.
                targetHeight = (Items.Count * (Items[0].Height)+2); // 아이템 개수 * 아이템 높이 + 여백
                currentHeight = 0;
                slideTimer.Start();
            }
            else
            {
                // Hiding only clears the flag, so any later ticks leave Height alone.
                isSlidingDown = false;
            }
        }

        private void SlideTimer_Tick(object sender, EventArgs e)
        {
            if (isSlidingDown)
            {
                if (currentHeight < targetHeight)
                {
                    currentHeight += 15;
                    this.Height = Math.Min(currentHeight, targetHeight);
                }
                else
                {
                    // The timer stops on the first tick after currentHeight has reached the
                    // target, which is one tick after the final resize.
                    slideTimer.Stop();
                }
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
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
