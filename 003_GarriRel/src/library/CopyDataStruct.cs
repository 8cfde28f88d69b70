using System;
using System.Runtime.InteropServices;

namespace GarriRel.library
{
    /// <summary>
    /// WM_COPYDATA 的数据（COPYDATASTRUCT：dwData, cbData, lpData）
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CopyDataStruct
    {
        public IntPtr m_iMsgId;
        public int m_iLengh;
        [MarshalAs(UnmanagedType.LPStr)]
        public string m_szContent;
    }
}
