/*
 * Two interfaces that forms implement: one applies language and style, the other receives server
 * messages and handles replies.
 */
namespace TraderClient
{
    /// <summary>
    /// 窗体设置（语言、样式）
    /// </summary>
    public interface IFormSetting
    {
        void SetLanguage();
        void SetFormStyle();
    }

    /// <summary>
    /// 消息处理
    /// </summary>
    public interface IMessageDeal
    {
        void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e);
        void MsgResponse(GarriRel.library.HSMessageStruct msg);
    }
}
