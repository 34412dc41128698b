// Stand-in for the maker's error helpers (namespace Kingdee.OCM.BOS.SystemFramework), which can't be had
// here: only BOSErrorInfo.Argument, which OperateData throws for a column type it doesn't know.
using System;

namespace Kingdee.OCM.BOS.SystemFramework
{
    public static class BOSErrorInfo
    {
        public static ArgumentException Argument(string paramName, object value)
        {
            return new ArgumentException("Unsupported value: " + value, paramName);
        }
    }
}
