using System.Collections.Generic;
using System.IO;
using LitJson;
using Lorrorio.Localization.Data;
using UnityEngine;

namespace Lorrorio.Localization
{
    /// <summary>
    /// Gives the entries of the default localization file, loaded from Resources once.
    /// </summary>
    public static class LocalizationManager
    {
        #region Fields

        private static ValleTorFile _file;

        #endregion

        #region Methods

        /// <summary>
        /// The entry of the key, or the key itself where there is none.
        /// </summary>
        public static string GetText(string key)
        {
            if (_file == null)
                _file = Load();

            string text;
            return key != null && _file.Entries.TryGetValue(key, out text) ? text : key;
        }

        private static ValleTorFile Load()
        {
            // Resources names a file without its last extension.
            var asset = Resources.Load<TextAsset>(Path.GetFileNameWithoutExtension(Constants.LOC_FILE_DEFAULT_NAME + "." + Constants.LOC_FILE_DEFAULT_EXTENTION));
            return new ValleTorFile
            {
                Entries = JsonMapper.ToObject<Dictionary<string, string>>(asset.text)
            };
        }

        #endregion
    }
}
