/*
 * Holds what one parsed download file yields: header values such as names, battery text and clock
 * offsets, and lists whose outer entries follow the order of ch or current elements in the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CurrentMonitor
{
    public class DownloadDataInfo
    {
        public string file_path { get; set; }
        public string base_name { get; set; }
        public string remote_name { get; set; }
        public string remote_type { get; set; }
        public string bat_level { get; set; }
        public double time_diff { get; set; } //時間ずれ
        public double std_bias { get; set; }  //標準時間与える時間ずれ補正
        public double dst_bias { get; set; }  //夏時間与える時間ずれ補正
        public double last_sec { get; set; }
        public int index { get; set; }


        /// <summary>
        /// GetLastTime indexes dt_time by data_str's count, so dt_time needs at least as many lists
        /// as data_str; the parser in ExtractDataInfo fills only data_str and get_time.
        /// </summary>
        public List<List<DateTime>>    dt_time = new List<List<DateTime>>();	//UTC時刻
        public List<List<double>>      get_time = new List<List<double>>();		//UTC時刻
        public List<string>            unit = new List<string>();
        public List<List<double>>      data = new List<List<double>>();		//データ配列
        public List<List<string>>      data_str = new List<List<string>>();	//データ配列
        public List<string>            upper = new List<string>();
        public List<string>            lower = new List<string>();	//上下限
    }
}
