/*
 * Writes downloaded measurement data to a CSV file. CreateText builds a header from the channel
 * units with MakeCSVHeader, then writes one row per timestamp. Each row holds the raw Unix-second
 * time, that time shifted by time_diff and formatted with the caller's date format and culture,
 * the OLE Automation date serial, and one value cell per channel. With more than one channel, rows
 * follow the sorted union of all channels' timestamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

namespace CurrentMonitor
{
    public class CreateCSVFile
    {

        #region ev[ĚťŹ
        private string csv_fileName;
        private DownloadDataInfo dInfo;
        /// <summary>
        /// Channel count. Only MakeCSVHeader sets it, from dInfo.unit.Count, so it stays 0 until
        /// the header has been built.
        /// </summary>
        private int chNumber;

        public CreateCSVFile(string filename, DownloadDataInfo sel_info)
        {
            csv_fileName = filename;
            dInfo = sel_info;
        }
        #endregion


        #region fŇtH[}bgi[hr[VL j
        /// <summary>
        /// Three fixed resource columns followed by one column per unit; units {"mA","V"} give
        /// ",Ch.1(mA),Ch.2(V)". Side effect: sets chNumber.
        /// </summary>
        private string MakeCSVHeader()
        {
            string result = string.Format("{0},{1},{2}", CurrentMonitor.Properties.Resources.csv_header_1,
                                                CurrentMonitor.Properties.Resources.csv_header_2,
                                                CurrentMonitor.Properties.Resources.csv_header_3);

            chNumber = dInfo.unit.Count;
            for (int i = 0; i < chNumber; i++)
            {
                result += string.Format(",Ch.{0}({1})", i + 1, dInfo.unit[i]);
            }

            return result;
        }
        #endregion

        #region CSVt@Cċ
        /// <summary>
        ///@CSVt@CNB
        /// </summary>
        /// <param name="filename">ASCIIe­Zbg</param>
        /// <param name="date_form">üutH[}bg</param>
        /// <param name="ci">Vs[q</param>
        internal bool CreateText(string filename, string date_form, CultureInfo ci)
        {
            StreamWriter sw;

            try
            {
                // Opens with append false, so an existing file is overwritten. Only IOException is
                // caught: its message is shown and the method returns false without writing.
                sw = new StreamWriter(filename, false,Encoding.GetEncoding(Define.ENCODEDATA));
            }
            catch (IOException e)
            {
                MessageBox.Show(e.Message);

                return false;
            }

            // Must run before the chNumber test below, because writing the header is what gives
            // chNumber its value.
            sw.WriteLine(MakeCSVHeader());

            string linedata = "";

            // For more than one channel, the channels may have sampled at different times, so the
            // row timeline is built from every channel's timestamps.
            if (chNumber > 1)
            {
                List<double> temp = new List<double>();
                temp.AddRange(dInfo.get_time[0]);

                for (int i = 0; i < dInfo.get_time.Count; i++)
                {
                    for (int j = 0; j < dInfo.get_time[i].Count; j++)
                    {
                        if (!temp.Contains(dInfo.get_time[i][j]))
                        {
                            temp.Add(dInfo.get_time[i][j]);
                        }
                    }
                }
                // Sorting gives ascending time order, and local_temp and serialNumber stay
                // index-aligned with temp.
                temp.Sort();

                List<DateTime> local_temp = CalcLocalTime(temp, dInfo.time_diff);
                List<double> serialNumber = RetDateTimeToSerial(local_temp);

                for (int j = 0; j < temp.Count; j++)
                {
                    linedata = string.Format("{0},{1},{2}", temp[j], local_temp[j].ToString(date_form, ci), serialNumber[j]);

                    for (int i = 0; i < chNumber; i++)
                    {
                        // BinarySearch expects each channel's get_time list to be in ascending
                        // order. A non-negative index also points into data_str[i] at that
                        // sample's value.
                        int index = dInfo.get_time[i].BinarySearch(temp[j]);

                        if (index >= 0)
                        {
                            linedata += string.Format(",{0}", dInfo.data_str[i][index]);
                        }
                        else
                        {
                            // The channel has no sample at this timestamp, so its cell is left
                            // empty and the column count stays fixed.
                            linedata += ",";
                        }
                    }

                    sw.WriteLine(linedata);
                }
            }
            else
            {
                // For a single channel, rows follow channel 0's own times and values directly,
                // with no merging or lookup.
                for (int j = 0; j < dInfo.get_time[0].Count; j++)
                {
                    List<DateTime> local_temp = CalcLocalTime(dInfo.get_time[0], dInfo.time_diff);
                    List<double> serialNumber = RetDateTimeToSerial(local_temp);

                    linedata = string.Format("{0},{1},{2},{3}",
                                                dInfo.get_time[0][j],
                                                local_temp[j].ToString(date_form, ci),
                                                serialNumber[j],
                                                dInfo.data_str[0][j]);

                    sw.WriteLine(linedata);
                }
            }

            sw.Close();

            return true;
        }
        #endregion

        #region NmvZ
        /// <summary>
        ///@NmAUNlc^Ďđ B
        /// </summary>
        /// <param name="dt_list">NmAl</param>
        /// <param name="time_diff">vZĚėµ</param>
        /// <returns>vZ¤pA‰l</returns>
        private List<DateTime> CalcLocalTime(List<double> dt_list, double time_diff)
        {
            List<DateTime> dt = new List<DateTime>();

            DateTime start_unix = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            for (int i = 0; i < dt_list.Count; i++)
            {
                // Values are read as Unix seconds and time_diff is added in minutes. For example,
                // 86400 with time_diff 360 gives 1970-01-02 06:00.
                DateTime temp = start_unix.AddSeconds(dt_list[i]).AddMinutes(time_diff);

                dt.Add(temp);
            }

            return dt;
        }



        public List<double> RetDateTimeToSerial(List<DateTime> d)
        {
            List<double> result = new List<double>();

            for (int i = 0; i < d.Count; i++)
            {
                // ToOADate counts days from 1899-12-30, so 1970-01-02 06:00 becomes 25570.25.
                result.Add(d[i].ToOADate());
            }

            return result;
        }
        #endregion
    }
}
