// Replacement of the maker's Gektor.Common library: file helpers.
using System.IO;

namespace Gektor.Common.Utils
{
    public static class FileUtils
    {
        /// <summary>
        /// Returns false instead of throwing when the file can't be deleted.
        /// </summary>
        public static bool TryDeleteFile(string path)
        {
            try
            {
                File.Delete(path);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
