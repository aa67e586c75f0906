using System.Reflection;
using System.Windows.Forms;

namespace CurrentMonitor
{
    /// <summary>
    /// バージョン情報。Form1 appends the add-in versions to VersionInfotext.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
