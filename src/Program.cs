/*
 * Zips every file under the folder named by the first argument, including subfolders, into a new
 * archive at the second argument's path, printing one progress line per file.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace LandeRo
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            string zipPath = args[1];

            Console.WriteLine("圧縮中です・・・");

            // Trailing separators are stripped so that cutting folderPath.Length + 1 characters
            // below removes exactly the folder and one separator.
            string folderPath = args[0].TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            string[] files = Directory.GetFiles(
                folderPath,
                "*",
                SearchOption.AllDirectories
                );

            using (FileStream fs = File.Open(zipPath, FileMode.Create))
            {
                using (
                    var archive = new ZipArchive(fs, ZipArchiveMode.Create)
                    )
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        string file = files[i];
                        // The third of 8 files gives 37.5, which is truncated to 37.
                        double percent = (double)(i + 1) / files.Length * 100.0;
                        int iPercent = (int)percent;
                        // Entry names are relative paths: folder C:\data and file
                        // C:\data\sub\a.txt give sub\a.txt.
                        string entryName = file.Substring(folderPath.Length + 1);
                        Console.WriteLine("圧縮経過: {0}% {1}", iPercent, file);
                        archive.CreateEntryFromFile(file, entryName);
                    }
                }
            }
        }
    }
}
