/*
 * Holds one queued request for HSSoundPlayer: a file path and a play count.
 */
namespace GarriRel.library
{
    public class SoundInfo
    {
        public string m_szSoundFile = string.Empty;//第一个输出的路径下的文件
        public int m_iPlayCount = 1;//播放次数
    }
}
