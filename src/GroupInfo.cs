/*
 * Holds a group's number and name, three string lists for member paths, base names and remote
 * names, and a link to another GroupInfo.
 */
using System.Collections.Generic;

namespace CurrentMonitor
{
    public class GroupInfo
    {
        public GroupInfo MyGroupInfo { get; set; }

        //　グループ情報
        public int gr_no { get; set; }
        public string gr_name { get; set; }

        public List<string> member_path = new List<string>();
        public List<string> member_base = new List<string>();
        public List<string> member_remote = new List<string>();
    }
}
