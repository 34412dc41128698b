// Stand-in for the maker's server picker (namespace Kingdee.BOS.OCM.Base.WinUI), which can't be had
// here: a plain ComboBox with the properties that frmDBServer sets. It browses no network; the user
// types the server name (on the SQL Server stand-in, a folder).
using System.Windows.Forms;

namespace Kingdee.BOS.OCM.Base.WinUI
{
    public enum ServerType { DataServer }

    public class ServerComboBox : ComboBox
    {
        public bool AutoRefresh { get; set; }
        public string DomainName { get; set; }
        public ServerType ServerType { get; set; }
    }
}
