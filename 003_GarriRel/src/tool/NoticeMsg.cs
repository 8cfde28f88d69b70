namespace GarriRel.tool
{
    /// <summary>
    /// 通知消息（预警等），作为 HSMessageStruct.Content 广播，由主窗体弹出
    /// </summary>
    public class NoticeMsg
    {
        public string m_szTitle = string.Empty;
        public string m_szContent = string.Empty;
        public string m_szTime = string.Empty;
    }
}
