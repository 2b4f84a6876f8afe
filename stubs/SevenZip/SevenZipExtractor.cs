// Stand-in for SevenZipSharp's SevenZip.SevenZipExtractor (the real one needs a Windows 7z.dll):
// only the members PRMUpdates calls, handing on to SharpCompress.
using System;
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;

namespace SevenZip
{
    public class SevenZipExtractor : IDisposable
    {
        private readonly SevenZipArchive archive;

        public SevenZipExtractor(string file)
        {
            archive = SevenZipArchive.Open(file);
        }

        public long UnpackedSize => archive.TotalUncompressSize;

        public void ExtractArchive(string folder)
        {
            Directory.CreateDirectory(folder);
            archive.WriteToDirectory(folder, new ExtractionOptions { ExtractFullPath = true, Overwrite = true, PreserveFileTime = true });
        }

        public void Dispose() => archive.Dispose();
    }
}
