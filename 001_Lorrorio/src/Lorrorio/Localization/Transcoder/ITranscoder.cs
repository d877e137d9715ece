/*
 * Base transcoder contract: support check, validation, and exporting a ValleTorFile to a path.
 */
using Lorrorio.Localization.Data;

namespace Lorrorio.Localization.Transcoder
{
	public interface ITranscoder
	{
		bool IsSupported { get; }

		bool ExportData(ValleTorFile file, string outputPath);

		bool ValidateSupported();
	}
}
