using System.IO;
using UnityEngine;
using UnityEngine.AndroidPlugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// the first scene as the host makes it: one object with InstallObject, then game time.
// The game starts once a process (InApp keeps its pending requests in statics), so every test that needs
// the running game shares this one start.
[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<StartFixture> { }

public class StartFixture
{
    public readonly string data = Path.Combine(Path.GetTempPath(), "game-" + System.Guid.NewGuid().ToString("N"));

    public StartFixture()
    {
        Directory.CreateDirectory(data);
        PlayerLoop.reset();
        Unity3DConsent.reset();
        Application.persistentDataPath = data;
        new GameObject("InstallObject").AddComponent<InstallObject>();
        PlayerLoop.run(3f);
    }
}

[Collection("game")]
public class StartTests
{
    readonly StartFixture vStart;
    public StartTests(StartFixture start) { vStart = start; }

    [Fact]
    public void StartGoesFromTheLogoToTheMainScreenAndYesSignsIn()
    {
        Assert.Empty(PlayerLoop.errors);
        Assert.NotNull(Object.FindObjectOfType<E_MainUI>());
        E_YesOrNoBox box = Object.FindObjectOfType<E_YesOrNoBox>();
        if (box != null)
        {
            Assert.Equal("Sign in to Game Center?", box.vDetail.text);
            box.gameObject.SendMessage("pressedYes");
            PlayerLoop.run(0.5f);
        }
        Assert.True(Unity3DConsent.signedIn);
        Assert.Null(Object.FindObjectOfType<E_YesOrNoBox>());
    }

    [Fact]
    public void StaticDatabaseLoadsItsTables()
    {
        StaticDataInfomation data = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        Assert.True(GameDataMgr.instance.isIsDataBaseLoad);
        Assert.Equal(7, data.cashShops.count);
        Assert.Equal("OK", global.sFunction.onLabelLoadText(26));
        Assert.Equal(3ul, StaticDataInfomation.gBasicsTicket);
    }

    [Fact]
    public void SaveDataIsWrittenAndReadBack()
    {
        SaveInfomation save = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        save.cash = 1234;
        save.onSave();
        SaveInfomation again = new SaveInfomation();
        again.init();
        again.loadFromDatabase(GameDataMgr.instance);
        Assert.Equal(1234ul, again.cash);
        Assert.True(File.Exists(Path.Combine(vStart.data, "localdata.db")));
    }

    [Fact]
    public void APurchaseComesBackUnpaidAndAddsNoCash()
    {
        SaveInfomation save = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        ulong cash = save.cash;
        bool answered = false;
        InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_01, (info, origin) => answered = true);
        PlayerLoop.run(0.5f);
        Assert.False(answered);
        Assert.Equal(cash, save.cash);
        Assert.Empty(Unity3DConsent.owned);
        Assert.False(LayerMgr.instance.p_EventLock);
    }

    [Fact]
    public void YesOrNoBoxAnswersItsCallerAndCloses()
    {
        foreach (string button in new[] { "pressedYes", "pressedNo" })
        {
            bool? answer = null;
            Entity box = E_YesOrNoBox.create(string.Empty, "sure?", value => answer = value);
            PlayerLoop.run(0.2f);
            box.gameObject.SendMessage(button);
            PlayerLoop.run(0.2f);
            Assert.Equal(button == "pressedYes", answer);
            Assert.False(box.gameObject.activeInHierarchy);
        }
    }
}
