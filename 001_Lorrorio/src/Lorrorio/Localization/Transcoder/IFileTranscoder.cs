/*
 * File-based transcoder: declares its source format, converts an input path to an output path, and
 * parses a file into a ValleTorFile.
 */
using Lorrorio.Localization.Data;

namespace Lorrorio.Localization.Transcoder
{
    public enum FileTranscoderSource
    {
        json
    }

    public interface IFileTranscoder : ITranscoder
    {
        FileTranscoderSource Source { get; }
        
        bool Transcode(string inputPath, string outputPath);
        ValleTorFile ParseToValleTorFile( string filePath );
    }
}
