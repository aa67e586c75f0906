using System.Windows.Forms;

namespace CurrentMonitor
{
    public partial class GraphForm : Form
    {
        public GraphForm()
        {
            InitializeComponent();
        }

        private void GraphForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form1.graph_form keeps this window to show it again, so closing only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
