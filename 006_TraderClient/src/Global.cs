using System.Collections.Generic;
using System.Windows.Forms;
using GarriRel;
using StockChart;

using System.Net.Sockets;
using System.Media;
using System.Collections;
using System.Management;
using Microsoft.VisualBasic;

namespace TraderClient
{
    /// <summary>
    /// 报价预警条件类型
    /// </summary>
    public enum QuoteWarnConditionType
    {
        /// <summary>
        /// 价格大于
        /// </summary>
        New_1 = 1,
        /// <summary>
        /// 价格小于
        /// </summary>
        New_2 = 2,
        /// <summary>
        /// 价格等于
        /// </summary>
        New_3 = 3
    }

    /// <summary>
    /// 预警持续时间类型
    /// </summary>
    public enum WarnLimitTimeType
    {
        /// <summary>
        /// 10秒
        /// </summary>
        Time_Sec_10 = 10,
        /// <summary>
        /// 30秒
        /// </summary>
        Time_Sec_30 = 30,
        /// <summary>
        /// 60秒
        /// </summary>
        Time_Sec_60 = 60,
        /// <summary>
        /// 10分钟
        /// </summary>
        Time_Min_10 = 10 * 60,
        /// <summary>
        /// 30分钟
        /// </summary>
        Time_Min_30 = 30 * 60,
        /// <summary>
        /// 60分钟
        /// </summary>
        Time_Min_60 = 60 * 60
    }

    /// <summary>
    /// 预警类型
    /// </summary>
    public enum WarnType
    {
        /// <summary>
        /// Each warn type is paired with a threshold; Quote alerts use the price conditions above.
        /// </summary>
        Quote = 1,
        Funds = 2
    }

    /// <summary>
    /// 预警方式
    /// </summary>
    public enum WarnWayType
    {
        /// <summary>
        /// Form and Music are separate codes, so a setting holds one way at a time.
        /// </summary>
        Form = 1,
        Music = 2
    }

    /// <summary>
    /// 预警状态类型
    /// </summary>
    public enum WarnStatusType
    {
        /// <summary>
        /// 启用
        /// </summary>
        Start = 1,
        /// <summary>
        /// 停用
        /// </summary>
        Stop = 2
    }

    /// <summary>
    /// 行情处理事件回调
    /// </summary>
    public delegate void ReceivedQuoteHandler(Quote quote);
}

namespace TraderClient.Controls
{
    /// <summary>
    /// Sorting interface for the tree list view: Column picks which column Compare reads and
    /// SortOrder sets its direction.
    /// </summary>
    public interface ITreeListViewItemComparer : System.Collections.IComparer
    {
        System.Windows.Forms.SortOrder SortOrder { get; set; }
        int Column { get; set; }
    }
}
