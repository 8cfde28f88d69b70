namespace TraderClient
{
    /// <summary>
    /// Starts at 1, so default(enLanguageType), 0, is not a named member.
    /// </summary>
    public enum enLanguageType
    {
        /// <summary>
        /// 简体
        /// </summary>
        china_s = 1,
        /// <summary>
        /// 繁体
        /// </summary>
        china_t
    }
}
