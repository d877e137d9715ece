/*
 * Transcoder variant whose Transcode takes just an output path and returns a bool.
 */
namespace Lorrorio.Localization.Transcoder
{
    public interface IExternalSourceTranscoder : ITranscoder
    {
        bool Transcode( string outputPath );
    }
}
