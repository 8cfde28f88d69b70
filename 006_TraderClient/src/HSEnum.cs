/*
 * Currency values are the digit character codes, so CNY is (int)'1', which is 49.
 */
namespace TraderClient
{
    public enum enQTCurType
    {
        CNY = (int)'1',
        USD = (int)'2',
        EUR = (int)'3',
        GBP = (int)'4',
        HKD = (int)'5'
    }
    public enum enFirstFlag
    {
        First = 1,
        NotFirst,
    }
    public enum enResetPwdFlag
    {
        Reset = 1,//强制修改密码
        UnReset = 2,//不强制修改密码
    }
}
