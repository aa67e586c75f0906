/*
 * Hosts one gCtrl chart control per tab page in g_disp, and looks up the control for the current
 * page by tabControl1.SelectedIndex, so g_disp order must follow tab order. Context-menu commands
 * store the selected tab index in the static field selected and raise argument-less events that
 * the owner handles. After a page is added, the next activation gives charts with more than three
 * series an extra Y axis built by CreateYAxis. Resizing keeps every chart control sized to the
 * selected page.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace CurrentMonitor
{
    public partial class GraphTabForm : Form
    {
        /// <summary>
        /// Handlers get no arguments, so they read the static selected field to learn which tab the
        /// command applies to.
        /// </summary>
        public delegate void MyEventHandler();
        public event MyEventHandler close_event;   // タブ移動時のイベント
        public event MyEventHandler separate_event;   // 選択タブ独立表示のイベント
        public event MyEventHandler close_tab_event;   // 選択したタブを削除のイベント

        // 別画面(gCtrl)表示画面リストの初期化　
        public gCtrl[] g_disp = new gCtrl[0];
        public static GraphForm[] mdlg = new GraphForm[0];
        /// <summary>
        /// Shared by all instances and set just before separate_event or close_tab_event is raised.
        /// </summary>
        public static int selected = 0;

        [DllImport("uxtheme.dll")]
        static extern int SetWindowTheme(IntPtr hwnd, string subAppName, string subIdList);
        public GraphTabForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Pages are cleared before close_event fires, and g_disp is emptied afterwards so later
        /// resize or activation handlers loop over nothing.
        /// </summary>
        private void GraphTabForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            tabControl1.TabPages.Clear();
            close_event();
            g_disp = new gCtrl[0];
        }
        /// <summary>
        /// Also wired to SizeChanged; every control takes the selected page's size because all
        /// pages share the same display area.
        /// </summary>
        private void GraphTabForm_ResizeEnd(object sender, EventArgs e)
        {
            for (int i = 0; i < g_disp.Count(); i++)
            {
                g_disp[i].chart1.Invalidate();   // リサイズにあわせて再描画させる
                g_disp[i].Size = tabControl1.SelectedTab.Size;   // コントロールのサイズ変更
                g_disp[i].chart1.SetBounds(0, 0, tabControl1.SelectedTab.Size.Width, tabControl1.SelectedTab.Size.Height);   // チャートのサイズ変更
                g_disp[i].chart1.Update();
            }
        }
        /// <summary>
        /// Runs at most once per chart, since add_axis is set before the axis is built.
        /// </summary>
        private void AddYaxisMenu()
        {
            int select = tabControl1.SelectedIndex;
            if (g_disp[select].chart1.Series.Count > 3 && g_disp[select].add_axis == false)
            {
                // ２つ目以降の波形があり、軸交差判定フラグが立っていない場合、
                g_disp[select].add_axis = true;  // 判定フラグを立てる

                // 既存の波形は左側に寄せて、新たに右軸を追加する
                g_disp[select].chart1.ChartAreas[0].Position.X = 15;
                // Chart area positions are percentages of the chart, so the plot starts 15% in and
                // is 5 points narrower to make room for the new axis.
                g_disp[select].chart1.ChartAreas[0].Position.Width -= 5;
                g_disp[select].chart1.ChartAreas[0].InnerPlotPosition.X = 10;

                // Series[0] is moved into its own overlay area, with an axis 15% further left and
                // 5% of label space.
                CreateYAxis(g_disp[select].chart1, g_disp[select].chart1.ChartAreas[0], g_disp[select].chart1.Series[0],
                    15, 5, g_disp[select].chart1.Series[0].Color, "lx");

                // ChartAreas[1] is the first area CreateYAxis adds, assuming the chart held one
                // area before; aligning its plot position and view with area 0 keeps zoom and
                // scroll in step.
                g_disp[select].chart1.ChartAreas[1].AlignmentOrientation = AreaAlignmentOrientations.Vertical;
                g_disp[select].chart1.ChartAreas[1].AlignmentStyle = AreaAlignmentStyles.PlotPosition | AreaAlignmentStyles.AxesView;
                g_disp[select].chart1.ChartAreas[1].AlignWithChartArea = g_disp[select].chart1.ChartAreas[0].Name;
            }
        }
        /// <summary>
        /// Adds two transparent areas: one takes the series with its axes hidden so it overlays the
        /// original plot on its own scale, and one holds an invisible copy of the points only to
        /// draw a titled, coloured Y axis. Example with Position.X 15 and InnerPlotPosition.X 10:
        /// the axis area ends at X 0 with an inner plot X of 15.
        /// </summary>
        public void CreateYAxis(Chart chart, ChartArea area, Series series, float axisOffset, float labelsSize, Color col, string title_str)
        {
            var newArea = chart.ChartAreas.Add("ChartArea_" + series.Name);
            newArea.BackColor = Color.Transparent;
            newArea.BorderColor = Color.Transparent;

            newArea.Position.FromRectangleF(area.Position.ToRectangleF());
            newArea.InnerPlotPosition.FromRectangleF(area.InnerPlotPosition.ToRectangleF());
            newArea.AxisX.MajorGrid.Enabled = false;
            newArea.AxisX.MajorTickMark.Enabled = false;
            newArea.AxisX.LabelStyle.Enabled = false;
            newArea.AxisY.MajorGrid.Enabled = false;
            newArea.AxisY.MajorTickMark.Enabled = false;
            newArea.AxisY.LabelStyle.Enabled = false;
            newArea.AxisY.IsStartedFromZero = area.AxisY.IsStartedFromZero;
            newArea.AxisX.Minimum = area.AxisX.Minimum;

            series.ChartArea = newArea.Name;

            newArea.AxisX.ScaleView.SmallScrollMinSize = 10;  // スクロールバーのつまみの最小サイズ(分)を設定
            newArea.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Minutes;     // ズーム倍率の単位を分に設定

            var newAxis = chart.ChartAreas.Add("AxisY_" + series.ChartArea);     // グラフ軸の追加
            newAxis.BackColor = Color.Transparent;
            newAxis.BorderColor = Color.Transparent;
            newAxis.Position.FromRectangleF(chart.ChartAreas[series.ChartArea].Position.ToRectangleF());
            newAxis.InnerPlotPosition.FromRectangleF(chart.ChartAreas[series.ChartArea].InnerPlotPosition.ToRectangleF());

            // The copy holds only the points present at call time, so the shown axis is scaled to
            // those values.
            var lineSeries = chart.Series.Add(series.Name + "_Copy");
            lineSeries.ChartType = series.ChartType;
            foreach (var dataPoint in series.Points)
            {
                lineSeries.Points.AddXY(dataPoint.XValue, dataPoint.YValues[0]);     // 座標情報をそのままコピー
            }
            lineSeries.IsVisibleInLegend = false;  // 凡例に表示しない
            lineSeries.Color = Color.Transparent;
            lineSeries.BorderColor = Color.Transparent;

            lineSeries.ChartArea = newAxis.Name;

            // 余分な軸を非表示にする
            newAxis.AxisX.LineWidth = 0;
            newAxis.AxisX.MajorGrid.Enabled = false;
            newAxis.AxisX.MajorTickMark.Enabled = false;
            newAxis.AxisX.LabelStyle.Enabled = false;
            newAxis.AxisY.MajorGrid.Enabled = false;
            // 軸の割り当てを元に合わせる
            newAxis.AxisY.IsStartedFromZero = area.AxisY.IsStartedFromZero;
            newAxis.AxisY.Title = title_str;
            newAxis.AxisY.LineColor = col;

            // グラフの初期値を左軸に寄せる
            newAxis.Position.X -= axisOffset;
            newAxis.InnerPlotPosition.X += labelsSize;
        }
        private void DispSeparateMenu_Click(object sender, EventArgs e)
        {
            // The index is saved before the check, so it is updated even when a single tab makes
            // the command do nothing.
            selected = tabControl1.SelectedIndex;

            if (tabControl1.TabCount == 1)    // タブが消えていたらreturnする
                return;

            separate_event();  // 選択タブ独立表示イベント
        }
        /// <summary>
        /// Unsubscribes once the axis is added or the chart does not qualify; while Position.Y is 0
        /// it stays subscribed and retries on the next activation.
        /// </summary>
        private void GraphTabForm_Activated(object sender, EventArgs e)
        {
            if (g_disp.Count() == 0)
                return;
            int select = tabControl1.SelectedIndex;
            if (g_disp[select].chart1.Series.Count > 3 && g_disp[select].add_axis == false)  // ３本以上のグラフがあれば
            {
                if (g_disp[select].chart1.ChartAreas[0].Position.Y != 0)     // チャートがシートの全体で表示される前の場合
                {
                    AddYaxisMenu();
                    g_disp[select].Refresh();
                    this.Activated -= new EventHandler(this.GraphTabForm_Activated);
                }
            }
            else
                this.Activated -= new EventHandler(this.GraphTabForm_Activated);
        }
        private void tabControl1_ControlAdded(object sender, ControlEventArgs e)
        {
            // Each added page subscribes once more, and each removal in GraphTabForm_Activated
            // drops one subscription.
            this.Activated += new EventHandler(this.GraphTabForm_Activated);
        }
        private void GraphTabForm_Load(object sender, EventArgs e)
        {
            SetWindowTheme(tabControl1.Handle, "", "");
        }

        private void CloseSelTabMenu_Click(object sender, EventArgs e)
        {
            selected = tabControl1.SelectedIndex;
            close_tab_event();  // 選択タブを削除イベント
        }

        private void ResetZoomMenu_Click(object sender, EventArgs e)
        {
            int no = tabControl1.SelectedIndex;
            // ZoomReset(0) undoes every zoom level, but only on the first chart area's axes.
            g_disp[no].chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            g_disp[no].chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
        }
    }
}
