namespace LORVEVIK.Helper
{
    /// <summary>
    /// File name helpers for asset names.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// The part after the last '/' or '\'. The extension is kept; with isCase false the name is
        /// lower-cased.
        /// </summary>
        public static string ExtractFilename(string pathFile, bool isCase)
        {
            string filename = pathFile.Substring(pathFile.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
            return isCase ? filename : filename.ToLower();
        }

        /// <summary>
        /// The extension without its dot, or "" when the file name has none.
        /// </summary>
        public static string GetExtension(string pathFile)
        {
            string filename = ExtractFilename(pathFile, true);
            int dot = filename.LastIndexOf('.');
            return dot < 0 ? "" : filename.Substring(dot + 1);
        }
    }
}
