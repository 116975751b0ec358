/*
 * Loads three icon images from resources and sets them as corner badges on the settings page's
 * drop-down buttons, which it finds by name anywhere in the form's control tree. LoadImages must
 * run after those controls exist, or the lookups return null and the assignments throw.
 */
using System.Drawing;
using System.Windows.Forms;
using WelleRex;
using WelleRex.Properties;

namespace WelleRex
{
    public class MainConfigUI
    {
        private Form mainForm;

        public Image imgPayIcon;
        public Image imgDeviceIcon;
        public Image imgApp;
        IniFile ini = new IniFile(AppDefine.IniFilePath);

        public MainConfigUI(Form form)
        {
            mainForm = form;
        }

        // 재귀 함수로 지정된 이름의 컨트롤을 찾는 메서드
        private T FindControlRecursive<T>(Control parent, string name) where T : Control
        {
            // Depth-first, first-match search; returns null when no control has both the name and
            // type T.
            foreach (Control control in parent.Controls)
            {
                if (control.Name == name && control is T)
                {
                    return control as T;
                }

                // 하위 컨트롤을 재귀적으로 탐색
                T foundControl = FindControlRecursive<T>(control, name);
                if (foundControl != null)
                {
                    return foundControl;
                }
            }
            return null;
        }

        public void LoadImages()
        {
            imgPayIcon = Resources.img_NewPayIcon;
            imgDeviceIcon = Resources.img_NewDeviceIcon;
            imgApp = Resources.img_NewApp;

            // Only the pay and app buttons get a 30×30 corner size; btnDeviceSetting keeps its
            // existing corner size.
            FindControlRecursive<DropDownButton>(mainForm, "btnPayOption").CornerImageSize = new Size(30, 30);
            FindControlRecursive<DropDownButton>(mainForm, "btnAppSetting").CornerImageSize = new Size(30, 30);

            FindControlRecursive<DropDownButton>(mainForm, "btnPayOption").CornerImage = imgPayIcon;
            FindControlRecursive<DropDownButton>(mainForm, "btnDeviceSetting").CornerImage = imgDeviceIcon;
            FindControlRecursive<DropDownButton>(mainForm, "btnAppSetting").CornerImage = imgApp;
        }
    }
}
