/*
 * Shows a list of code/name items as radio buttons or check boxes inside a panel that must sit
 * directly on a Form, and returns the choice through that form. Items and the radio flag come from
 * a constructor or AddItem before Load, because the Load handler is the only place the item
 * controls are built. Load also hooks the form's keys, so Enter and Escape act as the confirm and
 * close buttons. Confirm appends the codes of checked items to CheckedItems and closes the form
 * with OK; close ends it with Cancel. An optional extra check box is read through
 * ExtraItemChecked.
 */
using WelleRex.View.KSUserControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    public partial class PnlPopupSelectItems : UserControl
    {
        #region 변수

        /// <summary>
        /// Each item's Name[0] is its label, Name[1] equal to "Y" marks it preselected, and Code is
        /// what confirm reports.
        /// </summary>
        private List<CodeNameStruct> _items = new List<CodeNameStruct>();
        private bool _isRadio = false;

        /// <summary>
        /// Only the array for the active mode is built, in Load; the other stays null.
        /// </summary>
        private KSCheckBox[] _check = null;
        private KSRadioButton[] _radio = null;

        private Form _frmParent;

        #endregion

        #region etcFuncs

        /// <summary>
        /// Read by the caller after an OK result; confirm appends to it without clearing it first.
        /// </summary>
        public List<string> CheckedItems = new List<string>();
        public void AddItem(CodeNameStruct item)
        {
            _items.Add(item);
        }

        public void ClearItems()
        {
            _items.Clear();
        }

        /// <summary>
        /// Keeps the extra check box and the Cutting flag in step. Later clicks on the box change
        /// only the box, which ExtraItemChecked reads, and not Cutting.
        /// </summary>
        public void SetCutting(bool check)
        {
            if (check)
            {
                ksCheckBox1.Checked = true;
                Check = true;
            }
            else
            {
                ksCheckBox1.Checked = false; 
                Check = false;
            }
        }
        private bool Check = false;
        public bool Cutting
        {
            get { return Check; }
            set { Check = value;  }
        }
        #endregion

        #region 생성자

        public PnlPopupSelectItems()
        {
            InitScreen();
        }

        /// <summary>
        /// The list is held by reference, not copied, so the caller's changes made before Load
        /// still show up.
        /// </summary>
        public PnlPopupSelectItems(List<CodeNameStruct> items, bool isRadio)
        {
            InitScreen();
            _items = items;
            _isRadio = isRadio;
        }

        public PnlPopupSelectItems(List<CodeNameStruct> items, bool isRadio, bool ischeck)
        {
            InitScreen();
            _items = items;
            _isRadio = isRadio;
            ksCheckBox1.Visible = ischeck;
            
        }

        #endregion

        #region 기타 설정
        public void SetExtraItem(string name, bool isChecked)
        {
            ksCheckBox1.Visible = true;
            ksCheckBox1.Checked = isChecked;
            ksCheckBox1.Text = name;
        }


        public bool ExtraItemChecked
        {
            get { return ksCheckBox1.Checked; }
        }


        public string Title
        {
            set
            {
                userSmallTitleBar1.Text2 = value;
            }
        }
        #endregion




        #region 이벤트

        private void InitScreen()
        {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            UpdateStyles();
            InitializeComponent();

            UtilUserControl.SetGBoxImage(gbBtnConfirm, Properties.Resources.check_white, new Point(0, 0));
            UtilUserControl.SetGBoxImage(gbBtnClose, Properties.Resources.x_circle, new Point(0, 0));
        }

        /// <summary>
        /// Parent is cast to Form, so the panel must be placed directly on a Form. The form's
        /// DialogResult carries the outcome back to the code that showed it.
        /// </summary>
        private void CloseThis(DialogResult result)
        {
            Form parentFrm = (Form)Parent;
            parentFrm.DialogResult = result;
            parentFrm.Close();
        }

        private void PnlPopupSelectItems_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form see Enter and Escape before the focused child control does.
            _frmParent = (Form)Parent;
            _frmParent.KeyPreview = true;
            _frmParent.KeyDown += new KeyEventHandler(_frmParent_KeyDown);
            _frmParent.KeyUp += new KeyEventHandler(_frmParent_KeyUp);
            _frmParent.Shown += new EventHandler(_frmParent_Shown);

            // With no items, nothing is built; confirm then loops over zero items and CheckedItems
            // stays empty.
            if (_items == null || _items.Count == 0)
                return;

            // Items fill a first column from (17, 13), going down 44 pixels per row (40 high plus
            // 4): y = 13, 57, 101, 145. After the fourth item, the start jumps to a second column
            // at gbLayout.Width / 2 + 17, which is 220 for the 406-pixel layout panel, and
            // continues down from y 13.
            Point sPoint = new Point(17, 13);

            if (_isRadio)
            {
                #region 라디오버튼 컨트롤 생성
                _radio = new KSRadioButton[_items.Count];

                for (int i = 0; i < _items.Count; i++)
                {
                    _radio[i] = new KSRadioButton();

                    _radio[i].Size = new Size(Width - 10, 40);

                    _radio[i].BackColor = Color.Transparent;
                    _radio[i].Font = new Font("나눔고딕", 10.5f, FontStyle.Regular);

                    _radio[i].KsColor = Color.FromArgb(21, 38, 82);

                    _radio[i].Text = _items[i].Name[0];
                    _radio[i].Checked = _items[i].Name[1] == "Y";

                    // Each control is added to the panel first and then reparented to gbLayout, so
                    // Location is relative to gbLayout.
                    Controls.Add(_radio[i]);
                    _radio[i].Parent = gbLayout;
                    _radio[i].Location = sPoint;
                    _radio[i].Visible = true;
                    _radio[i].BringToFront();

                    if (i == 3)
                    {
                        sPoint = new Point(gbLayout.Width / 2 + 17, 13);
                    }
                    else
                    {
                        sPoint.Offset(0, _radio[i].Size.Height + 4);
                    }
                }
                #endregion
            }
            else
            {
                #region 체크박스 컨트롤 생성
                _check = new KSCheckBox[_items.Count];

                for (int i = 0; i < _items.Count; i++)
                {
                    _check[i] = new KSCheckBox();

                    _check[i].Size = new Size(Width - 10, 40);

                    _check[i].BackColor = Color.Transparent;
                    _check[i].Font = new Font("나눔고딕", 10.5f, FontStyle.Regular);

                    _check[i].KsColor = Color.FromArgb(21, 38, 82);

                    _check[i].Text = _items[i].Name[0];
                    _check[i].Checked = _items[i].Name[1] == "Y";

                    Controls.Add(_check[i]);
                    _check[i].Parent = gbLayout;
                    _check[i].Location = sPoint;
                    _check[i].Visible = true;
                    _check[i].BringToFront();

                    if (i == 3)
                    {
                        sPoint = new Point(gbLayout.Width / 2 + 17, 13);
                    }
                    else
                    {
                        sPoint.Offset(0, _check[i].Size.Height + 4);
                    }
                }
                #endregion
            }
        }

        private void _frmParent_Shown(object sender, EventArgs e)
        {
            _frmParent.Focus();
        }

        /// <summary>
        /// Key release performs the action: Enter runs confirm and Escape runs close. Then the
        /// button's pressed look, set on key down, is cleared.
        /// </summary>
        private void _frmParent_KeyUp(object sender, KeyEventArgs e)
        {
            GlassButton gb = null;

            switch (e.KeyCode)
            {
                case Keys.Return:
                    gb = gbBtnConfirm;
                    gbBtnConfirm_Click(null, null);
                    break;

                case Keys.Escape:
                    gb = gbBtnClose;
                    gbBtnClose_Click(null, null);
                    break;
            }

            if (gb != null)
            {
                UtilUserControl.StyleButtonClick(false, gb);
            }
        }

        /// <summary>
        /// Key press only shows the matching button as pressed; the action waits for the release.
        /// </summary>
        private void _frmParent_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    UtilUserControl.StyleButtonClick(true, gbBtnConfirm);
                    break;

                case Keys.Escape:
                    UtilUserControl.StyleButtonClick(true, gbBtnClose);
                    break;
            }
        }

        private void PnlPopupSelectItems_Paint(object sender, PaintEventArgs e)
        {
            using (Brush bBrush = new SolidBrush(Color.Gray))
            {
                // Width - 1 and Height - 1 keep the 1-pixel right and bottom border lines inside
                // the panel.
                Rectangle bRect = new Rectangle(new Point(0, 0), new Size(Width - 1, Height - 1));
                UtilDraw.DrawBorder(e.Graphics, bRect, bBrush, 1f, 0, ShapesEnum.Rectangle);
            }
        }

        private void gbBtnConfirm_Click(object sender, EventArgs e)
        {
            // Radio mode stops at the first checked button, adding at most one code. Check mode
            // adds every checked code in item order.
            if (_isRadio)
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    if (_radio[i].Checked)
                    {
                        CheckedItems.Add(_items[i].Code);
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    if (_check[i].Checked)
                    {
                        CheckedItems.Add(_items[i].Code);
                    }
                }
            }

            CloseThis(DialogResult.OK);
        }

        private void gbBtnClose_Click(object sender, EventArgs e)
        {
            CloseThis(DialogResult.Cancel);
        }
        #endregion

        private void ksCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            
        }
    }
}
