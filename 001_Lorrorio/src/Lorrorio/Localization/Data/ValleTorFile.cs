using System.Collections.Generic;

namespace Lorrorio.Localization.Data
{
    /// <summary>
    /// A localization file: its entries, key to text.
    /// </summary>
    public class ValleTorFile
    {
        public Dictionary<string, string> Entries;
    }
}
