/*
 * Shows a borderless black backdrop, dimmed over the screen, with a given ShadowForm on top of it.
 * The backdrop stays invisible until its own load shows the child above it; only then does it
 * become semi-opaque. When the child starts closing, both forms are hidden and the backdrop
 * disposes itself, so one backdrop serves exactly one child.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace WelleRex
{
    public partial class FrmBackLayout : Form
    {
        private ShadowForm _childForm = null;

        public FrmBackLayout(ShadowForm f)
        {
            //프로그램을 부드럽게 그리기 위해 설정을 바꿔줌 - 해상도 배율 조작한 경우, depth가 있는 틀이 파편현상 발생 방지
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, false);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            //프로그램을 Clean 하게 다시 그림 
            this.UpdateStyles();
            InitializeComponent();

            // Centres the backdrop for its own size, then shifts that point by the application's
            // left and top offsets.
            Point p = UIUtils.GetLocCenter(this.Size);
            p.Offset(new Point(AppDefine.PosLeft, AppDefine.PosTop));

            this.KeyPreview = true;
            this.Location = p;
            // Kept at zero until OnLoad has shown the child, and only then raised to 0.65.
            this.Opacity = 0;

            _childForm = f;

            _childForm.FormClosing += new FormClosingEventHandler(_childForm_FormClosing);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The child is shown, forced topmost and focused before the backdrop becomes visible,
            // so it sits above the dimmed layer.
            _childForm.Show();
            _childForm.TopMost = true;
            _childForm.Focus();
            _childForm.BringToFront();
            this.Opacity = 0.65;
            base.OnLoad(e);
        }

        /// <summary>
        /// Hides both forms and disposes the backdrop while the child is still closing, which ends
        /// the backdrop together with its child.
        /// </summary>
        void _childForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Visible = false;
            _childForm.Visible = false;
            base.Dispose();
        }

        private void FrmBackLayout_Load(object sender, EventArgs e)
        {
        }
    }
}
