/*
 * Wraps a chart that fills the control and adds seven custom rows to the chart's first legend. Row
 * 0 is a header with column titles. Rows 1 to 6 are channel rows that start disabled, for other
 * code to enable and fill. Every row has one cell per entry of cell_names, so each cell can be
 * found by name.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace CurrentMonitor
{
    public partial class gCtrl : UserControl
    {
        public string filename;
        public bool add_axis = false;   // 右軸追加済みフラグ

        // 凡例のセル名（列順）
        private static readonly string[] cell_names = { "C_line", "C_name", "C_ch", "C_cur", "C_unit", "C_max", "C_min", "C_ave" };
        // 凡例の線の色: Define.MyColorSet と同じ並び。5ch, 6ch は先頭から使い回す
        private static readonly Color[] line_colors = { Color.IndianRed, Color.CornflowerBlue, Color.Orange, Color.ForestGreen, Color.IndianRed, Color.CornflowerBlue };

        public gCtrl()
        {
            InitializeComponent();

            // 凡例: 項目0は見出し行、項目1～6は各chの行（AddGraphTabで有効にする）
            // The header names the name, current, max, min and average columns; the symbol, ch
            // and unit columns have no header text.
            string[] header = { "", Properties.Resources.graph_cell2, "", Properties.Resources.graph_cell4, "",
                Properties.Resources.graph_cell5, Properties.Resources.graph_cell6, Properties.Resources.graph_cell7 };
            for (int i = 0; i <= 6; i++)
            {
                LegendItem item = new LegendItem();
                item.Enabled = (i == 0);
                // Row i takes colour i-1. For example, row 5 (ch5) gets IndianRed, the same as row
                // 1.
                if (i > 0) item.Color = line_colors[i - 1];
                for (int j = 0; j < cell_names.Length; j++)
                {
                    LegendCell cell = new LegendCell();
                    cell.Name = cell_names[j];
                    // Column 0 of a channel row shows the item's colour as a symbol, and the other
                    // channel cells start empty.
                    if (i > 0 && j == 0)
                        cell.CellType = LegendCellType.SeriesSymbol;
                    else if (i == 0)
                        cell.Text = header[j];
                    item.Cells.Add(cell);
                }
                chart1.Legends[0].CustomItems.Add(item);
            }
        }
    }
}
