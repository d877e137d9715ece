/*
 * Delegate signatures for localization events: file registration by id, changed entry keys, and a
 * new culture.
 */
using System.Collections.Generic;
using Lorrorio.Localization.Culture;

namespace Lorrorio.Localization
{
	public delegate void FileRegisteredHandler(string id);
	public delegate void FileUnregisteredHandler(string id);
	public delegate void EntriesChangedHandler(ICollection<string> keys);
	public delegate void LocaleChangedHandler(CultureDefinition newCulture);
}
