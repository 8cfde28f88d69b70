namespace GarriRel.library
{
    //日志类型
    public enum LogType
    {
        Other,
        Err,
        Log
    }
}
