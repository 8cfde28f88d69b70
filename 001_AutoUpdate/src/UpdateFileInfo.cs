/*
 * Holds one file to update: its name, version and whether it is downloaded.
 */
namespace AutoUpdate
{
    public class UpdateFileInfo
    {
        public UpdateFileInfo()
        {
        }
        public bool m_bIsDown = false;
        public string m_szVersion = string.Empty;
        public string m_szName = string.Empty;
    }
}
