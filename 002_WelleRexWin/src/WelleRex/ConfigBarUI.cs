/*
 * Styles the ConfigButton controls found at any depth under one ConfigBar, and applies a hover
 * color to ConfigButton and NORVERIXButton controls. ComponetBackColor and ComponetBorderColor
 * both walk the tree through AllControls and change only ConfigButton instances. MouseEnter saves
 * a control's colors in _originColors before painting it with the hover color, and MouseLeave
 * reads them back. As a result, MouseLeave restores colors only for a control that has already
 * passed through MouseEnter.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 설정 바(ConfigBar) 버튼 색상 및 마우스 오버 효과
    /// </summary>
    public class ConfigBarUI
    {
        private readonly ConfigBar _configBar;
        // 마우스 오버 전 색상 (글자색, 테두리색)
        private readonly Dictionary<Control, Color[]> _originColors = new Dictionary<Control, Color[]>();

        public ConfigBarUI(ConfigBar configBar)
        {
            _configBar = configBar;
        }

        /// <summary>
        /// Pre-order depth-first walk: each child is yielded before its own descendants, and the
        /// recursion reaches controls nested in panels at any level, not just direct children.
        /// </summary>
        private IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// 메뉴 버튼 배경 (그라데이션 패널이 보이도록 투명)
        /// </summary>
        public void ComponetBackColor()
        {
            foreach (Control c in AllControls(_configBar))
            {
                ConfigButton btn = c as ConfigButton;
                if (btn != null)
                {
                    btn.BackColor = Color.Transparent;
                    btn.BackgroundColor = Color.Transparent;
                    btn.TextColor = Color.White;
                    btn.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// 메뉴 버튼 테두리
        /// </summary>
        public void ComponetBorderColor()
        {
            foreach (Control c in AllControls(_configBar))
            {
                ConfigButton btn = c as ConfigButton;
                if (btn != null)
                {
                    btn.BorderColor = ColorManager.CIBlack2();
                    btn.BorderColor2 = ColorManager.CIBlack2();
                    btn.BorderSize = 1;
                }
            }
        }

        public void MouseEnter(Control control)
        {
            Color hover = ColorManager.MouseEnterForeColor();
            control.Cursor = Cursors.Hand;
            ConfigButton configButton = control as ConfigButton;
            NORVERIXButton norverixButton = control as NORVERIXButton;
            if (configButton != null)
            {
                // Colors are saved only on the first hover and entries are never removed. Each
                // later leave therefore restores the colors captured at that first hover, even if
                // the button was recolored in between.
                if (!_originColors.ContainsKey(control))
                {
                    // Array order is text, border, border2, and MouseLeave reads indexes 0, 1 and
                    // 2 in that same order.
                    _originColors[control] = new[] { configButton.TextColor, configButton.BorderColor, configButton.BorderColor2 };
                }
                configButton.TextColor = configButton.ForeColor = hover;
                configButton.BorderColor = configButton.BorderColor2 = hover;
            }
            else if (norverixButton != null)
            {
                if (!_originColors.ContainsKey(control))
                {
                    // All three colors are stored to keep the same array layout, but only the text
                    // colors change here and only index 0 is restored.
                    _originColors[control] = new[] { norverixButton.TextColor, norverixButton.BorderColor, norverixButton.BorderColor2 };
                }
                norverixButton.TextColor = norverixButton.ForeColor = hover;
            }
            // Invalidate forces a repaint so the new colors show at once.
            control.Invalidate();
        }

        public void MouseLeave(Control control)
        {
            control.Cursor = Cursors.Default;
            Color[] origin;
            // A control with no saved entry keeps its current colors, and only its cursor is
            // reset.
            if (!_originColors.TryGetValue(control, out origin))
            {
                return;
            }
            ConfigButton configButton = control as ConfigButton;
            NORVERIXButton norverixButton = control as NORVERIXButton;
            if (configButton != null)
            {
                configButton.TextColor = configButton.ForeColor = origin[0];
                configButton.BorderColor = origin[1];
                configButton.BorderColor2 = origin[2];
            }
            else if (norverixButton != null)
            {
                norverixButton.TextColor = norverixButton.ForeColor = origin[0];
            }
            control.Invalidate();
        }
    }
}
