using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CurrentMonitor.Tests
{
    /// <summary>
    /// Each test gets its own save folder and fresh settings; Form1 keeps its lists in statics, so
    /// those are emptied too.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected readonly string SaveDir;

        protected TestBase()
        {
            SaveDir = Path.Combine(Path.GetTempPath(), "cm_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveDir);
            var s = Properties.Settings.Default;
            // Mono's Reset resets only the values already loaded, and saves those left at their
            // defaults as empty ones, which a later load reads back as "" (sel_group_no). So every
            // value is loaded before the reset and set explicitly after it.
            foreach (SettingsProperty p in s.Properties) s[p.Name] = s[p.Name];
            s.Reset();
            foreach (SettingsProperty p in s.Properties) s[p.Name] = s[p.Name];
            s.data_folder_path = SaveDir;
            s.Save();
            Form1._dataInfoList.Clear();
            Form1.g_info.Clear();
            Form1.g_cnt = 0;
            Form1.g_dlg = null;
            Form1.graph_form = new GraphForm[0];
        }

        public virtual void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
            try { Directory.Delete(SaveDir, true); } catch (IOException) { }
        }

        /// <summary>One channel: unit, limits and (t, value) samples, with optional extra attributes per v.</summary>
        protected static string Ch(string unit, string upper, string lower, params string[] samples)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("<ch>\n <unit>{0}</unit>\n <upper_limit>{1}</upper_limit>\n <lower_limit>{2}</lower_limit>\n", unit, upper, lower);
            sb.AppendFormat(" <current count=\"{0}\">\n", samples.Length);
            foreach (string v in samples)
            {
                string[] p = v.Split('=');
                sb.AppendFormat("  <v t=\"{0}\"{2}>{1}</v>\n", p[0], p[1], p.Length > 2 ? " valid=\"" + p[2] + "\"" : "");
            }
            return sb.Append(" </current>\n</ch>").ToString();
        }

        protected static string LogXml(string baseName, string remote, string model, string battery, params string[] channels)
        {
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<file>\n");
            sb.Append("<time_diff>0</time_diff><std_bias>0</std_bias><dst_bias>60</dst_bias>\n");
            if (baseName != null) sb.AppendFormat("<base><serial>B1</serial><model>BASE</model><name>{0}</name></base>\n", baseName);
            sb.AppendFormat("<remote><serial>R1</serial><model>{0}</model><name>{1}</name></remote>\n", model, remote);
            sb.AppendFormat("<battery>{0}</battery>\n", battery);
            foreach (string c in channels) sb.Append(c).Append('\n');
            return sb.Append("</file>\n").ToString();
        }

        /// <summary>Writes &lt;folder&gt;/&lt;unit&gt;/Data/&lt;file&gt; and returns its path.</summary>
        protected static string WriteLog(string folder, string unit, string file, string xml)
        {
            string dir = Path.Combine(folder, unit, "Data");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, file);
            File.WriteAllText(path, xml, new UTF8Encoding(false));
            return path;
        }

        protected static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        protected static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Pumps messages until cond holds or the time runs out.</summary>
        protected static bool WaitFor(Func<bool> cond, int msec = 10000)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            while (!cond())
            {
                if (sw.ElapsedMilliseconds > msec) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Runs act on the first visible form of type T once a modal loop shows it; a message box
        /// is found with T = Form and a match on its caption.
        /// </summary>
        protected static void WhenShown<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (match == null || match(x)));
                if (f == null) return;
                timer.Stop();
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        /// <summary>Clicks the Display cell of the unit's row, as the grid does.</summary>
        protected static void ClickGraph(Form1 f, string remote)
        {
            var dgv = Get<DataGridView>(f, "dgv");
            Call(f, "dgv_CellContentClick_1", dgv, new DataGridViewCellEventArgs(dgv.Columns["Display"].Index, Row(f, remote).Index));
        }

        protected static DataGridViewRow Row(Form1 f, string remote)
        {
            return Get<DataGridView>(f, "dgv").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["RemoteUnit"].Value == remote);
        }
    }
}
