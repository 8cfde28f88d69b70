namespace GarriRel.tool
{
    /// <summary>
    /// TabItem 的状态：Common（Normal）未选中，Checked 鼠标经过，Selected 选中
    /// </summary>
    public enum TabStatus
    {
        Common = 0,
        Normal = Common,
        Checked,
        Selected
    }
}
