using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AndroidPlugin;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game runs once a process, as on a phone (InApp keeps its pending requests in statics), so the tests that
// need the running game are one player's session: each takes the game on from where the one before left it.
public class StartFixture
{
    /// <summary>
    /// A new folder for each run, so no save from an earlier run is read.
    /// </summary>
    public readonly string data = Path.Combine(Path.GetTempPath(), "game-" + System.Guid.NewGuid().ToString("N"));

    public StartFixture()
    {
        Directory.CreateDirectory(data);
        Unity3DConsent.reset();
        Unity3DConsent.leavePaidPurchase("com.dorvolio.turnundead.buy1");   // two purchases the last run did not consume
        Unity3DConsent.leavePaidPurchase("com.dorvolio.turnundead.buy2");
        // A fixed seed, so spawns and drops come the same way every run.
        UnityEngine.Random.InitState(7);
        // Set before open, so the game's database is written in the temporary folder; S1_03 checks
        // for it there.
        Application.persistentDataPath = data;
        open();
    }

    // the app opened: the start object on a fresh scene, as the host puts it; a new process has no pending store
    // request (InAppMgr keeps the product-info caller once asked)
    public static void open()
    {
        PlayerLoop.reset();
        typeof(InApp.InAppMgr).GetField("gFNProductInfo", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        GameObject start = new GameObject("InstallObject");
        start.AddComponent<InstallObject>();
        start.AddComponent<ErrorReport>();
        PlayerLoop.run(3f);
    }
}

/// <summary>
/// The session depends on this order: the name's prefix (S1_01, S1_01b, S1_02, ...) sets where a
/// test runs.
/// </summary>
public class ByName : ITestCaseOrderer
{
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
    {
        return testCases.OrderBy(c => c.TestMethod.Method.Name);
    }
}

[TestCaseOrderer("ByName", "Game.Tests")]
public partial class GameSession : IClassFixture<StartFixture>
{
    readonly StartFixture vStart;
    public GameSession(StartFixture start) { vStart = start; }

    /// <summary>
    /// Objects at |x| of 100 or more are not counted as on the screen; the first one found is
    /// taken, or null.
    /// </summary>
    static T find<T>() where T : Entity
    {
        foreach (T e in Object.FindObjectsOfType<T>())
            if (Mathf.Abs(e.transform.position.x) < 100f) return e;
        return null;
    }

    // a tap on an entity's handler, then a frame
    static void tap<T>(string handler) where T : Entity
    {
        T e = find<T>();
        // Asserts first, so a missing screen fails with its type's name instead of a null
        // reference.
        Assert.True(e != null, typeof(T).Name + " is not on the screen");
        e.gameObject.SendMessage(handler);
        PlayerLoop.step(1f / 30f);
    }

    static SaveInfomation save { get { return GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation); } }
    static InGameInfomation inGame { get { return GameDataMgr.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation); } }

    // from the lobby through the mission screen to the game-start screen
    static void openGameStart()
    {
        tap<E_MainGameUI>("pressedGameStart");
        PlayerLoop.run(0.5f);
        tap<E_MissionUI>("onPressedGameStart");
        PlayerLoop.run(0.5f);
    }

    // and its start button
    static void pressGameStart()
    {
        openGameStart();
        tap<E_GamestartUI>("onPressedGameStart");
        PlayerLoop.run(0.5f);
    }

    // from the lobby through the mission and game-start screens into a stage, until the count is over
    static void startStage()
    {
        pressGameStart();
        // At most ten pages, and only when a tutorial shows.
        for (int i = 0; i < 10 && find<E_Tutorial>() != null; i++) tap<E_Tutorial>("onPressedNextTutorial");
        PlayerLoop.run(3f);
        // World time 1 means the stage runs; pause and game over set it to 0.
        Assert.Equal(1f, global.sValue.gWorldTime);
    }

    // plays with the finger held at the screen's centre until the condition or the time is up
    static bool play(float seconds, System.Func<bool> until)
    {
        // The finger goes down before the first frame, so the first step already sees it.
        Input.drag(360f, 200f);
        for (float t = 0f; t < seconds; t += 1f / 30f)
        {
            Input.drag(360f, 200f);
            PlayerLoop.step(1f / 30f);
            if (until()) return true;
        }
        return false;
    }
}
