namespace GarriRel.tool
{
    /// <summary>
    /// tab布局方式：Horizontal（Left）横向从左排列，Verticality 纵向排列
    /// </summary>
    public enum TabAlignLayout
    {
        Horizontal = 0,
        Left = Horizontal,
        Verticality
    }
}
