using System;
using System.Windows.Forms;

namespace WGController32_CSharp
{
    /// <summary>
    /// A small input dialog: the caller sets Text and label1; strNewName holds the text on OK.
    /// </summary>
    public partial class dfrmInputNewName : Form
    {
        public string strNewName = "";

        public dfrmInputNewName()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            strNewName = txtNewName.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
