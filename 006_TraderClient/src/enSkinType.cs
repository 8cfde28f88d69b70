namespace TraderClient
{
    /// <summary>
    /// Starts at 0, so an unset or default value is RetroAesthetics.
    /// </summary>
    public enum enSkinType
    {
        /// <summary>
        /// 复古
        /// </summary>
        RetroAesthetics = 0,
        /// <summary>
        /// 经典蓝
        /// </summary>
        BlueClassic = 1,
        /// <summary>
        /// 经典黑
        /// </summary>
        BlackClassic = 2,
        /// <summary>
        /// 黑灰
        /// </summary>
        BlackGrey = 3,
        /// <summary>
        /// 银色
        /// </summary>
        Sliver = 4
    }
}
