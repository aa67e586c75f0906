/*
 * Rewrites the time axis of a WinForms chart after a display setting changes. ChangeSummertime
 * shifts each non-NaN point's X value, an OLE Automation date, by the download's DST bias in
 * minutes, then rewrites its tooltip date. ChangeDateFormat only rewrites the tooltip text and the
 * first area's axis label format. Both treat a tooltip's text before the first carriage return as
 * its date. When there are more than three series, both copy the first chart area's X range onto
 * the second.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;

namespace CurrentMonitor
{
    class GraphWork
    {
        public void ChangeSummertime(Chart chart1, DownloadDataInfo dinfo, string date_form, CultureInfo ci)
        {
            foreach (System.Windows.Forms.DataVisualization.Charting.Series series in chart1.Series)
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    // As in ChangeDateFormat, a point with a NaN X value is left untouched, since
                    // FromOADate cannot convert NaN.
                    if (double.IsNaN(series.Points[i].XValue)) continue;
                    DateTime tmp = DateTime.FromOADate(series.Points[i].XValue);
                    DateTime tmp2;
                    if (Properties.Settings.Default.op_summer_time)
                    {
                        // With the setting on, the bias is added: a bias of 60 moves 12:00 to
                        // 13:00. With it off, the bias is subtracted, so 13:00 goes back to 12:00.
                        tmp2 = tmp.AddMinutes(dinfo.dst_bias);
                    }
                    else
                    {
                        tmp2 = tmp.AddMinutes(-dinfo.dst_bias);
                    }
                    series.Points[i].XValue = tmp2.ToOADate();

                    if (series.Points[i].ToolTip != "")
                    {
                        string tooltip = series.Points[i].ToolTip;
                        // A non-empty tooltip must contain "\r"; otherwise IndexOf returns -1 and
                        // Remove throws.
                        string rsp = tooltip.Remove(tooltip.IndexOf("\r"));
                        string sp = tmp2.ToString(date_form, ci);
                        // Replace swaps every occurrence of the old date text, not only the first
                        // line.
                        series.Points[i].ToolTip = tooltip.Replace(rsp, sp);
                    }
                }
            }
            chart1.Update();
            // Makes the axes recompute their ranges from the shifted X values.
            chart1.ResetAutoValues();
            chart1.Update();
            if (chart1.Series.Count > 3)
            {
                // The second area is lined up with the first's newly computed range.
                chart1.ChartAreas[1].AxisX.Minimum = chart1.ChartAreas[0].AxisX.Minimum;
                chart1.ChartAreas[1].AxisX.Maximum = chart1.ChartAreas[0].AxisX.Maximum;
            }
            chart1.Update();
        }

        public void ChangeDateFormat(Chart chart1, DownloadDataInfo dinfo, string date_form, CultureInfo ci)
        {
            foreach (System.Windows.Forms.DataVisualization.Charting.Series series in chart1.Series)
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    if (!double.IsNaN(series.Points[i].XValue))
                    {
                        // Only the text changes; the point keeps its time.
                        DateTime tmp = DateTime.FromOADate(series.Points[i].XValue);

                        if (series.Points[i].ToolTip != "")
                        {
                            string tooltip = series.Points[i].ToolTip;
                            // Same date-line split as ChangeSummertime, with the same "\r"
                            // requirement.
                            string rsp = tooltip.Remove(tooltip.IndexOf("\r"));
                            string sp = tmp.ToString(date_form, ci);
                            series.Points[i].ToolTip = tooltip.Replace(rsp, sp);
                        }
                    }
                }
            }
            chart1.ChartAreas[0].AxisX.LabelStyle.Format = string.Format(date_form, ci);
            chart1.Update();
            if (chart1.Series.Count > 3)
            {
                chart1.ChartAreas[1].AxisX.Minimum = chart1.ChartAreas[0].AxisX.Minimum;
                chart1.ChartAreas[1].AxisX.Maximum = chart1.ChartAreas[0].AxisX.Maximum;
                chart1.Update();
            }
        }
    }
}
