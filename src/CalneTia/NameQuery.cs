/*
 * A dialog that asks for a name. OK keeps the typed text in path and hands it to setFileName when
 * that is set and the text is not empty, while Cancel clears path. Both buttons then close the
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace CalneTia
{
    public partial class NameQuery : Form
    {
        public delegate void SetFileName(string path);

        public SetFileName setFileName;
        public string path = "";

        public NameQuery(string prompt, string okText, string cancelText)
        {
            InitializeComponent();
            this.labelPrompt.Text = prompt;
            this.buttonOK.Text = okText;
            this.buttonCancel.Text = cancelText;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            path = textBoxName.Text;
            if (setFileName != null && path != "")
                setFileName(path);
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            path = "";
            this.Close();
        }
    }
}
