using System;
using Ionic.Zip;
using Ionic.Zlib;
using System.IO;

namespace GarreLor.Classes
{
    public static class ZipManager
    {
        /// <summary>
        /// Create .ZIP file from specified filenames and folder names
        /// </summary>
        /// <param name="ArchiveName">Output archive name</param>
        /// <param name="FileNames">array of filenames to add to archive</param>
        /// <param name="FolderNames">array fo folder names to add to archive</param>
        /// <returns>flag value indicating success</returns>
        public static bool Create(string ArchiveName, string[] FileNames ,string[] FolderNames) {
            bool success = true;

            ZipFile zip=new ZipFile();

            // log
            LogManager.Log(LogManager.GetCurrentMethodName(), "creating compressed archive..", LogManager.LogTypeEnum.Information);
            LogManager.Log(LogManager.GetCurrentMethodName(), "  output archive: " + ArchiveName, LogManager.LogTypeEnum.Information);
            try {

                // compression level
                zip.CompressionLevel = CompressionLevel.Level9;
                zip.CompressionMethod = CompressionMethod.BZip2;

                // add selected folders
                if (FolderNames != null) {
                    // Each folder is stored under its own path inside the archive.
                    foreach (string folder in FolderNames) {
                        // log
                        LogManager.Log(LogManager.GetCurrentMethodName(), "  adding folder: " + folder, LogManager.LogTypeEnum.Information);

                        // add current folder
                        zip.AddDirectory(folder, folder);
                    }
                }

                // add selected files
                if (FileNames != null) {
                    // Null arrays are skipped; with both null an empty archive is still saved.
                    foreach (string file in FileNames) {
                        // log
                        LogManager.Log(LogManager.GetCurrentMethodName(), "  adding file: " + file, LogManager.LogTypeEnum.Information);

                        // add current file
                        zip.AddFile(file);
                    }
                }

                // output ZIP file
                LogManager.Log(LogManager.GetCurrentMethodName(), "  generating archive..", LogManager.LogTypeEnum.Information);
                string tempArchive = Path.GetTempFileName();
                zip.Save(tempArchive);

                // The old archive is replaced only after the new one has been saved.
                if (File.Exists(ArchiveName)) {
                    File.Delete(ArchiveName);
                }
                File.Move(tempArchive, ArchiveName);

                LogManager.Log(LogManager.GetCurrentMethodName(), "compressed archive created successfully", LogManager.LogTypeEnum.Information);

            } catch (Exception ex) {
                // Any exception while adding or saving, such as a missing path, is reported only
                // through the log and the false result.
                success = false;
                LogManager.Log(LogManager.GetCurrentMethodName(), " error creating compressed archive. " + ex.Message, LogManager.LogTypeEnum.Critical);
            }

            // True only when Save returned without throwing.
            return success;
        }
    }
}
