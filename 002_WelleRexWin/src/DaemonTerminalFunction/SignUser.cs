/*
 * Displays a signature in two ways. A 256×128 picture box takes freehand mouse strokes and draws
 * Bézier segments straight into its own bitmap. AddSignXY stores points in the 128×64 grid.
 * OnPaint draws those points as enlarged squares, and GetSignatureBitmap draws them 1:1 into a
 * bitmap. The first AddSignXY call takes the picture box out of Controls so the control's own
 * painting shows instead of the strokes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelleRex
{
        internal class SignUser : Control
        {
            public event MouseEventHandler MouseMoveFromChild;  // ? Declare the event object

            public event MouseEventHandler MouseDownFromChild;  // ? Declare the event object

            public SignUser()
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                UpdateStyles();
                InitializeComponent();
                // InitializeComponent never adds pictureBox1 to this control, so without this line
                // the drawing surface would not appear.
                Controls.Add(pictureBox1);                
            }            

            // ? Ç¥ÀýÎê ÀÎ¼â ÄÁÆ®·Ñ¿¡ MQTT¿¡¼­ ¹ÞÀº X, Y ÁÂÇ¥ Ãß°¡
            public void AddSignXY(int x, int y)
            {
                // Removing a control that is not in the collection does nothing, so repeated calls
                // after the first one are harmless.
                Controls.Remove(pictureBox1);
                pictureBoxText.Visible = false;

                _points.Add(new Point(x, y));  // Ãß°¡
                Invalidate();                  // È­¸é ÀçÈ®ÁÝ
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);

                Graphics g = e.Graphics;
                Rectangle clientRect = this.ClientRectangle;
                // Rounds width/128 to the nearest integer, so each grid cell becomes a square of
                // that size. For example, a width of 320 gives 2.5+0.5, which is 3, while a width
                // of 256 gives 2.0+0.5, which truncates to 2.
                int pixelSize = (int)((float)clientRect.Width / 128.0 + 0.5);

                // ¹è°æ ½Ã°¢
                g.Clear(Color.White);

                // ? Æò»ç ¸®½ºÆ®ÀÇ »ç°¢ Ç°Ç¥ÀÌ
                using (Brush black = new SolidBrush(Color.Black))
                {
                    foreach (Point pt in _points)
                    {
                        // At a pixelSize of 2, the point (10,5) fills the 2×2 square at (20,10).
                        g.FillRectangle(black, pt.X * pixelSize, pt.Y * pixelSize, pixelSize, pixelSize);
                    }
                }
            }

            // ¼­¸í ÀÌ¹ÌÁö Ãß¹ß
            public Image GetSignatureBitmap()
            {
                Bitmap signBitmap = new Bitmap(128, 64);

                // Returns null when no point has arrived through AddSignXY. Strokes drawn with the
                // mouse are not included here.
                if (_points.Count == 0) return null;

                using (Graphics gSign = Graphics.FromImage(signBitmap))
                {
                    gSign.Clear(Color.White);
                    int pixel = 1;

                    using (Brush bSign = new SolidBrush(Color.Black))
                    {
                        // Points are drawn at their raw coordinates, so anything outside 0–127 by
                        // 0–63 is clipped off the bitmap.
                        foreach (var pt in _points)
                            gSign.FillRectangle(bSign, pt.X, pt.Y, pixel, pixel);
                    }
                }

                return signBitmap;
            }

            // Ç¥ÀýÀÎ »ç¿ëÀÚ ¼­¸í event
            public void pictureBox1_MouseDown(object sender, MouseEventArgs e)
            {
                _lastPoint = e.Location;
                _isMouseDown = true;
                MouseDownFromChild?.Invoke(this, e);  // ? Ãß°¡                                       
            }
            
            public void pictureBox1_MouseMove(object sender, MouseEventArgs e)
            {
                if (_isMouseDown == false)
                    return;

                if (pictureBox1.Image == null)
                {
                    // The bitmap is created on the first drag and matches the picture box size,
                    // 256×128 in the designer.
                    Bitmap map = new Bitmap(pictureBox1.Width, pictureBox1.Height);
                    pictureBox1.Image = map;
                }

                using (Graphics graph = Graphics.FromImage(pictureBox1.Image))
                {
                    // Integer division puts the control points near one third and two thirds of
                    // the way along. From (0,0) to (10,4), c1 is (3,1) and c2 is (6,2), because
                    // 10/3 is 3 before it is doubled.
                    PointF c1 = new PointF(_lastPoint.X + (e.Location.X - _lastPoint.X) / 3, _lastPoint.Y + (e.Location.Y - _lastPoint.Y) / 3);
                    PointF c2 = new PointF(_lastPoint.X + (e.Location.X - _lastPoint.X) / 3 * 2, _lastPoint.Y + (e.Location.Y - _lastPoint.Y) / 3 * 2);
                    var pen = new Pen(Color.Black, 4);
                    //·ÎÄ®È­ Ã³¸®
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    //Draw
                    graph.DrawBezier(pen, _lastPoint, c1, c2, e.Location);
                    //¸ðµç Á¡µé Scale·Î º¯È¯
                    graph.SmoothingMode = SmoothingMode.AntiAlias;
                    // Raised only while the button is held. The sender is this SignUser and the
                    // coordinates are relative to pictureBox1.
                    MouseMoveFromChild?.Invoke(this, e);
                }
                // Drawing into Image does not repaint the picture box, so it has to be invalidated
                // explicitly.
                pictureBox1.Invalidate();
                // The next segment starts where this one ended, which keeps the stroke continuous.
                _lastPoint = new Point(e.Location.X, e.Location.Y);
            }

            private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
            {
                _isMouseDown = false;
                _lastPoint = Point.Empty;
            }

            #region Designer

            /// <summary> 
            /// 필요한 디자이너 변수입니다.
            /// </summary>
            private System.ComponentModel.IContainer components = null;



            public PictureBox pictureBox1;
            public Label pictureBoxText;

            private bool _isMouseDown;
            /// <summary>
            /// AddSignXY appends to this list, and OnPaint and GetSignatureBitmap read it. Nothing
            /// in the class removes entries.
            /// </summary>
            private System.Collections.Generic.List<Point> _points = new System.Collections.Generic.List<Point>();
            private Point _lastPoint = Point.Empty;

            /// <summary> 
            /// 사용 중인 모든 리소스를 정리합니다.
            /// </summary>
            /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            #region Windows Form Designer generated code

            /// <summary> 
            /// 디자이너 지원에 필요한 메서드입니다. 
            /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
            /// </summary>
            private void InitializeComponent()
            {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pictureBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Controls.Add(this.pictureBoxText);
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(256, 128);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // pictureBoxText
            // 
            this.pictureBoxText.AutoSize = true;
            this.pictureBoxText.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxText.Enabled = false;
            this.pictureBoxText.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold);
            this.pictureBoxText.ForeColor = System.Drawing.Color.Black;
            this.pictureBoxText.Location = new System.Drawing.Point(30, 54);
            this.pictureBoxText.Name = "pictureBoxText";
            this.pictureBoxText.Size = new System.Drawing.Size(157, 24);
            this.pictureBoxText.TabIndex = 0;
            this.pictureBoxText.Text = "이 영역에 사인 해주세요";
            // 
            // SignUser
            // 
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pictureBox1.ResumeLayout(false);
            this.pictureBox1.PerformLayout();
            this.ResumeLayout(false);

            }

            #endregion




#endregion
        }
    
}
