/*
 * Packs a directory tree into a zip archive with SharpZipLib and can then delete the directory.
 * GetAllFies gathers file paths and their last write times into a dictionary keyed by full path.
 * CompressDirectory then writes each file as an entry named by its path relative to the directory.
 * Any exception, including a missing directory, becomes a false result.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;

namespace DPMWinPEDesktop.Utils
{
    class DPMZip
    {
        /// <summary>
        /// Returns false for empty arguments or any failure, and the archive may already be partly
        /// written by then. An archive name without .zip gets it appended, so "out" becomes
        /// "out.zip".
        /// </summary>
        public static bool CompressDirectory(string dirPath, string GzipFileName, bool deleteDir)
        {
            try
            {             
                if(string.IsNullOrEmpty(dirPath) || string.IsNullOrEmpty(GzipFileName))
                {
                    return false;
                }

                // The trailing backslash makes Substring(dirPath.Length) yield a relative name:
                // with dirPath C:\data, the file C:\data\a\b.txt becomes entry a\b.txt.
                if(! dirPath.EndsWith("\\"))
                {
                    dirPath += "\\";
                }
                
                if(! GzipFileName.EndsWith(".zip")) 
                {
                    GzipFileName += ".zip";
                }

                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream ZipLib
                   = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(new FileStream(GzipFileName, FileMode.Create)))
                {
                    ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();

                        foreach (var v in GetAllFies(dirPath))
                        {
                            using (
                                FileStream fs = new FileStream(v.Key.ToString(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                // Each file is read whole into memory so that its CRC and size can
                                // be set on the entry before PutNextEntry writes the entry header.
                                byte[] buffer = new byte[fs.Length];
                                fs.Read(buffer, 0, buffer.Length);

                                ICSharpCode.SharpZipLib.Zip.ZipEntry ze = new ICSharpCode.SharpZipLib.Zip.ZipEntry(v.Key.Substring(dirPath.Length));
                                ze.DateTime = v.Value;
                                ze.Size = fs.Length;
                                fs.Close();

                                crc.Reset();
                                crc.Update(buffer);

                                ze.Crc = crc.Value;

                                ZipLib.PutNextEntry(ze);
                                ZipLib.Write(buffer, 0, buffer.Length);                                    
                            }

                        }
                    }

                // The directory is deleted only after the using block has closed the archive, and
                // only when no exception occurred while adding files.
                if (deleteDir)
                {
                    Directory.Delete(dirPath, true);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Throws FileNotFoundException when dir does not exist. Otherwise it adds the top-level
        /// files first, then walks the subdirectories depth-first. Keys are full paths, so entries
        /// do not collide.
        /// </summary>
        private static Dictionary<string, DateTime> GetAllFies(string dir)
        {
            Dictionary<string, DateTime> FilesList = new Dictionary<string, DateTime>();

            DirectoryInfo fileDire = new DirectoryInfo(dir);
            if (!fileDire.Exists)
            {
                throw new FileNotFoundException(fileDire.FullName + " is not found.");
            }

            GetAllDirFiles(fileDire, FilesList);
            GetAllDirsFiles(fileDire.GetDirectories(), FilesList);

            return FilesList;
        }

        private static void GetAllDirsFiles(DirectoryInfo[] dirs, Dictionary<string, DateTime> filesList)
        {
            // Recurses through every level below the given directories, adding what each GetFiles
            // search returns before descending further.
            foreach (DirectoryInfo dir in dirs)
            {
                //Add file to FileList from sub-directory
                foreach (FileInfo file in dir.GetFiles("."))
                {
                    filesList.Add(file.FullName, file.LastWriteTime);
                }

                //loop subdirectory
                GetAllDirsFiles(dir.GetDirectories(), filesList);
            }
        }

        private static void GetAllDirFiles(DirectoryInfo dir, Dictionary<string, DateTime> filesList)
        {
            foreach (FileInfo file in dir.GetFiles())
            {
                filesList.Add(file.FullName, file.LastWriteTime);
            }
        }
    }
}
