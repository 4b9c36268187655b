/*
 * Exercises file tools on the real disk. RemoveFileMgr deletes the files named by a compressed
 * SQLite list, ZipExportor unpacks one archive from a path and from bytes, and the DebugLog
 * overlay drops old lines. Each file test works in its own uniquely named folder and deletes it at
 * the end.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using utillity;
using Xunit;

public class ToolTests
{
    [Fact]
    public void RemoveFileMgrRemovesTheFilesOfItsCompressedList()
    {
        // A fresh GUID keeps the category folder apart from leftovers of earlier runs.
        string category = "remove-" + System.Guid.NewGuid().ToString("N");
        string folder = Path.Combine(global.sFunction.getWriteFolder(), category);
        Directory.CreateDirectory(folder);
        // 00001.db and 00001.ogr share the code of the listed row and must both go; 00002.db is
        // not listed and must stay.
        foreach (string name in new[] { "00001.db", "00001.ogr", "00002.db" })
            File.WriteAllText(Path.Combine(folder, name), "art");

        string list = Path.Combine(folder, "list.db");
        SqliteProperty db = new SqliteProperty();
        db.connect(list);
        System.Collections.Generic.List<DeleteResouceInfo> rows = new System.Collections.Generic.List<DeleteResouceInfo> { new DeleteResouceInfo { vVersion = "1.0.0", vCategory = category, vCode = "00001" } };
        db.save(ref rows);
        // The database is closed before its bytes are read and compressed into list.db.gz, the
        // path handed to RemoveFileMgr.
        db.destroy();
        File.WriteAllBytes(list + ".gz", Compress.compression(File.ReadAllBytes(list)));

        new RemoveFileMgr().onRemoveFileList(list + ".gz");
        Assert.False(File.Exists(Path.Combine(folder, "00001.db")));
        Assert.False(File.Exists(Path.Combine(folder, "00001.ogr")));
        Assert.True(File.Exists(Path.Combine(folder, "00002.db")));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void ZipExportorExtractsAnArchiveFromAFileAndFromBytes()
    {
        string root = Path.Combine(Path.GetTempPath(), "zip-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(root);
        string zip = Path.Combine(root, "art.zip");
        using (ZipOutputStream output = new ZipOutputStream(File.Create(zip)))
        {
            output.PutNextEntry(new ZipEntry("unit/00001.txt"));
            byte[] text = System.Text.Encoding.UTF8.GetBytes("skeleton");
            output.Write(text, 0, text.Length);
        }

        System.Collections.IEnumerator fromFile = new ZipExportor().onExportor(zip, root + "/a/");
        // onExportor returns an enumerator; draining it with MoveNext runs the whole extraction at
        // once, without a coroutine host.
        while (fromFile.MoveNext()) { }
        Assert.Equal("skeleton", File.ReadAllText(root + "/a/unit/00001.txt"));

        string finished = null;
        // The bytes overload reports the destination folder through the callback when done.
        System.Collections.IEnumerator fromBytes = new ZipExportor().onExportor(File.ReadAllBytes(zip), root + "/b/", done => finished = done);
        while (fromBytes.MoveNext()) { }
        Assert.Equal("skeleton", File.ReadAllText(root + "/b/unit/00001.txt"));
        Assert.Equal(root + "/b/", finished);
        Directory.Delete(root, true);
    }

    class LogOverlay : DebugLog
    {
        /// <summary>
        /// logText holds entries joined by CRLF; empty pieces are dropped.
        /// </summary>
        public string[] lines { get { return logText.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries); } }
    }

    [Fact]
    public void DebugLogKeepsTheLastHundredEntriesAndTheNewest()
    {
        LogOverlay overlay = new GameObject("debuglog").AddComponent<LogOverlay>();
        for (int i = 0; i < 150; i++) overlay.Log("line " + i);
        Assert.Equal("line 149", overlay.lines[overlay.lines.Length - 1]);
        Assert.Equal("line 49", overlay.lines[0]);
        Object.Destroy(overlay.gameObject);
    }
}
