/*
 * Unit tests for the utillity helpers and the astar path finder. Timer and Signal are driven by
 * deltas fed in by hand, CryptorEngine and Compress must round-trip, and Parser must split text.
 * StreamIO must write, read and list files, and the path search runs on a small walled grid. None
 * of these tests steps the game loop.
 */
using System.IO;
using astar;
using utillity;
using Xunit;

public class UtilityTests
{
    [Fact]
    public void TimerCallsUpdateThenFinishOnceAfterDelayAndTime()
    {
        Timer timer = new Timer();
        int finished = 0;
        float updated = 0f;
        timer.onStartTimer(1f, 0.5f, dt => updated += dt, () => finished++);
        // The first 0.5 gives 0 and the second gives 0.5. Adding 0.6 makes 1.6 in all, past the
        // 1.5 of both arguments, so the result stops at 1 and finish runs.
        Assert.Equal(0f, timer.updateTimer(0.5f));
        Assert.Equal(0.5f, timer.updateTimer(0.5f), 3);
        Assert.True(timer.isRuning);
        Assert.Equal(0, finished);
        Assert.Equal(1f, timer.updateTimer(0.6f));
        Assert.Equal(1, finished);
        Assert.False(timer.isRuning);
        // A call after finishing must not run finish again. The 1.6 in updated equals 0.5 + 0.5 +
        // 0.6, so this 1 is not counted.
        timer.updateTimer(1f);
        Assert.Equal(1, finished);
        Assert.Equal(1.6f, updated, 3);
    }

    [Fact]
    public void SignalFollowsTheSineAndFinishesAtItsEndAngle()
    {
        Signal signal = new Signal();
        int finished = 0;
        signal.onStartSignal(0f, 90f, () => finished++);
        // sin 30° = 0.5, so the result follows the sine of the angle given.
        Assert.Equal(0.5f, signal.updateSignal(30f), 3);
        Assert.True(signal.isRunning);
        // Going past the end angle of 90 ends the signal and calls finish once.
        signal.updateSignal(100f);
        Assert.Equal(1, finished);
        Assert.False(signal.isRunning);
    }

    [Fact]
    public void CryptorEngineRoundTrips()
    {
        string secret = "cash=100;soulstone=5";
        Assert.Equal(secret, CryptorEngine.Decrypt(CryptorEngine.Encrypt(secret)));
        string aes = CryptorEngine.EncryptFromAes(secret, "key", "iv", true);
        Assert.NotEqual(secret, aes);
        Assert.Equal(secret, CryptorEngine.DecryptFromAes(aes, "key", "iv", true));
        Assert.Equal(secret, CryptorEngine.Decrypt(CryptorEngine.Encrypt(secret, "key", "iv"), "key", "iv"));
        Assert.Equal(secret, CryptorEngine.DecryptFromAes(CryptorEngine.EncryptFromAes(secret)));
    }

    [Fact]
    public void CompressRoundTripsBytesAndText()
    {
        byte[] data = System.Text.Encoding.UTF8.GetBytes(new string('a', 1000) + "end");
        byte[] packed = Compress.compression(data);
        Assert.True(packed.Length < data.Length);
        Assert.Equal(data, Compress.unCompression(packed));
        Assert.Equal("{\"cash\":3}", Compress.decompressionFromString(Compress.compressionFromString("{\"cash\":3}")));
    }

    [Fact]
    public void ParserSplitsOnEachListedSeparatorAndGivesNullForNoText()
    {
        Assert.Equal(new[] { "1", "2.5", "0" }, Parser.parserFromSplit("1:2.5:0", ":"));
        // The separator list \,/ is split on commas into a backslash and a slash; the leading
        // slash gives an empty first piece.
        Assert.Equal(new[] { "", "a", "b" }, Parser.parserFromSplit("/a\\b", "\\,/"));
        // Empty text gives null, not an empty array.
        Assert.Null(Parser.parserFromSplit("", ":"));
    }

    [Fact]
    public void StreamIOWritesAndReadsBackUnderNewFolders()
    {
        string root = Path.Combine(Path.GetTempPath(), "streamio-" + System.Guid.NewGuid().ToString("N"));
        string path = root + "/a/b/data.bin";
        // createDirectoryFromRoot makes the missing a/b folders of the path before the write.
        StreamIO.createDirectoryFromRoot(path);
        StreamIO.writeBuffer(path, StreamIO.fureBufferFromString("hello"));
        Assert.True(StreamIO.isExistFile(path));
        Assert.Equal("hello", StreamIO.fureStringFromBuffer(StreamIO.getBuffer(path)));
        Directory.Delete(root, true);
    }

    // a 5x5 grid with a U-shaped wall open to the left; the start is at a corner, the goal right of the U
    class WalledGrid : Astar4CellMgr
    {
        public WalledGrid() : base(0, 0, 4, 2) { }
        public override bool compareCell(int x, int y)
        {
            if (x < 0 || y < 0 || x > 4 || y > 4) return false;
            // The walls are rows 1 and 3 from x 1 to 3, plus (3, 2), which closes the U's right
            // side. The shortest way from (0, 0) to (4, 2) is (1,0), (2,0), (3,0), (4,0), (4,1),
            // (4,2).
            return !((y == 1 || y == 3) && x >= 1 && x <= 3) && !(x == 3 && y == 2);
        }
    }

    [Fact]
    public void AstarFindsTheShortestPathAroundAWall()
    {
        WalledGrid grid = new WalledGrid();
        grid.runPathFinder();
        Assert.NotNull(grid.destCell);
        int steps = 0;
        // Parent links run from the goal back to the start, counting both ends.
        for (AstarCell c = grid.destCell; c != null; c = c.parent)
        {
            Assert.True(grid.compareCell(c.indexX, c.indexY));
            steps++;
        }
        Assert.Equal(7, steps);   // along the top of the U and down to the goal: 6 moves
    }

    [Fact]
    public void StreamIOGetAllFilesGoesThroughEverySubfolder()
    {
        string root = Path.Combine(Path.GetTempPath(), "streamio-" + System.Guid.NewGuid().ToString("N"));
        foreach (string f in new[] { "f1", "d1/f2", "d1/d2/f3" }) { Directory.CreateDirectory(Path.GetDirectoryName(root + "/" + f)); File.WriteAllText(root + "/" + f, f); }
        rennotia.Vector<FileInfo> files = new rennotia.Vector<FileInfo>();
        // f1, f2 and f3 sit zero, one and two folders deep, so a count of 3 shows that the search
        // recurses.
        StreamIO.getAllFiles(root, ref files);
        Assert.Equal(3, files.count);
        Directory.Delete(root, true);
    }
}
