namespace CurrentMonitor.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder が ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CurrentMonitor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string aboutbox_corp {
            get {
                return ResourceManager.GetString("aboutbox_corp", resourceCulture);
            }
        }
        
        public static string aboutbox_title {
            get {
                return ResourceManager.GetString("aboutbox_title", resourceCulture);
            }
        }
        
        public static string app_name {
            get {
                return ResourceManager.GetString("app_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Collapsed {
            get {
                object obj = ResourceManager.GetObject("Collapsed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string csv_header_1 {
            get {
                return ResourceManager.GetString("csv_header_1", resourceCulture);
            }
        }
        
        public static string csv_header_2 {
            get {
                return ResourceManager.GetString("csv_header_2", resourceCulture);
            }
        }
        
        public static string csv_header_3 {
            get {
                return ResourceManager.GetString("csv_header_3", resourceCulture);
            }
        }
        
        public static string delete_file_mes {
            get {
                return ResourceManager.GetString("delete_file_mes", resourceCulture);
            }
        }
        
        public static string dgv_clm_3 {
            get {
                return ResourceManager.GetString("dgv_clm_3", resourceCulture);
            }
        }
        
        public static string dgv_clm_4 {
            get {
                return ResourceManager.GetString("dgv_clm_4", resourceCulture);
            }
        }
        
        public static string dgv_clm_6 {
            get {
                return ResourceManager.GetString("dgv_clm_6", resourceCulture);
            }
        }
        
        public static string dgv_tooltip_6 {
            get {
                return ResourceManager.GetString("dgv_tooltip_6", resourceCulture);
            }
        }
        
        public static string err_act_mes {
            get {
                return ResourceManager.GetString("err_act_mes", resourceCulture);
            }
        }
        
        public static string err_data_mes {
            get {
                return ResourceManager.GetString("err_data_mes", resourceCulture);
            }
        }
        
        public static string err_data_mes1 {
            get {
                return ResourceManager.GetString("err_data_mes1", resourceCulture);
            }
        }
        
        public static string err_mes {
            get {
                return ResourceManager.GetString("err_mes", resourceCulture);
            }
        }
        
        public static string err_mes0 {
            get {
                return ResourceManager.GetString("err_mes0", resourceCulture);
            }
        }
        
        public static string err_mes1 {
            get {
                return ResourceManager.GetString("err_mes1", resourceCulture);
            }
        }
        
        public static string err_mes2 {
            get {
                return ResourceManager.GetString("err_mes2", resourceCulture);
            }
        }
        
        public static string err_mes3 {
            get {
                return ResourceManager.GetString("err_mes3", resourceCulture);
            }
        }
        
        public static string fenbenor_labelCopyright {
            get {
                return ResourceManager.GetString("fenbenor_labelCopyright", resourceCulture);
            }
        }
        
        public static string fenbenor_labelProductName {
            get {
                return ResourceManager.GetString("fenbenor_labelProductName", resourceCulture);
            }
        }
        
        public static string graph_cell2 {
            get {
                return ResourceManager.GetString("graph_cell2", resourceCulture);
            }
        }
        
        public static string graph_cell4 {
            get {
                return ResourceManager.GetString("graph_cell4", resourceCulture);
            }
        }
        
        public static string graph_cell5 {
            get {
                return ResourceManager.GetString("graph_cell5", resourceCulture);
            }
        }
        
        public static string graph_cell6 {
            get {
                return ResourceManager.GetString("graph_cell6", resourceCulture);
            }
        }
        
        public static string graph_cell7 {
            get {
                return ResourceManager.GetString("graph_cell7", resourceCulture);
            }
        }
        
        public static string graph_lower {
            get {
                return ResourceManager.GetString("graph_lower", resourceCulture);
            }
        }
        
        public static string graph_lower_str {
            get {
                return ResourceManager.GetString("graph_lower_str", resourceCulture);
            }
        }
        
        public static string graph_upper {
            get {
                return ResourceManager.GetString("graph_upper", resourceCulture);
            }
        }
        
        public static string graph_upper_str {
            get {
                return ResourceManager.GetString("graph_upper_str", resourceCulture);
            }
        }
        
        public static string group_confirm_title {
            get {
                return ResourceManager.GetString("group_confirm_title", resourceCulture);
            }
        }
        
        public static string group_delete_mes {
            get {
                return ResourceManager.GetString("group_delete_mes", resourceCulture);
            }
        }
        
        public static string group_same_mes {
            get {
                return ResourceManager.GetString("group_same_mes", resourceCulture);
            }
        }
        
        public static string group_sel_mes {
            get {
                return ResourceManager.GetString("group_sel_mes", resourceCulture);
            }
        }
        
        public static string group_sel_name_mes {
            get {
                return ResourceManager.GetString("group_sel_name_mes", resourceCulture);
            }
        }
        
        public static string input_add_title {
            get {
                return ResourceManager.GetString("input_add_title", resourceCulture);
            }
        }
        
        public static string input_change_title {
            get {
                return ResourceManager.GetString("input_change_title", resourceCulture);
            }
        }
        
        public static string input_name_mes {
            get {
                return ResourceManager.GetString("input_name_mes", resourceCulture);
            }
        }
        
        public static string no_datafile_mes {
            get {
                return ResourceManager.GetString("no_datafile_mes", resourceCulture);
            }
        }
        
        public static string past_10days_mes {
            get {
                return ResourceManager.GetString("past_10days_mes", resourceCulture);
            }
        }
        
        public static string past_days_mes {
            get {
                return ResourceManager.GetString("past_days_mes", resourceCulture);
            }
        }
        
        public static string past_hours_mes {
            get {
                return ResourceManager.GetString("past_hours_mes", resourceCulture);
            }
        }
        
        public static string past_mins_mes {
            get {
                return ResourceManager.GetString("past_mins_mes", resourceCulture);
            }
        }
        
        public static string save_csv_mes {
            get {
                return ResourceManager.GetString("save_csv_mes", resourceCulture);
            }
        }
        
        public static string sel_folder_err_mes {
            get {
                return ResourceManager.GetString("sel_folder_err_mes", resourceCulture);
            }
        }
        
        public static string sel_folder_err_mes2 {
            get {
                return ResourceManager.GetString("sel_folder_err_mes2", resourceCulture);
            }
        }
        
        public static string sel_folder_mes {
            get {
                return ResourceManager.GetString("sel_folder_mes", resourceCulture);
            }
        }
        
        public static string sel_remote_all {
            get {
                return ResourceManager.GetString("sel_remote_all", resourceCulture);
            }
        }
        
        public static string sel_viewfolder_mes {
            get {
                return ResourceManager.GetString("sel_viewfolder_mes", resourceCulture);
            }
        }
        
        public static string thread_ex {
            get {
                return ResourceManager.GetString("thread_ex", resourceCulture);
            }
        }
        
        public static string unhandle_ex {
            get {
                return ResourceManager.GetString("unhandle_ex", resourceCulture);
            }
        }
        
        public static string watcher_err {
            get {
                return ResourceManager.GetString("watcher_err", resourceCulture);
            }
        }
        
        public static string watcher_err_over {
            get {
                return ResourceManager.GetString("watcher_err_over", resourceCulture);
            }
        }
    }
}
