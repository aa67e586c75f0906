/*
 * Parses a measurement download XML file into a DownloadDataInfo, and offers helpers that format
 * values and summarise its times. Both ReadXMLFile overloads walk the file forward once with an
 * XmlTextReader and dispatch on local names. Header elements fill scalar fields, each ch element
 * appends a unit and two limits, and each current element appends one list of value strings and
 * one list of raw time numbers. The first overload reports success through its bool and replaces
 * the caller's object only on success; the second retries for about five seconds and returns an
 * object in every case. The other methods read dt_time and user settings to pick a number format,
 * find the latest time, test for data and build an elapsed-time text shifted by the file's clock
 * offset.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace CurrentMonitor
{
    public class ExtractDataInfo
    {
        /// <summary>
        /// Returns false when the file is missing or when any exception is thrown while parsing; in
        /// both cases info keeps the caller's value. count is copied into index unchanged.
        /// </summary>
        public bool ReadXMLFile(string path, int count , ref DownloadDataInfo info)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            XmlTextReader reader = null;
            bool result = false;

            try
            {
                // Fields go into a fresh object, which reaches info only after the whole pass
                // succeeds, so a half-parsed file is never handed back.
                DownloadDataInfo dinfo = new DownloadDataInfo();
                reader = new XmlTextReader(path);
                // A null XmlResolver stops the reader from fetching external DTDs or entities that
                // the file refers to.
                reader.XmlResolver = null;
                dinfo.file_path = path;
                dinfo.index = count;
                int ch_num = 0;	//測定チャンネル数
                // v_num is declared outside the loops, so if no attribute is met before a block's
                // first v, that block reuses the previous block's count, or 0 before any block.
                int v_num = 0;	//データ数

                List<string> data_str_list;
                List<double> get_time_list;

                //entity要素が終わるまで
                while (reader.Read() && !reader.EOF)
                {
                    //開始タグなら
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // This inner loop lets the switch run again on the node where a case
                        // stopped, without the outer Read skipping past it; only the current case
                        // asks for that, by setting next_node.
                        while (true)
                        {
                            bool next_node = false;

                            switch (reader.LocalName)
                            {
                                case "time_diff":
                                    {
                                        dinfo.time_diff = Convert.ToDouble(reader.ReadString()); //時間ずれ
                                    }
                                    break;

                                case "std_bias":
                                    {
                                        dinfo.std_bias = Convert.ToDouble(reader.ReadString()); //標準時間時間ずれ
                                    }
                                    break;

                                case "dst_bias":
                                    {
                                        dinfo.dst_bias = Convert.ToDouble(reader.ReadString()); //夏時間時間ずれ
                                    }
                                    break;

                                // Each do-while reads at least one node and stops at the first
                                // node, start or end tag, whose local name matches. serial, model
                                // and name are therefore expected to follow base in that order,
                                // and only the name text is kept.
                                case "base":
                                    {
                                        //基準機情報
                                        //シリアル番号(使わないのでどかす)
                                        do { reader.Read(); } while (reader.LocalName != "serial");
                                        //機種名(使わないのでどかす)
                                        do { reader.Read(); } while (reader.LocalName != "model");
                                        //基準機登録名
                                        do { reader.Read(); } while (reader.LocalName != "name");
                                        dinfo.base_name = reader.ReadString();
                                    }
                                    break;
                                case "remote":
                                    {
                                        //子機情報
                                        //シリアル番号(使わないのでどかす)
                                        do { reader.Read(); } while (reader.LocalName != "serial");
                                        //機種名(使わないのでどかす)
                                        do { reader.Read(); } while (reader.LocalName != "model");
                                        // Unlike base, the remote model text is kept, as
                                        // remote_type; ReadString leaves the reader on the model
                                        // end tag before the search for name begins.
                                        dinfo.remote_type = reader.ReadString();
                                        //子機登録名
                                        do { reader.Read(); } while (reader.LocalName != "name");
                                        dinfo.remote_name = reader.ReadString();
                                    }
                                    break;
                                case "battery":
                                    {
                                        // The battery text is stored as it is, without parsing.
                                        dinfo.bat_level = reader.ReadString();	//電池残量
                                    }
                                    break;
                                // Each ch appends one entry to unit, upper and lower, so their
                                // positions follow ch order; the limits stay unparsed strings.
                                case "ch":
                                    {
                                        ch_num++;
                                        //単位
                                        do { reader.Read(); } while (reader.LocalName != "unit");
                                        dinfo.unit.Add(reader.ReadString());
                                        //上限
                                        do { reader.Read(); } while (reader.LocalName != "upper_limit");
                                        dinfo.upper.Add(reader.ReadString());
                                        //下限
                                        do { reader.Read(); } while (reader.LocalName != "lower_limit");
                                        dinfo.lower.Add(reader.ReadString());
                                    }
                                    break;

                                //ログデータ取得
                                case "current":
                                    {
                                        //取得数を取得
                                        do
                                        {
                                            // Starting on the current element, this loop reads
                                            // forward to the first node named v or to end of file.
                                            // The first attribute of an attributed node it passes,
                                            // normally current itself, is parsed as the number of
                                            // values; for example, a first attribute of "3" gives
                                            // v_num 3.
                                            if (reader.EOF)
                                            {
                                                break;
                                            }
                                            if (reader.HasAttributes == true)
                                            {
                                                reader.MoveToAttribute(0);
                                                // Convert.ToInt32 throws on a non-integer value,
                                                // which ends the parse in the catch.
                                                v_num = Convert.ToInt32(reader.Value);
                                                // With a count of zero, the reader steps past the
                                                // block until it reaches an end tag or a node named
                                                // ch, and the loop exits without looking for v. The
                                                // for loop then runs no passes, yet an empty pair of
                                                // lists is still added, so later blocks keep their
                                                // positions.
                                                if (v_num == 0)
                                                {
                                                    while (reader.NodeType != XmlNodeType.EndElement)
                                                    {
                                                        reader.Read();
                                                        if (reader.LocalName == "ch")
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        while (reader.LocalName != "v");

                                        //取得データ格納用配列
                                        data_str_list = new List<string>();
                                        // Fresh lists per block, so each current element
                                        // contributes its own pair of lists to data_str and
                                        // get_time.
                                        get_time_list = new List<double>();

                                        //測定値を取得
                                        for (int i = 0; i < v_num; i++)
                                        {
                                            // Each pass moves to the next "v" start element; if
                                            // the file has fewer "v" than the count, it stops at
                                            // end of file and the passes left add nothing.
                                            while (!(reader.LocalName == "v" && reader.NodeType == XmlNodeType.Element) && !reader.EOF)
                                            {
                                                reader.Read();
                                            }

                                            //属性値の取得
                                            if (reader.HasAttributes == true)
                                            {
                                                // Attributes are read by position: a leading id is
                                                // skipped, and then, if the attribute reached is t,
                                                // its value is parsed as a double and kept as a raw
                                                // time. No DateTime is built, and this method adds
                                                // nothing to dt_time.
                                                reader.MoveToFirstAttribute();

                                                //id取得
                                                if (reader.Name == "id")
                                                {
                                                    //次の属性
                                                    reader.MoveToNextAttribute();
                                                }

                                                //時刻取得
                                                if (reader.Name == "t")
                                                {
                                                    // For example, <v id="1" t="1500.5">21.3</v> adds
                                                    // 1500.5 here and "21.3" to data_str_list below.
                                                    get_time_list.Add(Convert.ToDouble(reader.Value));
                                                }

                                                //欠損フラグチェック
                                                //次の属性がない場合、データ有効となる
                                                //属性が存在し、欠損フラグの場合のチェック
                                                if (reader.MoveToNextAttribute() == true)
                                                {
                                                    // A further attribute counts only when it is named
                                                    // valid and its value is false; the element's text
                                                    // is then still stored. Any other name or value
                                                    // stores no text, so a block's data_str list can end
                                                    // up shorter than its get_time list.
                                                    if (reader.Name == "valid")
                                                    {
                                                        if (reader.Value == "false")
                                                        {
                                                            // Read moves from the attribute node to the
                                                            // element's first child, whose Value is the text.
                                                            reader.Read();
                                                            data_str_list.Add(reader.Value);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // When no attribute follows, the value is taken as
                                                    // valid: Read steps to the child node, and its Value
                                                    // is stored if it is not null.
                                                    reader.Read();
                                                    if (reader.Value != null)
                                                    {
                                                        data_str_list.Add(reader.Value);
                                                    }
                                                }
                                            }
                                        }

                                        // One pair of lists is added for every current element,
                                        // including zero-count ones, so data_str and get_time grow
                                        // in step.
                                        dinfo.data_str.Add(data_str_list);
                                        dinfo.get_time.Add(get_time_list);
                                        // This loop reads one node and, unless that read reached
                                        // end of file, sets next_node at once, because !reader.EOF
                                        // is then true whatever the node is. The switch therefore
                                        // runs once more on that node, whatever its type, before
                                        // the outer Read resumes.
                                        while (true)
                                        {
                                            if (reader.EOF)
                                            {
                                                break;
                                            }
                                            reader.Read();
                                            if (reader.LocalName == "ch" || reader.NodeType != XmlNodeType.Element || !reader.EOF)
                                            {
                                                next_node = true;
                                                break;
                                            }
                                            if (reader.ReadState == ReadState.EndOfFile)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    break;
                            }	//end switch

                            // Any case can leave the reader at end of file, so both loops stop
                            // here instead of calling Read again.
                            if (reader.EOF)
                            {
                                break;
                            }

                            // Without next_node, control returns to the outer loop, whose Read
                            // moves past the node the case stopped on, often an end tag left by
                            // ReadString.
                            if (!next_node)
                            {
                                break;
                            }

                        }	//end while

                    }

                    if (reader.EOF)
                    {
                        break;
                    }
                }

                // info is replaced only here, after the whole walk finished without an exception.
                info = dinfo;
                result = true;
            }
            catch (Exception ex)
            {
            }

            // The reader is closed whether or not parsing failed, which releases the file; the
            // null check covers a failure before the reader was created.
            if (reader != null)
            {
                reader.Close();
                reader = null;
            }

            return result;
        }

        /// <summary>
        /// Parses the same way as the bool overload, but any exception, from I/O or from bad
        /// content, discards that attempt, waits one second and starts over with a fresh object. It
        /// stops when a pass completes or more than 5000 ms have passed; a missing file returns an
        /// empty object at once, with file_path unset and index 0.
        /// </summary>
        public DownloadDataInfo ReadXMLFile(string path , int count)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            DownloadDataInfo dinfo = new DownloadDataInfo();
            
            bool fillRead = false;
            if (File.Exists(path) == false)
            {
                return dinfo;
            }

            XmlTextReader reader = null;
            // The elapsed check runs before each attempt, so a file that keeps failing gets about
            // one attempt per second. Once more than 5000 ms have passed, the loop ends and
            // returns the object from the last failed attempt, holding whatever that pass parsed
            // before its exception.
            while (!fillRead)
            {
                //５秒間でファイルを読み込めなかった場合
                if (stopWatch.ElapsedMilliseconds > 5000)
                {
                    break;
                }
                try
                {
                    // A new object per attempt, so lists from a failed pass do not carry over into
                    // the next one.
                    dinfo = new DownloadDataInfo();
                    reader = new XmlTextReader(path);
                    reader.XmlResolver = null;
                    // fillRead is set before parsing and reset in the catch, so the loop ends on
                    // success only after a pass with no exception.
                    fillRead = true;
                    dinfo.file_path = path;
                    dinfo.index = count;
                    int ch_num = 0;	//測定チャンネル数
                    int v_num = 0;	//データ数

                    List<string> data_str_list;
                    List<double> get_time_list;

                    //entity要素が終わるまで
                    while (reader.Read() && !reader.EOF)
                    {
                        //開始タグなら
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // The node walk below matches the bool overload step for step,
                            // including how v_num and next_node carry between blocks.
                            while (true)
                            {
                                bool next_node = false;

                                switch (reader.LocalName)
                                {
                                    case "time_diff":
                                        {
                                            dinfo.time_diff = Convert.ToDouble(reader.ReadString()); //時間ずれ
                                        }
                                        break;

                                    case "std_bias":
                                        {
                                            dinfo.std_bias = Convert.ToDouble(reader.ReadString()); //標準時間時間ずれ
                                        }
                                        break;

                                    case "dst_bias":
                                        {
                                            dinfo.dst_bias = Convert.ToDouble(reader.ReadString()); //夏時間時間ずれ
                                        }
                                        break;

                                    case "base":
                                        {
                                            //基準機情報
                                            //シリアル番号(使わないのでどかす)
                                            do { reader.Read(); } while (reader.LocalName != "serial");
                                            //機種名(使わないのでどかす)
                                            do { reader.Read(); } while (reader.LocalName != "model");
                                            //基準機登録名
                                            do { reader.Read(); } while (reader.LocalName != "name");
                                            dinfo.base_name = reader.ReadString();
                                        }
                                        break;
                                    case "remote":
                                        {
                                            //子機情報
                                            //シリアル番号(使わないのでどかす)
                                            do { reader.Read(); } while (reader.LocalName != "serial");
                                            //機種名(使わないのでどかす)
                                            do { reader.Read(); } while (reader.LocalName != "model");
                                            dinfo.remote_type = reader.ReadString();
                                            //子機登録名
                                            do { reader.Read(); } while (reader.LocalName != "name");
                                            dinfo.remote_name = reader.ReadString();
                                        }
                                        break;
                                    case "battery":
                                        {
                                            dinfo.bat_level = reader.ReadString();	//電池残量
                                        }
                                        break;
                                    case "ch":
                                        {
                                            ch_num++;
                                            //単位
                                            do { reader.Read(); } while (reader.LocalName != "unit");
                                            dinfo.unit.Add(reader.ReadString());
                                            //上限
                                            do { reader.Read(); } while (reader.LocalName != "upper_limit");
                                            dinfo.upper.Add(reader.ReadString());
                                            //下限
                                            do { reader.Read(); } while (reader.LocalName != "lower_limit");
                                            dinfo.lower.Add(reader.ReadString());
                                        }
                                        break;

                                    //ログデータ取得
                                    case "current":
                                        {
                                            //取得数を取得
                                            do
                                            {
                                                if (reader.EOF)
                                                {
                                                    break;
                                                }
                                                if (reader.HasAttributes == true)
                                                {
                                                    reader.MoveToAttribute(0);
                                                    v_num = Convert.ToInt32(reader.Value);
                                                    if (v_num == 0)
                                                    {
                                                        while (reader.NodeType != XmlNodeType.EndElement)
                                                        {
                                                            reader.Read();
                                                            if (reader.LocalName == "ch")
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                                reader.Read();
                                            }
                                            while (reader.LocalName != "v");

                                            //取得データ格納用配列
                                            data_str_list = new List<string>();
                                            get_time_list = new List<double>();

                                            //測定値を取得
                                            for (int i = 0; i < v_num; i++)
                                            {
                                                while (!(reader.LocalName == "v" && reader.NodeType == XmlNodeType.Element) && !reader.EOF)
                                                {
                                                    reader.Read();
                                                }

                                                //属性値の取得
                                                if (reader.HasAttributes == true)
                                                {
                                                    reader.MoveToFirstAttribute();

                                                    //id取得
                                                    if (reader.Name == "id")
                                                    {
                                                        //次の属性
                                                        reader.MoveToNextAttribute();
                                                    }

                                                    //時刻取得
                                                    if (reader.Name == "t")
                                                    {
                                                        get_time_list.Add(Convert.ToDouble(reader.Value));
                                                    }

                                                    //欠損フラグチェック
                                                    //次の属性がない場合、データ有効となる
                                                    //属性が存在し、欠損フラグの場合のチェック
                                                    if (reader.MoveToNextAttribute() == true)
                                                    {
                                                        if (reader.Name == "valid")
                                                        {
                                                            if (reader.Value == "false")
                                                            {
                                                                reader.Read();
                                                                data_str_list.Add(reader.Value);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        reader.Read();
                                                        if (reader.Value != null)
                                                        {
                                                            data_str_list.Add(reader.Value);
                                                        }
                                                    }
                                                }
                                            }

                                            dinfo.data_str.Add(data_str_list);
                                            dinfo.get_time.Add(get_time_list);
                                            while (true)
                                            {
                                                if (reader.EOF)
                                                {
                                                    break;
                                                }
                                                reader.Read();
                                                if (reader.LocalName == "ch" || reader.NodeType != XmlNodeType.Element || !reader.EOF)
                                                {
                                                    next_node = true;
                                                    break;
                                                }
                                                if (reader.ReadState == ReadState.EndOfFile)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                }	//end switch

                                if (reader.EOF)
                                {
                                    break;
                                }

                                if (!next_node)
                                {
                                    break;
                                }

                            }	//end while

                        }

                        if (reader.EOF)
                        {
                            break;
                        }
                    }	//end while
                    reader.Close();
                }
                catch (Exception ex ) {
                    // The one-second pause spaces the attempts, so the 5000 ms limit allows only
                    // about five of them.
                    Thread.Sleep(1000);
                    fillRead = false;
                }
                finally
                {
                    // finally runs after the catch, so a failed attempt's reader stays open
                    // through the one-second wait and is closed only then, before the next
                    // attempt.
                    reader.Close();
                }
            }   //while(!fillRead)

            return dinfo;
        }

        //数値の書式
        public string GetDataForm(string s)
        {
            // Maps a unit text to a .NET custom numeric format string by exact, case-sensitive
            // match; any other unit, null included, falls through to 0.0. For example, "V" gives
            // 0.0000, so 1.23456 prints as 1.2346, and "%" gives ##, which rounds to a whole
            // number, so 45.6 prints as 46.
            switch (s)
            {
                //1
                case "%":
                    return "##";
                //-
                case "lx":
                    return "0.00";
                //-
                case "mW/cm2":
                    return "0.0000";
                //-
                case "lxh":
                case "ppm":
                    return "0.0";
                //-
                case "mW/cm2h":
                case "(mW/cm2)h":
                    return "0.0000";
                //2
                case "°C":
                case "°F":
                    return "0.0";
                //3
                case "KW":
                case "mA":
                    return "0.00";
                //
                case "KWh":
                    return "0.0";
                //4
                case "V":
                    return "0.0000";
            }
            return "0.0";
        }

        /// <summary>
        /// Returns the largest of the last entries of the dt_time lists, so each list is taken to
        /// be in ascending time order. Lists are visited up to data_str's count, and empty lists
        /// are skipped; with no times at all, the result is new DateTime(0), the same as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime GetLastTime(DownloadDataInfo dinfo)
        {
            DateTime max = new DateTime(0);
            for (int i = 0; i < dinfo.data_str.Count; i++)
            {
                //データの数が0の場合
                if (dinfo.dt_time[i].Count == 0)
                {
                    continue;
                }
                if (max < dinfo.dt_time[i][dinfo.dt_time[i].Count - 1])
                {
                    max = dinfo.dt_time[i][dinfo.dt_time[i].Count - 1];
                }
            }
            return max;
        }

        /// <summary>
        /// Returns true as soon as any block holds at least one value string. When every block is
        /// empty, or there are no blocks, it shows the no-data message box before returning false,
        /// so calling it has a visible side effect.
        /// </summary>
        public bool IsDataExist(List<List<string>> data_str)
        {
            for (int i = 0; i < data_str.Count; i++)
            {
                if (data_str[i].Count != 0)
                {
                    return true;
                }
            }
            MessageBox.Show(Properties.Resources.no_datafile_mes);
            return false;
        }

        /// <summary>
        /// Makes the same test on dt_time but shows no message; CalcPastTime uses it so that it
        /// never measures from DateTime.MinValue.
        /// </summary>
        public bool IsTimeDataExist(List<List<DateTime>> list_dt_time)
        {
            foreach (List<DateTime> d in list_dt_time)
            {
                if (d.Count != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 過去１２時間　’過去１日　’過去７日　
        /// </summary>
        public int GetDispTerm()
        {
            int ret = 0;
            // Returns seconds for the op_disp_term setting: 0 gives 43200, 1 gives 86400, and any
            // other value, negative ones included, gives 604800.
            switch (Properties.Settings.Default.op_disp_term)
            {
                case 0:
                    ret = 12 * 3600;
                    break;
                case 1:
                    ret = 1 * 24 * 3600;
                    break;
                default:
                    ret = 7 * 24 * 3600;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// start時刻-end時刻を見て、単位を変えるstringで返す
        /// </summary>
        public string CalcPastTime(DownloadDataInfo dinfo)
        {
            if (!IsTimeDataExist(dinfo.dt_time))
            {
                return "---";
            }

            string past = "";
            DateTime last_dt = GetLastTime(dinfo);
            DateTime end_dt = DateTime.UtcNow;
            //最新記録時刻と最終取得時刻の差を分で算出
            double add_time = CalcAddTime(dinfo);
            // The current UTC time is shifted by the CalcAddTime offset, treated as minutes, so
            // dt_time values must use that same shifted clock for the difference to mean anything.
            // For example, with an offset of 540 and a last time 2 h 35 min behind the shifted
            // now, ts is 2:35:00.
            TimeSpan ts = end_dt.AddMinutes(add_time) - last_dt;

            //日数差
            if (ts.Days != 0)
            {
                // Only the largest nonzero whole unit is shown, truncated. More than 10 days uses
                // the fixed ten-days text, while 10 days and some hours still prints 10; 2 h 35
                // min prints 2 with the hours text, and 35 min prints 35 with the minutes text. A
                // last time ahead of now gives negative numbers.
                if (ts.Days > 10)
                {
                    past = Properties.Resources.past_10days_mes;
                }
                else
                {
                    int t = ts.Days;
                    past = t.ToString() + Properties.Resources.past_days_mes;
                }
            }
            else
            {
                //時差
                if (ts.Hours != 0)
                {
                    int t = ts.Hours;
                    past = t.ToString() + Properties.Resources.past_hours_mes;
                }
                else
                {
                    past = ts.Minutes.ToString() + Properties.Resources.past_mins_mes;
                }
            }

            return past;
        }

        //最終取得時刻をローカル時刻に変更するのに使う
        public double CalcAddTime(DownloadDataInfo dinfo)
        {
            // Returns time_diff plus one bias chosen by the op_summer_time setting: dst_bias when
            // it is on, std_bias otherwise. For example, time_diff 540 with dst_bias -60 yields
            // 480 in summer time.
            double add_time = 0;
            if (Properties.Settings.Default.op_summer_time == true)
            {
                add_time += (dinfo.time_diff + dinfo.dst_bias);
            }
            else
            {
                add_time += (dinfo.time_diff + dinfo.std_bias);
            }
            return add_time;
        }
    }
}
