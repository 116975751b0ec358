using System;
using System.Linq;
using System.Windows.Forms;

namespace WelleRex
{
    public partial class MainHome
    {
        private bool isFormLoaded = false;

        /// <summary>
        /// Mono 는 창 핸들을 다시 만들 때(트레이에서 복원, ShowInTaskbar 변경) Load 를 또 올린다. .NET 처럼 한 번만 처리한다
        /// (다시 올리면 MainHome_Load 가 서비스 실행중 화면을 중지 상태로 되돌린다).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (isFormLoaded)
            {
                return;
            }
            isFormLoaded = true;
            if (Type.GetType("Mono.Runtime") != null)
            {
                // 폼 글자색 ActiveCaptionText 가 Mono 에서는 흰색 (Windows 는 검정): 물려받는 라벨/메뉴 글자가 흰 바탕에 안 보인다
                ForeColor = System.Drawing.Color.Black;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// 트레이 최소화/복원(ShowInTaskbar 변경)은 창 핸들을 다시 만든다. Mono 는 이때 자식 창을 만든 순서대로 위에 쌓아
        /// 겹침 순서가 뒤집힌다 (연결상태 패널이 안내 패널 뒤로, 장치 글자가 테두리 뒤로 숨음). 다시 만든 뒤 원래 순서로 되돌린다.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (RecreatingHandle && Type.GetType("Mono.Runtime") != null)
            {
                BeginInvoke(new Action(() => RestoreZOrder(this)));
            }
        }

        /// <summary>
        /// Mono 에서 ShowInTaskbar 를 바꾸면 창 핸들을 다시 만드는데, 옛 자식 창이 새 창 아래에 그려지지 않은 채 남고
        /// 새 창들은 Created 가 아니어서 그때 숨겨져 있던 자식(디바이스 수동 연결 패널)은 나중에 보여도 창이 생기지 않는다.
        /// Mono 에서는 작업표시줄 표시를 바꾸지 않는다 (트레이 최소화/복원은 WindowState 로 된다).
        /// </summary>
        public new bool ShowInTaskbar
        {
            get { return base.ShowInTaskbar; }
            set { if (Type.GetType("Mono.Runtime") == null) base.ShowInTaskbar = value; }
        }

        private static void RestoreZOrder(Control parent)
        {
            Control[] children = parent.Controls.Cast<Control>().ToArray();

            // 뒤에서부터 앞으로 올리면 Controls 순서(0 이 맨 위)가 그대로 화면 순서가 된다
            for (int i = children.Length - 1; i >= 0; i--)
            {
                children[i].BringToFront();
                RestoreZOrder(children[i]);
            }
        }
    }
}
