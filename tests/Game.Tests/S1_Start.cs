/*
 * xUnit tests that drive the game's startup from the logo to the lobby: the sign-in prompt,
 * pending purchases, static tables, saving, an unpaid purchase, the yes/no box and entering the
 * game scene. Each test checks state exposed through the shared GameSession members (save, find,
 * tap) and advances frames with PlayerLoop.run so that queued work and callbacks can complete
 * before asserting.
 */
using System.IO;
using UnityEngine;
using UnityEngine.AndroidPlugin;
using Xunit;

public partial class GameSession
{
    [Fact]
    public void S1_01_StartGoesFromTheLogoToTheMainScreenAndYesSignsIn()
    {
        Assert.Empty(PlayerLoop.errors);
        Assert.NotNull(find<E_MainUI>());
        E_YesOrNoBox box = find<E_YesOrNoBox>();
        Assert.Equal("Sign in to Game Center?", box.vDetail.text);
        // The button is pressed by message name, as a UI event would, rather than by calling a
        // method directly.
        box.gameObject.SendMessage("pressedYes");
        PlayerLoop.run(0.5f);
        Assert.True(Unity3DConsent.signedIn);
        Assert.Null(find<E_YesOrNoBox>());
    }

    [Fact]
    public void S1_01b_BothPendingPurchasesAreCreditedAtTheLogo()
    {
        Assert.Empty(Unity3DConsent.owned);
        // Two pending purchases are both consumed, leaving owned empty, and their amounts are
        // summed: 10 + 20 cash and 1 + 2 soulstone.
        Assert.Equal(10ul + 20ul, save.cash);
        Assert.Equal(1ul + 2ul, save.soulstone);
    }

    [Fact]
    public void S1_02_StaticDatabaseLoadsItsTables()
    {
        StaticDataInfomation data = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        Assert.True(GameDataMgr.instance.isIsDataBaseLoad);
        Assert.Equal(7, data.cashShops.count);
        Assert.Equal(4, data.units.count);
        Assert.Equal("OK", global.sFunction.onLabelLoadText(26));
        Assert.Equal(3ul, StaticDataInfomation.gBasicsTicket);
        Assert.Equal(new Vector2(0.3f, 0.4f), behavior.sFunction.toVector2("0.3:0.4"));   // a collider size written as x:y
    }

    [Fact]
    public void S1_03_SaveDataIsWrittenAndReadBack()
    {
        save.onSave();
        SaveInfomation again = new SaveInfomation();
        again.init();
        again.loadFromDatabase(GameDataMgr.instance);
        Assert.Equal(save.gold, again.gold);
        // Comparing against the freshly loaded copy shows the database round trip, and 100 pins
        // the expected stored value.
        Assert.Equal(100ul, again.gold);
        Assert.True(File.Exists(Path.Combine(vStart.data, "localdata.db")));
    }

    [Fact]
    public void S1_04_APurchaseComesBackUnpaidAndAddsNoCash()
    {
        ulong cash = save.cash;
        bool answered = false;
        InApp.InAppMgr.requestBuyProductInfo(InApp.InAppMgr.gInApp_01, (info, origin) => answered = true);
        PlayerLoop.run(0.5f);
        // Half a second of frames passes without the callback firing, so an unanswered purchase
        // must leave cash, owned items and the event lock unchanged.
        Assert.False(answered);
        Assert.Equal(cash, save.cash);
        Assert.Empty(Unity3DConsent.owned);
        Assert.False(LayerMgr.instance.p_EventLock);
    }

    [Fact]
    public void S1_05_YesOrNoBoxAnswersItsCallerAndCloses()
    {
        foreach (string button in new[] { "pressedYes", "pressedNo" })
        {
            bool? answer = null;
            Entity box = E_YesOrNoBox.create(string.Empty, "sure?", value => answer = value);
            PlayerLoop.run(0.2f);
            box.gameObject.SendMessage(button);
            PlayerLoop.run(0.2f);
            // answer stays null unless the callback runs, so this also proves the callback fired;
            // it is true only for pressedYes.
            Assert.Equal(button == "pressedYes", answer);
            Assert.False(box.gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void S1_06_TouchOnTheMainScreenLoadsTheGameSceneAndItsLobby()
    {
        tap<E_MainUI>("onPressTouch");
        // Three seconds of frames gives the scene load time to replace the main screen with the
        // game UI.
        PlayerLoop.run(3f);
        Assert.NotNull(E_StageMgr.gStageMgr);
        Assert.NotNull(find<E_MainGameUI>());
        Assert.Null(find<E_MainUI>());
    }
}
