/*
 * Edits the two slideshow options held by the shared OptionIni instance. On Load, the change
 * interval and the random-order flag are copied into the text box and check box, and OK writes
 * them back. Only OK sets DialogResult.OK, which FormMain checks before it reloads the options.
 */
using System;
using System.Windows.Forms;

namespace SlideMax
{
    public partial class DialogOption : Form
    {
        private OptionIni iniFile = OptionIni.getInstance();
        public DialogOption()
        {
            InitializeComponent();
        }

        private void DialogOption_Load(object sender, EventArgs e)
        {
            // オプションビューに反映
            textOpAutoChangingSec.Text = iniFile.changingSec.ToString();
            checkOpRandom.Checked = iniFile.isOrderRandom;
        }

        private void buttonOpOk_Click(object sender, EventArgs e)
        {
            int sec;
            // A failed parse leaves sec at 0, so empty, non-numeric or non-positive input is
            // stored as DEFAULT_CHANGE_SEC (5 seconds).
            int.TryParse(textOpAutoChangingSec.Text, out sec);
            if (sec <= 0)
            {
                sec = OptionIni.DEFAULT_CHANGE_SEC;
            }
            iniFile.changingSec = sec ;
            iniFile.isOrderRandom = checkOpRandom.Checked;
            
            // Cancel closes without touching the ini values and without setting this, so
            // ShowDialog returns Cancel to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonOpCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
