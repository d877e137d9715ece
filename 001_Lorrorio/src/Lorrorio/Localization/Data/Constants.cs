/*
 * Localization file naming and version values shared as compile-time constants.
 */
namespace Lorrorio.Localization.Data
{
    public static class Constants
    {
        public const string LOC_FILE_DEFAULT_EXTENTION = "valletor.bytes";
        public const string LOC_FILE_DEFAULT_NAME = "localization";
        public const short CURRENT_VERSION = 2;
        /// <summary>
        /// Text form of CURRENT_VERSION; both encode 2 and must agree.
        /// </summary>
        public const string CURRENT_VERSION_TAG = "v2";
    }
}
