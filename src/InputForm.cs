using System.Windows.Forms;

namespace CurrentMonitor
{
    /// <summary>
    /// 名前入力ダイアログ（グループの追加・名前変更）。Text is the caption, inputText the name.
    /// </summary>
    public partial class InputForm : Form
    {
        public InputForm()
        {
            InitializeComponent();
        }
    }
}
