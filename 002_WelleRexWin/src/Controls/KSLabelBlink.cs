/*
 * Makes a label blink by letting a Windows Forms timer alternately blank and restore its text. The
 * public constructor starts the timer at the default 200 ms period. Each tick copies the stored
 * period into the timer, so a new BlinkInterval takes effect from the next tick. A period of zero
 * or less stops the timer and puts the saved text back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelleRex.View.KSUserControl
{
    public class LabelBlink : System.Windows.Forms.Label
    {
        System.Windows.Forms.Timer _timer;
        Color currentColor;
        string currentText;
        System.ComponentModel.IContainer components;

        public int BlinkInterval
        {
            get { return interval; }
            set
            {
                interval = value;

                // Stopping here also restores currentText, so a label stopped during its blank
                // phase is not left empty.
                if (interval <= 0)
                {
                    _timer.Enabled = false;
                    Text = currentText;
                }
                else
                {
                    _timer.Enabled = true;
                    interval = value;
                }
            }
        }

        private int interval = 200;

        public LabelBlink()
        {
            InitializeComponent();


            currentColor = ForeColor;

            _timer = new System.Windows.Forms.Timer();


            _timer.Interval = interval;
            _timer.Enabled = true;
            _timer.Tick += new EventHandler(Tick);
        }

        LabelBlink(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #region Event

        /// <summary>
        /// Non-empty text is saved and blanked, and blank text is replaced by the saved copy. One
        /// on/off cycle therefore spans two ticks, which is 400 ms at the default 200 ms.
        /// </summary>
        void Tick(Object sender, EventArgs e)
        {
            _timer.Interval = interval;

            if (Text == "")
                Text = currentText;
            else
            {
                currentText = Text;
                Text = "";
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
