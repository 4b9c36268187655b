/*
 * Extracts zip archives, read from a file or from a byte array, into a target directory as Unity
 * coroutines that handle one entry per frame. The four onExportor overloads share one loop:
 * ZipInputStream walks the entries in order, and isInsideDir filters out entries whose path would
 * land outside the target. Each accepted file is copied in 1024-byte chunks, and after every entry
 * vPercent is updated so getProgress can be read while the coroutine runs. The overloads differ
 * only in the source, whether a UILabel shows the current file name, and whether a callback runs
 * once extraction finishes.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace utillity
{
    public class ZipExportor
    {
        /// <summary>
        /// Fraction of the source consumed so far, updated after each entry; all overloads share
        /// it, so it reflects whichever extraction last advanced.
        /// </summary>
        private float vPercent;

        public ZipExportor()
        {
        }

        /// <summary>
        /// Extracts the zip file at _filePath into _exPath with no UI and no completion signal, so
        /// the caller learns it is done only when the coroutine ends. Empty arguments or a missing
        /// file end it before any directory is created.
        /// </summary>
        public IEnumerator onExportor(string _filePath, string _exPath)
        {
            if (String.IsNullOrEmpty(_filePath) == true ||
                String.IsNullOrEmpty(_exPath) == true)
                yield break;

            if (StreamIO.isExistFile(_filePath) == false)
                yield break;

            //创建解压目录
            StreamIO.createDirectoryFromRoot(_exPath); 
            string ZIP_TEST_PATH = _filePath;
            string extractDir = _exPath;
           
            // The archive stays open across frames while entries are extracted and is closed after
            // the last entry.
            FileStream fs = StreamIO.getReadStream(ZIP_TEST_PATH);
            ZipInputStream zis = new ZipInputStream(fs);
            // Progress divides the stream position by the archive length; for example, position
            // 512 of 2048 bytes gives 0.25.
            float kMax = fs.Length;
            float kValue = 0f;
            kValue = zis.Position;
            ZipEntry ze;
            while ((ze = zis.GetNextEntry()) != null)
            {
                // Directory entries are skipped because their folders are created from file entry
                // paths below; entries that fail isInsideDir are skipped but still count toward
                // progress.
                if (ze.IsDirectory == false && isInsideDir(extractDir, ze.Name))
                {
                    string strEntreyName = Path.GetFileName(ze.Name);
                    //获取我要解压文件的目录路径，不包括文件名
                    string dir = Path.Combine(extractDir, Path.GetDirectoryName(ze.Name));
                    //如果指定的路径不存在则创建目录
                    if (Directory.Exists(dir) == false)
                        Directory.CreateDirectory(dir);
                    //获取文件的完整路径
                    string path = Path.Combine(dir, strEntreyName);
                    // FileMode.Create truncates an existing file of the same name, so
                    // re-extracting overwrites earlier output.
                    FileStream fsw = new FileStream(path,
                                                    FileMode.Create,
                                                    FileAccess.Write,
                                                    FileShare.None);   

                    byte[] buffer = new byte[1024];
                    int _count;
                    // ZipInputStream.Read returns 0 at the end of the current entry, so this loop
                    // copies exactly one entry.
                    while ((_count = zis.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fsw.Write(buffer, 0, _count);
                    }
                    fsw.Close();

                }//end if ( ze.IsDirectory == false )

                kValue = zis.Position;
                this.vPercent = kValue / kMax;

                // Yielding once per entry spreads extraction over frames so the UI keeps updating,
                // but a large entry is still copied within a single frame.
                yield return null;
            }
            zis.Close();
            fs.Close();  
            yield break;
        }


        /// <summary>
        /// Works like the two-argument overload but shows each extracted file name, without its
        /// folder, on _label when one is given.
        /// </summary>
        public IEnumerator onExportor(string _filePath, string _exPath, UILabel _label)
        {
            if (String.IsNullOrEmpty(_filePath) == true ||
                String.IsNullOrEmpty(_exPath) == true)
                yield break;

            if (StreamIO.isExistFile(_filePath) == false)
                yield break;

            //创建解压目录
            StreamIO.createDirectoryFromRoot(_exPath);
            string ZIP_TEST_PATH = _filePath;
            string extractDir = _exPath;

            FileStream fs = StreamIO.getReadStream(ZIP_TEST_PATH);
            ZipInputStream zis = new ZipInputStream(fs);
            float kMax = fs.Length;
            float kValue = 0f;
            kValue = zis.Position;
            ZipEntry ze;
            while ((ze = zis.GetNextEntry()) != null)
            {
                if (ze.IsDirectory == false && isInsideDir(extractDir, ze.Name))
                {
                    string strEntreyName = Path.GetFileName(ze.Name);
                    if (null != _label)
                    {
                        // This is set before the file is written, so the label shows the entry in
                        // progress.
                        _label.text = strEntreyName;
                    }
                    //获取我要解压文件的目录路径，不包括文件名
                    string dir = Path.Combine(extractDir, Path.GetDirectoryName(ze.Name));
                    //如果指定的路径不存在则创建目录
                    if (Directory.Exists(dir) == false)
                        Directory.CreateDirectory(dir);
                    //获取文件的完整路径
                    string path = Path.Combine(dir, strEntreyName);
                    FileStream fsw = new FileStream(path,
                                                    FileMode.Create,
                                                    FileAccess.Write,
                                                    FileShare.None);

                    byte[] buffer = new byte[1024];
                    int _count;
                    while ((_count = zis.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fsw.Write(buffer, 0, _count);
                    }
                    fsw.Close();

                }//end if ( ze.IsDirectory == false )

                kValue = zis.Position;
                this.vPercent = kValue / kMax;

                yield return null;
            }
            zis.Close();
            fs.Close();  
            yield break;
        }

        /// <summary>
        /// Adds a completion callback, invoked with the source zip path only after every entry has
        /// been read; early exits on bad arguments skip it.
        /// </summary>
        public IEnumerator onExportor(string _filePath, string _exPath, UILabel _label, Action<string> _finish)
        {
            if (String.IsNullOrEmpty(_filePath) == true ||
                String.IsNullOrEmpty(_exPath) == true)
                yield break;

            if (StreamIO.isExistFile(_filePath) == false)
                yield break;

            //创建解压目录
            StreamIO.createDirectoryFromRoot(_exPath);
            string ZIP_TEST_PATH = _filePath;
            string extractDir = _exPath;

            FileStream fs = StreamIO.getReadStream(ZIP_TEST_PATH);
            ZipInputStream zis = new ZipInputStream(fs);
            float kMax = fs.Length;
            float kValue = 0f;
            kValue = zis.Position;
            ZipEntry ze;
            while ((ze = zis.GetNextEntry()) != null)
            {
                if (ze.IsDirectory == false && isInsideDir(extractDir, ze.Name))
                {
                    string strEntreyName = Path.GetFileName(ze.Name);
                    if (null != _label)
                    {
                        _label.text = strEntreyName;
                    }
                    //获取我要解压文件的目录路径，不包括文件名
                    string dir = Path.Combine(extractDir, Path.GetDirectoryName(ze.Name));
                    //如果指定的路径不存在则创建目录
                    if (Directory.Exists(dir) == false)
                        Directory.CreateDirectory(dir);
                    //获取文件的完整路径
                    string path = Path.Combine(dir, strEntreyName);
                    FileStream fsw = new FileStream(path,
                                                    FileMode.Create,
                                                    FileAccess.Write,
                                                    FileShare.None);

                    byte[] buffer = new byte[1024];
                    int _count;
                    while ((_count = zis.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fsw.Write(buffer, 0, _count);
                    }
                    fsw.Close();

                }//end if ( ze.IsDirectory == false )

                kValue = zis.Position;
                this.vPercent = kValue / kMax;

                yield return null;
            }
            zis.Close();
            fs.Close();

            // Runs after both streams are closed, so the callback may reopen the zip file.
            if (null != _finish)
            {
                _finish(_filePath);
            }
            yield break;
        }

        /// <summary>
        /// Extracts an archive already held in memory; a null or empty buffer exits without
        /// creating the directory, and _finish receives the extraction directory rather than a
        /// source path.
        /// </summary>
        public IEnumerator onExportor(Byte[] _buffer, string _exPath, Action<string> _finish)
        {
            if (_buffer == null || _buffer.Length == 0)
            {
                yield break;
            }

            //创建解压目录
            StreamIO.createDirectoryFromRoot(_exPath);
            // Sets the library-wide static code page used to decode entry names; it stays in
            // effect for every later zip read in the process, including the file-based overloads.
            ICSharpCode.SharpZipLib.Zip.ZipStrings.CodePage = 0;
            string extractDir = _exPath;

            MemoryStream fs = new MemoryStream(_buffer);
            ZipInputStream zis = new ZipInputStream(fs);
            // Here the length is the buffer length, so progress is measured against the in-memory
            // archive.
            float kMax = fs.Length;
            float kValue = 0f;
            kValue = zis.Position;
            ZipEntry ze;
            while ((ze = zis.GetNextEntry()) != null)
            {
                if (ze.IsDirectory == false && isInsideDir(extractDir, ze.Name))
                {
                    string strEntreyName = Path.GetFileName(ze.Name);
                    //获取我要解压文件的目录路径，不包括文件名
                    string dir = Path.Combine(extractDir, Path.GetDirectoryName(ze.Name));
                    //如果指定的路径不存在则创建目录
                    if (Directory.Exists(dir) == false)
                        Directory.CreateDirectory(dir);
                    //获取文件的完整路径
                    string path = Path.Combine(dir, strEntreyName);
                    FileStream fsw = new FileStream(path,
                                                    FileMode.Create,
                                                    FileAccess.Write,
                                                    FileShare.None);

                    byte[] buffer = new byte[1024];
                    int _count;
                    while ((_count = zis.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fsw.Write(buffer, 0, _count);
                    }
                    fsw.Close();

                }//end if ( ze.IsDirectory == false )

                kValue = zis.Position;
                this.vPercent = kValue / kMax;
                yield return null;
            }
            zis.Close();
            fs.Close();

            if (null != _finish)
            {
                _finish(_exPath);
            }
            yield break;
        }


        /// <summary>
        /// Resolves both paths to absolute form and checks that the entry's target starts with the
        /// root plus one separator. For root /data/out, entry a/b.txt gives /data/out/a/b.txt and
        /// passes, while ../x.txt gives /data/x.txt and fails. The appended separator keeps a
        /// sibling such as /data/outer from matching /data/out.
        /// </summary>
        private static bool isInsideDir(string _root, string _name)
        {
            string root = Path.GetFullPath(_root).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(_root, _name));
            return full.StartsWith(root, StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns vPercent as last set after an entry; before any extraction it is 0.
        /// </summary>
        public float getProgress()
        {
            return vPercent;
        }
    }//end class ZipExportor
}
