/*
 * Holds app-wide constants, such as folder fragments, number and date display patterns and sensor
 * error markers, plus per-instance settings that the constructor fills in. The constructor fixes
 * the UI language and applies it to the current thread and to the resource culture. It then maps
 * the language to a locale number and resolves the data folder, either from settings or under the
 * user's Personal folder, creating it if absent. Finally it picks the date pattern from settings
 * and tries to start an external update tool on a background worker. RetDataDirectory and LogPath
 * build on CurPath, so construction must finish before either is used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;

namespace CurrentMonitor
{
    class Define
    {
        ///////////////////////////////////////
        //定数

        //ヘルプファイル名
        public const string help_file_name = "CurrentMonitor.chm";

        //フォルダパス
        public const string MyCompany = "\\FenteVia Corp";
        /// <summary>
        /// These fragments start with a backslash so they can be appended straight onto a folder
        /// path without a separator, as RetDataDirectory does.
        /// </summary>
        public const string MyDataPath = "\\Data";
        public const string MySettingPath = "\\Settings";

        //ファイル拡張子
        public const string fileExt = ".xml";

        //文字コード
        public const int ENCODEDATA = 65001;

        //センサエラーデータ
        public const string err_data = "Sensor Error";
        public const string err_data2 = "false";

        //表示書式設定
        public const string form_temp = "0.0";
        /// <summary>
        /// The "#" placeholder drops zeros, so 45.6 formats as "46" and a value of 0 formats as an
        /// empty string.
        /// </summary>
        public const string form_humi = "##";
        public const string form_ilmi = "0.00";
        public const string form_lxh = "0.0";
        public const string form_uv = "0.000";
        public const string form_v = "0.0000";
        public const string form_kw = "0.000";
        public const string form_kw2 = "0.00";
        /// <summary>
        /// SetDateForm picks one of these six patterns by index; MMM gives the abbreviated month
        /// name of the current culture.
        /// </summary>
        public const string dt_form_0 = "yyyy-MM-dd HH:mm";
        public const string dt_form_1 = "yyyy-MMM-dd HH:mm";
        public const string dt_form_2 = "MM-dd-yyyy HH:mm";
        public const string dt_form_3 = "MMM-dd-yyyy HH:mm";
        public const string dt_form_4 = "dd-MM-yyyy HH:mm";
        public const string dt_form_5 = "dd-MMM-yyyy HH:mm";

        //////////////////////////////////////
        //フィールド

        public string CurPath;
        public string LogPath;
        public string CurDataPath;
        public string AppFolder;
        public string date_form;
        public int date_form_no;

        //グラフ表示に使用する色の配列
        public Color[] MyColorSet = new Color[] {Color.IndianRed, Color.CornflowerBlue, Color.Orange, Color.ForestGreen};

        //グラフ表示に使用する色(境界線用)の配列
        public Color[] MyBorderColorSet = new Color[] { Color.DarkRed, Color.DarkBlue, Color.DarkOrange, Color.DarkGreen };

        private int updateExecuteMode;

        //使用言語
        public string LangStr;

        public int LocaleNo;

        public CultureInfo ci = new CultureInfo("en");

        //////////////////////////////////////
        //コンストラクタ
        public Define()
        {
            // LangStr must be set first because the culture lines and GetLocaleString below all
            // read it.
            LangStr = this.CheckLangManifest();
            //Threadのカレントカルチャ設定
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(this.LangStr);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(this.LangStr);

            //グローバルカルチャの設定
            CurrentMonitor.Properties.Resources.Culture = new CultureInfo(this.LangStr);
            // For example, "en" maps to 0.
            this.LocaleNo = this.GetLocaleString();
            //カレント
            AppFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // An empty setting falls back to the default folder under the user's Personal folder.
            if (Properties.Settings.Default.data_folder_path != "")
            {
                CurPath = Properties.Settings.Default.data_folder_path;
            }
            else
            {
                // GetFullPath gives the plain form of the path, so that the watcher on it reports
                // the same strings that the file scan lists.
                CurPath = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + MyCompany + @"\" + Properties.Resources.app_name);
            }
            // CreateDirectory also creates any missing parent folders, so the company-level folder
            // is made as well.
            if (!Directory.Exists(CurPath))
            {
                Directory.CreateDirectory(CurPath);
            }

            // The log sits inside the data folder, so it moves with a custom data_folder_path.
            LogPath = CurPath + @"\Log.txt";

            this.SetDateForm();
            // Mode 1 is stored and later passed to the tool as its command-line argument.
            this.StartUpdateTool(1);
        }

        //マニフェストのチェック
        public string CheckLangManifest()
        {
            string i_str = "ja";
            // The second assignment replaces the first, so the method returns "en" in every case.
            i_str = "en";
            return i_str;
        }

        //言語のリストアップ
        public string GetLangString()
        {
            // Any language other than "en" yields an empty string.
            if (this.LangStr == "en")
            {
                return "en";
            }
            return "";
        }

        private int GetLocaleString()
        {
            switch (this.LangStr)
            {
                case "en":
                    return 0;
                case "ja":
                    return 1;
                case "es":
                    return 2;
                case "fr":
                    return 3;
                case "it":
                    return 4;
                case "de":
                    return 5;
                default:
                    // Unknown codes fall back to 1, the same number as "ja", not the 0 used for
                    // "en".
                    return 1;
            }
        }

        ///指定したサブディレクトリ下のデータディレクトリを返す
        //baseName = サブディレクトリ名
        public string RetDataDirectory(string baseName)
        {
            // baseName is appended as given, so it needs its own leading backslash; with CurPath
            // C:\X and baseName "\Room1", the result is C:\X\Room1\Data.
            return CurPath + baseName + MyDataPath;

        }

        ///設定ディレクトリを返す
        public static string RetSettingDirectory()
        {
            // Unlike the constructor, this ignores data_folder_path and skips GetFullPath, so it
            // always returns the default folder.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + MyCompany + @"\" + Properties.Resources.app_name;

        }

        public void SetDateForm()
        {
            this.date_form_no = Properties.Settings.Default.op_date_form;
            // Values outside 0 to 5 fall to the default case; for example, 7 gives "yyyy-MM-dd
            // HH:mm".
            switch (this.date_form_no)
            {
                case 0:
                    // string.Format with no arguments returns the pattern unchanged because the
                    // pattern contains no braces.
                    this.date_form = string.Format(dt_form_0);
                    break;
                case 1:
                    this.date_form = string.Format(dt_form_1);
                    break;
                case 2:
                    this.date_form = string.Format(dt_form_2);
                    break;
                case 3:
                    this.date_form = string.Format(dt_form_3);
                    break;
                case 4:
                    this.date_form = string.Format(dt_form_4);
                    break;
                case 5:
                    this.date_form = string.Format(dt_form_5);
                    break;
                default:
                    this.date_form = string.Format(dt_form_0);
                    break;
            }
        }

        //ツール起動
        public void StartUpdateTool(int executeMode)
        {
            // Kept in a field because the worker reads it later on its own thread; RunWorkerAsync
            // carries only the marker 10.
            this.updateExecuteMode = executeMode;
            BackgroundWorker bg1 = new BackgroundWorker();
            bg1.DoWork += this.bg1_DoWork;
            // RunWorkerAsync returns at once, so the constructor does not wait for the tool to
            // start.
            bg1.RunWorkerAsync(10);
        }

        private void bg1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only the argument 10, which is the value StartUpdateTool passes, launches the tool.
            if ((int)e.Argument == 10)
            {
                // The tool is expected to sit in AppFolder, next to the application's own module.
                string str = string.Format(@"{0}\TdUpdateTool.exe", AppFolder);
                try
                {
                    string arguments = this.updateExecuteMode.ToString();
                    Process.Start(str, arguments);
                }
                catch (Win32Exception)
                {
                    // A Win32Exception, such as when the executable cannot be found, ends the work
                    // quietly and leaves e.Result unset.
                    return;
                }
            }
            e.Result = "すべて完了";
        }
    }
}
