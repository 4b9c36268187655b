/*
 * Continues the session in the lobby after the stage tests. In name order, the tests drive the
 * lobby screens by tapping handlers or a named child's OnClick, and they answer the yes/no boxes.
 * They check the live save and also a fresh copy read back from the database. Money is set
 * directly wherever an outcome depends on it. Several tests start from the screen the one before
 * left; S3_13 quits and reopens the app through StartFixture.open, and S3_12 and S3_15 play short
 * stages.
 */
using UnityEngine;
using UnityEngine.AndroidPlugin;
using Xunit;

public partial class GameSession
{
    /// <summary>
    /// Taps a named child of the on-screen T, for controls that take OnClick rather than a handler
    /// on the entity. The child must exist and be active; then one frame runs.
    /// </summary>
    static void tapChild<T>(string child) where T : Entity
    {
        Transform t = find<T>().transform.Find(child);
        Assert.True(t != null && t.gameObject.activeInHierarchy, child + " is not on the screen");
        t.gameObject.SendMessage("OnClick");
        PlayerLoop.step(1f / 30f);
    }

    static string label<T>(string child) where T : Entity
    {
        return find<T>().transform.Find(child).GetComponent<UILabel>().text;
    }

    static void answer(bool yes)
    {
        // Answers the open yes/no box and gives it half a second to close and act.
        tap<E_YesOrNoBox>(yes ? "pressedYes" : "pressedNo");
        PlayerLoop.run(0.5f);
    }

    static void close<T>(string handler = "onPressedExit") where T : Entity
    {
        // Closes the screen with its exit handler, or another named one, and asserts it is gone
        // after 0.3 seconds.
        tap<T>(handler);
        PlayerLoop.run(0.3f);
        Assert.Null(find<T>());
    }

    [Fact]
    public void S3_01_ALockedUnitIsBoughtWithCashOrSendsToTheCashShop()
    {
        // Unit 2 costs 10 cash (25 leaves 15), so 5 cash is 5 short. Closing that OkBox leads to
        // the cash shop, which the test closes.
        save.cash = 5;
        tapChild<E_MainGameUI>("vUnUnits[1]");
        PlayerLoop.run(0.5f);
        tap<E_UnLockUI>("onPressedLevelUp");
        PlayerLoop.run(0.3f);
        Assert.Equal("You need 5 more cash.", find<E_OkBox>().vDetail.text);
        tap<E_OkBox>("pressedClose");
        PlayerLoop.run(0.5f);
        close<E_CashshopUI>();

        save.cash = 25;
        tap<E_UnLockUI>("onPressedLevelUp");
        PlayerLoop.run(0.3f);
        // Yes on the confirmation buys the unit, closes the unlock screen and selects unit 2.
        answer(true);
        Assert.Null(find<E_UnLockUI>());
        Assert.Equal(15ul, save.cash);
        Assert.True(save.isBuyUnit(2));
        Assert.Equal(2ul, save.selectUnitIdx);

        // an owned unit's toggle chooses it, and the choice is saved
        tapChild<E_MainGameUI>("vUnitToggles[0]");
        Assert.Equal(1ul, save.selectUnitIdx);
        SaveInfomation again = new SaveInfomation();
        again.init();
        again.loadFromDatabase(GameDataMgr.instance);
        Assert.Equal(1ul, again.selectUnitIdx);
    }

    [Fact]
    public void S3_02_LevelUpCostsGoldThenCashEveryFifthLevelAndSubmitsTheLevel()
    {
        // At level 1 the price is 1 * 150 * (1 / 5 + 1) / 2 = 150 / 2 = 75 with integer division.
        // Paying leaves 1000 − 75 = 925 gold and level 2.
        save.gold = 1000; save.level = 1;
        tapChild<E_MainGameUI>("vUnitToggles[0]/levelup1");
        PlayerLoop.run(0.5f);
        Assert.Equal("75", label<E_LevelUpUI>("vGoldText"));   // level * 150 * (level / 5 + 1) / 2
        tap<E_LevelUpUI>("onPressedLevelUp");
        PlayerLoop.run(0.3f);
        answer(true);
        Assert.Equal(925ul, save.gold);
        Assert.Equal(2ul, save.level);
        // The new level also goes to the Game Center user-level board, which the consent stub
        // records as the string "2".
        Assert.Equal("2", Unity3DConsent.scores[GameCenter.GameCenter.gUserLevel]);
        close<E_LevelUpUI>();

        // With 0 cash, level 5's price of 15 cash cannot be paid. Closing the OkBox opens the cash
        // shop, and both screens are closed again for the next test.
        save.level = 5; save.cash = 0;
        tapChild<E_MainGameUI>("vUnitToggles[0]/levelup1");
        PlayerLoop.run(0.5f);
        Assert.Equal("15", label<E_LevelUpUI>("vGoldText"));   // cash on every fifth level
        tap<E_LevelUpUI>("onPressedLevelUp");
        PlayerLoop.run(0.3f);
        tap<E_OkBox>("pressedClose");
        PlayerLoop.run(0.5f);
        Assert.NotNull(find<E_CashshopUI>());
        close<E_CashshopUI>();
        close<E_LevelUpUI>();
    }

    [Fact]
    public void S3_03_UpgradesPaySoulstoneAndStopAtLevelTwenty()
    {
        tapChild<E_MainGameUI>("vUnitToggles[0]/levelup1");
        PlayerLoop.run(0.5f);
        tap<E_LevelUpUI>("onPressedUpgrade");
        PlayerLoop.run(0.5f);
        // With ample soulstone, the loop buys the first upgrade until its button's collider is
        // disabled, trying at most 25 times. Exactly 20 purchases must go through, leaving
        // homingfiringLevel at 20.
        save.soulstone = 10000; save.homingfiringPay = 0;
        int answered = 0;
        for (int i = 0; i < 25; i++)
        {
            BoxCollider2D button = find<E_UpgradeUI>().transform.Find("vFirstButtonSprite").GetComponent<BoxCollider2D>();
            if (!button.enabled) break;
            tapChild<E_UpgradeUI>("vFirstButtonSprite");
            PlayerLoop.run(0.2f);
            answer(true);
            answered++;
        }
        Assert.Equal(20, answered);
        Assert.Equal(20ul, save.homingfiringLevel);
        Assert.False(find<E_UpgradeUI>().transform.Find("vFirstButtonSprite").GetComponent<BoxCollider2D>().enabled);
        close<E_UpgradeUI>();
        close<E_LevelUpUI>();
    }

    [Fact]
    public void S3_04_TheCashShopAsksTheStoreAndCreditsOnlyAPaidPurchase()
    {
        // vCashButton1 is tapped with no paid purchase lined up, so cash stays the same and the
        // shop stays open.
        tap<E_MainGameUI>("pressedCASH");
        PlayerLoop.run(0.5f);
        ulong cash = save.cash, soulstone = save.soulstone;
        tapChild<E_CashshopUI>("vCashButton1");
        PlayerLoop.run(1f);
        Assert.Equal(cash, save.cash);
        Assert.NotNull(find<E_CashshopUI>());

        // Makes the store pay for gInApp_02, which adds 20 cash and 2 soulstone and is consumed at
        // once.
        Unity3DConsent.payNextPurchase(InApp.InAppMgr.gInApp_02);
        tapChild<E_CashshopUI>("vCashButton2");
        PlayerLoop.run(1f);
        Assert.Equal(cash + 20, save.cash);
        Assert.Equal(soulstone + 2, save.soulstone);
        Assert.Empty(Unity3DConsent.owned);
        close<E_CashshopUI>();
    }

    [Fact]
    public void S3_05_TheGoldShopTradesCashForGoldAndRefusesWhenCashIsShort()
    {
        // With 30 cash, vCashButton2 starts disabled. The first trade costs 20 cash for 5000 gold
        // (30 to 10), and afterwards 10 cash no longer allows it either.
        save.cash = 30; save.gold = 0;
        tap<E_MainGameUI>("pressedGOLD");
        PlayerLoop.run(0.5f);
        Assert.False(find<E_GoldshopUI>().transform.Find("vCashButton2").GetComponent<BoxCollider2D>().enabled);
        Assert.True(find<E_GoldshopUI>().transform.Find("vCashButton1").GetComponent<BoxCollider2D>().enabled);
        tapChild<E_GoldshopUI>("vCashButton1");
        PlayerLoop.run(0.3f);
        answer(true);
        Assert.Equal(10ul, save.cash);
        Assert.Equal(5000ul, save.gold);
        Assert.False(find<E_GoldshopUI>().transform.Find("vCashButton1").GetComponent<BoxCollider2D>().enabled);
        close<E_GoldshopUI>();
    }

    [Fact]
    public void S3_06_ThePresentBoxShowsAnAdGivesCashAndWaitsItsCooldown()
    {
        // Counts the ads of both networks, since either may serve the box's ad; the box pays 5
        // cash.
        ulong cash = save.cash;
        int shown = UnityEngine.Advertisements.Advertisement.shownCount + AdColony.Ads.shownCount;
        tap<E_MainGameUI>("pressedBOX");
        PlayerLoop.run(0.3f);
        answer(true);
        PlayerLoop.run(1f);
        Assert.True(UnityEngine.Advertisements.Advertisement.shownCount + AdColony.Ads.shownCount > shown);
        Assert.Equal(cash + 5, save.cash);
        // the cooldown of static ad item 1 (600 s) runs on the box
        Assert.StartsWith("09:5", label<E_MainGameUI>("vBoxText"));

        // During the cooldown a second tap opens no yes/no box and pays nothing.
        cash = save.cash;
        tap<E_MainGameUI>("pressedBOX");
        PlayerLoop.run(0.5f);
        Assert.Null(find<E_YesOrNoBox>());
        Assert.Equal(cash, save.cash);
    }

    [Fact]
    public void S3_07_RankShowsTheScoreBoardOfTheSignedInPlayer()
    {
        Assert.True(GameCenter.GameCenter.isLogin);   // signed in on the main screen (S1_01)
        tap<E_MainGameUI>("pressedRank");
        PlayerLoop.run(0.5f);
        // Some board that the consent stub shows must contain gScoreRank.
        Assert.Contains(Unity3DConsent.boardsShown, b => b.Contains(GameCenter.GameCenter.gScoreRank));
    }

    [Fact]
    public void S3_08_OptionsSaveTheSoundAndVibrationSwitchesAndHandThemToSoundMgr()
    {
        tap<E_MainGameUI>("pressedOption");
        PlayerLoop.run(0.5f);
        // Each switch is flipped once. The save and SoundMgr's UI-effect flag follow sound, the
        // save follows vibration, and sound survives a fresh read. The last assert expects UI
        // effects on after sound is flipped back, so sound was on when the test began.
        bool sound = save.sound, vibrate = save.vibator;
        tap<E_OptionUI>("onPressedSound");
        tap<E_OptionUI>("onPressedVibelator");
        PlayerLoop.run(0.3f);
        Assert.Equal(!sound, save.sound);
        Assert.Equal(!sound, SoundMgr.instance.isUIEffect);
        Assert.Equal(!vibrate, save.vibator);
        SaveInfomation again = new SaveInfomation();
        again.init();
        again.loadFromDatabase(GameDataMgr.instance);
        Assert.Equal(!sound, again.sound);
        tap<E_OptionUI>("onPressedSound");
        PlayerLoop.run(0.3f);
        Assert.True(SoundMgr.instance.isUIEffect);
    }

    [Fact]
    public void S3_09_OptionsOpenTheTutorialWithoutRewardTheCreditsAndTheFacebookPage()
    {
        ulong cash = save.cash;
        // Opened from options, the tutorial pays no cash and returns to the options screen, not to
        // game start.
        tap<E_OptionUI>("onPressedTuto");
        PlayerLoop.run(0.5f);
        for (int i = 0; i < 10 && find<E_Tutorial>() != null; i++) tap<E_Tutorial>("onPressedNextTutorial");
        PlayerLoop.run(0.5f);
        Assert.Equal(cash, save.cash);
        Assert.NotNull(find<E_OptionUI>());
        Assert.Null(find<E_GamestartUI>());

        tap<E_OptionUI>("onPressedCredit");
        PlayerLoop.run(0.3f);
        Assert.StartsWith("TurnUndead", find<E_OkBox>().vDetail.text);
        tap<E_OkBox>("pressedClose");

        tap<E_OptionUI>("pressedFaceBook");
        PlayerLoop.run(0.3f);
        answer(true);
        // Yes on the prompt opens the page, which the Application stub records as the last URL.
        Assert.Equal("https://www.facebook.com/dorvolio", Application.openedURLs[Application.openedURLs.Count - 1]);
    }

    [Fact]
    public void S3_10_CloudSaveAndLoadGoThroughGameCenter()
    {
        // Gold 4321 is saved to the cloud file, then overwritten with 1 and loaded back, so only
        // the cloud round trip can restore 4321.
        save.gold = 4321;
        tap<E_OptionUI>("onPressedSave");
        PlayerLoop.run(0.5f);
        Assert.Equal("Save Success", find<E_OkBox>().vDetail.text);
        tap<E_OkBox>("pressedClose");
        Assert.True(System.IO.File.Exists(Unity3DConsent.cloudSavePath));

        save.gold = 1;
        tap<E_OptionUI>("onPressedLoad");
        PlayerLoop.run(0.5f);
        Assert.Equal("Load Success", find<E_OkBox>().vDetail.text);
        tap<E_OkBox>("pressedClose");
        Assert.Equal(4321ul, save.gold);
        close<E_OptionUI>();
    }

    [Fact]
    public void S3_11_TheRemoveAdScreenOpensAndCloses()
    {
        // The remove-ad screen is loaded straight from its prefab, then closed once by its exit
        // handler and once by Escape.
        AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "removeadui");
        PlayerLoop.run(0.3f);
        Assert.NotNull(find<E_RemoveADUI>());
        close<E_RemoveADUI>();
        AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "removeadui");
        PlayerLoop.run(0.3f);
        Input.press(KeyCode.Escape);
        PlayerLoop.run(0.3f);
        Assert.Null(find<E_RemoveADUI>());
    }

    /// <summary>
    /// One full stage start, then pause and back to the lobby: one return for the interstitial
    /// count.
    /// </summary>
    static void returnToLobby()
    {
        startStage();
        tap<E_InGameUI>("onPressedPause");
        PlayerLoop.run(0.5f);
        tap<E_PauseUI>("onPressedGoMain");
        PlayerLoop.run(2f);
    }

    [Fact]
    public void S3_12_TheInterstitialShowsOnEverySixthReturnToTheLobby()
    {
        int shown = GoogleMobileAds.Api.InterstitialAd.shownCount;
        int returns = 0;
        // Returns until the interstitial shows, at most 7 times. It must show within 6 returns,
        // and 5 more returns must not show it again.
        while (GoogleMobileAds.Api.InterstitialAd.shownCount == shown && returns < 7)
        {
            returnToLobby();
            returns++;
        }
        Assert.Equal(shown + 1, GoogleMobileAds.Api.InterstitialAd.shownCount);
        Assert.True(returns <= 6);
        for (int i = 0; i < 5; i++)
            returnToLobby();
        Assert.Equal(shown + 1, GoogleMobileAds.Api.InterstitialAd.shownCount);
    }

    [Fact]
    public void S3_13_TheBackKeyOnTheLobbyAsksAndQuitsOnYesAndTheQuitSaves()
    {
        int quits = Application.quitCount;
        // after eight returns the lobby asks for a review first (E_MainGameUI.OnEnable)
        while (find<E_YesOrNoBox>() != null) answer(false);
        // Before the trade, the loop above declines any boxes left open. The trade is the same 20
        // cash for 5000 gold as in S3_05 (30 to 10 cash), so the values after reopening prove it
        // was saved on quit.
        save.cash = 30; save.gold = 0;
        tap<E_MainGameUI>("pressedGOLD");
        PlayerLoop.run(0.5f);
        tapChild<E_GoldshopUI>("vCashButton1");
        PlayerLoop.run(0.3f);
        answer(true);
        close<E_GoldshopUI>();
        Input.press(KeyCode.Escape);
        PlayerLoop.run(0.3f);
        Assert.Equal("Quit the game?", find<E_GameOut>().vDetail.text);
        // No keeps the game running. Yes counts a quit and removes the lobby with no frame run.
        tap<E_GameOut>("pressedNo");
        PlayerLoop.run(0.3f);
        Assert.Equal(quits, Application.quitCount);
        Input.press(KeyCode.Escape);
        PlayerLoop.run(0.3f);
        tap<E_GameOut>("pressedYes");
        Assert.Equal(quits + 1, Application.quitCount);
        Assert.Null(find<E_MainGameUI>());   // the app closed
        // opened again, the save holds the trade
        StartFixture.open();
        Assert.Equal(5000ul, save.gold);
        Assert.Equal(10ul, save.cash);
        // The reopened app may show up to three prompts before the main screen is tapped back into
        // the lobby.
        for (int i = 0; i < 3 && find<E_YesOrNoBox>() != null; i++) answer(false);
        tap<E_MainUI>("onPressTouch");
        PlayerLoop.run(3f);
        Assert.NotNull(find<E_MainGameUI>());
    }

    [Fact]
    public void S3_14_AfterItsCooltimeEachMissionSlotDrawsANewMission()
    {
        save.missions.Clear();   // the three missions done and cleared
        tap<E_MainGameUI>("pressedGameStart");
        PlayerLoop.run(0.5f);   // the empty slots go on their cooltime
        // A cooltimeEnd one second in the past ends the cooltime of items 3, 4 and 5, which the
        // empty slots wait on.
        foreach (ulong item in new ulong[] { 3, 4, 5 }) save.getCooltimeItem(item).cooltimeEnd = System.DateTime.UtcNow.AddSeconds(-1);   // a minute on
        PlayerLoop.run(1.5f);
        Assert.Equal(3, save.missions.Count);
        StaticDataInfomation data = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        // The three new missions must not all share one goal.
        Assert.True(System.Linq.Enumerable.Count(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(save.missions, m => data.missions.get(m.missionidx).goalIdx))) > 1);
        Assert.Empty(PlayerLoop.errors);
        close<E_MissionUI>();
    }

    [Fact]
    public void S3_15_AReadiedItemActsInTheStageThenWaitsItsCooldownUntilTheAd()
    {
        openGameStart();
        // The first item slot is item_magnet. onSelect equips it, and in the stage the magnet is
        // on and its icon shows.
        E_ItemInfoSlot slot = find<E_GamestartUI>().GetComponentInChildren<E_ItemInfoSlot>();   // the list's first line
        Assert.Equal("item_magnet", slot.transform.Find("vIcon").GetComponent<UISprite>().spriteName);
        slot.gameObject.SendMessage("onSelect");
        PlayerLoop.step(1f / 30f);
        Assert.Equal("Equipped", slot.transform.Find("vButtonLabel").GetComponent<UILabel>().text);
        tap<E_GamestartUI>("onPressedGameStart");
        PlayerLoop.run(3f);
        Assert.True(inGame.isMagnet);
        Assert.Equal("icon_01", find<E_InGameUI>().transform.Find("vItemIconView").Find("vCount1Icon").GetComponent<UISprite>().spriteName);
        // Using the item puts advertising item 2 on cooldown. Back in the lobby, watching the
        // game-start screen's ad clears it, so getAdvertisingItem(2) gives null.
        Assert.True(save.getAdvertisingItem(2).end > System.DateTime.UtcNow);   // on its cooldown
        tap<E_InGameUI>("onPressedPause");
        PlayerLoop.run(0.5f);
        tap<E_PauseUI>("onPressedGoMain");
        PlayerLoop.run(2f);
        while (find<E_YesOrNoBox>() != null) answer(false);
        openGameStart();
        tap<E_GamestartUI>("onPressedAdvertisement");
        PlayerLoop.run(0.3f);
        answer(true);
        PlayerLoop.run(1f);
        Assert.Null(save.getAdvertisingItem(2));   // the ad takes the cooldowns off
        Input.press(KeyCode.Escape);
        PlayerLoop.run(0.5f);
        Assert.Null(find<E_GamestartUI>());
    }
}
