/*
 * A borderless black form at half opacity, kept out of the taskbar, placed 152 pixels right of and
 * 38 pixels below the given form's location and owned by that form, so Windows keeps it above its
 * owner.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    public class ShadowBackground : Form
    {
        private System.ComponentModel.IContainer components;

        public ShadowBackground(Form parentForm)
        {
            InitializeComponent();

            // The offset is applied only once, here, so this form does not follow the owner if the
            // owner moves later; StartPosition was set to Manual just before so that this Location
            // is kept when the form is shown.
            this.Location = new System.Drawing.Point(parentForm.Location.X + 152, parentForm.Location.Y + 38);
            this.Owner = parentForm;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(751, 652);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShadowBackground";
            this.Opacity = 0.5D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ShadowBackground";
            this.ResumeLayout(false);
        }
    }
}
