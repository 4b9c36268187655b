/*
 * Shows the end-of-run result panel for normal and boss stages and handles its buttons. On
 * entering the layer, onParser fills the value labels from InGameInfomation and SaveInfomation and
 * picks which buttons and success/fail sprites show. Then the base entry runs, and onStart sets
 * the caption labels and plays the result sound; both branch on E_StageMgr.gStageMgr.stagetype.
 * Leaving the layer runs onFinish, which saves InGameInfomation. Button handlers reset
 * resurrection flags or end the game, hand control to the stage manager and remove this entity
 * from LayerMgr, while Unity Ads results are routed through onResult.
 */
using UnityEngine;
using System;


public class E_ResultUI : Entity, IDataInfomation, ADMobConnect.IADMobEvent, UnityAdsConnect.IUnityAdsEvent
{
	#region Node
	[SerializeField]
	private UISprite vNewSprite;

	[SerializeField]
	private UILabel vScoreText;

	[SerializeField]
	private UILabel vLeftGoldText;
	[SerializeField]
	private UILabel vRightGoldText;
	[SerializeField]
	private UILabel vLeftMonsterKillText;
	[SerializeField]
	private UILabel vRightMonsterKillText;
	[SerializeField]
	private UILabel vLeftPlayTimeText;
	[SerializeField]
	private UILabel vRightPlayTimeText;
	[SerializeField]
	private UILabel vLeftGetGemText;
	[SerializeField]
	private UILabel vRightGetGemText;

	[SerializeField]
	private UILabel vNextBossText;
	[SerializeField]
	private UILabel vGoMainText;
	[SerializeField]
	private UILabel vOkText;

	[SerializeField]
	private UISprite vNextBossButton;
	[SerializeField]
	private UISprite vGomainButton;
	[SerializeField]
	private UISprite vOkButton;

	[SerializeField]
	private UISprite vSuccessfail;
	[SerializeField]
	private UISprite vSuccess;
	[SerializeField]
	private UISprite vFail;

	[SerializeField]
	private UISprite vScoreBg;
	#endregion

	/// <summary>
	/// Cached by the inGameUI property on first use, so the lookup runs once per result panel.
	/// </summary>
	private E_InGameUI vInGameUI;

	/// <summary>
	/// Set only in the boss branch of onParser, from the save entry for the stage that just ended.
	/// </summary>
	private SaveInfomation.BossStage vBossStage;

	private int vBossStageIdx;

	private SaveInfomation.AdvertisingItem vPresentBox;
	private staticData.advertisingItem vAdvertisingItem;

	#region init
	public override void init()
	{
		base.init();
		
		vType = define.EntityType.resultui;
		// The result panel replaces the pause panel, so the pause layer is removed as soon as this
		// entity is created.
		LayerMgr.instance.remove(define.EntityType.pauseui);
	}

	/// <summary>
	/// Subscribes to InGameInfomation and registers this panel as the listener for AdMob
	/// interstitial g01; removeGameData must undo both calls in the same way.
	/// </summary>
	public override void pushGameData()
	{
		base.pushGameData();

		conectGameData(define.GameDataType.InGameInfomation);

		ADMobConnect.onConnect(ADs.InterstitialList.g01, this);
	}

	public override void removeGameData()
	{
		base.removeGameData();

		disconectGameData(define.GameDataType.InGameInfomation);

		ADMobConnect.onDisconnect(ADs.InterstitialList.g01, this);
	}

	#endregion

	#region Entity
	public override void enterLayer()
	{
		// onParser runs before base.enterLayer so the labels and button states are filled in
		// before the entity enters the layer; onStart then runs after it.
		onParser();

		base.enterLayer();
		onStart();
	}

	public override void outLayer()
	{
		base.outLayer();

		// onFinish is called after the base exit, so leaving the layer always ends with
		// InGameInfomation being saved.
		onFinish();
	}

	public override void setLayer()
	{
		base.setLayer();
	}

	public override bool onBackPressed()
	{
		// Back is handled only while the panel is active and attached to a parent, and it acts
		// like the go-main button; otherwise false lets other handlers see the press.
		if (gameObject.activeSelf && null != gameObject.transform.parent)
		{
			onPressedGoMain();
			return true;
		}

		return false;
	}




	private E_InGameUI inGameUI
	{
		get
		{
			// Takes the first ingameui entity, so at least one must be on the layer when this is
			// first read, which is during onFinish for boss stages.
			if (null == vInGameUI)
			{
				var vList = LayerMgr.instance.getEntityList(define.EntityType.ingameui);
				vInGameUI = (vList[0] as E_InGameUI);
			}
			return vInGameUI;
		}
	}
	#endregion




	public void onStart()
	{
		StageType l_StageType = E_StageMgr.gStageMgr.stagetype;
		if (l_StageType == StageType.normal)
		{
			vGomainButton.gameObject.SetActive(true);

			vSuccessfail.gameObject.SetActive(false);
			vOkButton.gameObject.SetActive(false);

			vScoreBg.gameObject.SetActive(true);

			// The left column holds captions, and onParser fills the right column with the values
			// that match them.
			vLeftGoldText.text = rennotia.sFunction.onLabelLoadText(  1);
			vLeftPlayTimeText.text = rennotia.sFunction.onLabelLoadText(  2);
			vLeftMonsterKillText.text = rennotia.sFunction.onLabelLoadText(  3);
			vLeftGetGemText.text = rennotia.sFunction.onLabelLoadText(  4);

			vGoMainText.text = rennotia.sFunction.onLabelLoadText(  6);

			SoundMgr.instance.playEffectFromUI("MUSIC_EFFECT_Space_Synth_Negative_01a_stereo");

			// Removes a pause panel that is still present, in addition to the removal done in
			// init.
			var vPausePanel = LayerMgr.instance.getEntityList(define.EntityType.pauseui);
			if (vPausePanel.count != 0)
			{
				LayerMgr.instance.remove(vPausePanel[0]);
			}
		}
		else if (l_StageType == StageType.boss)
		{
			vOkButton.gameObject.SetActive(true);

			vGomainButton.gameObject.SetActive(false);

			vSuccessfail.gameObject.SetActive(true);
			vScoreBg.gameObject.SetActive(false);

			vLeftGoldText.text = rennotia.sFunction.onLabelLoadText(  77);
			vLeftPlayTimeText.text = rennotia.sFunction.onLabelLoadText(  2);
			vLeftMonsterKillText.text = rennotia.sFunction.onLabelLoadText(  78);
			vLeftGetGemText.text = rennotia.sFunction.onLabelLoadText(  79);

			vGoMainText.text =  rennotia.sFunction.onLabelLoadText(  6);

			SoundMgr.instance.playEffectFromUI("MUSIC_EFFECT_Space_Synth_Negative_01a_stereo");
		}
	}

	public void onParser()
	{
		StageType l_StageType = E_StageMgr.gStageMgr.stagetype;

		var l_InGameInfomation = GameDataMgr.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
		var l_SaveInfomation = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
		var vStaticDataInfomation = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

		// These two vectors are read but not used by either branch below.
		rennotia.Vector<staticData.Monsters> l_KilledMonster = l_InGameInfomation.getKilledMonsters;
		rennotia.Vector<staticData.Items> l_DestoryItem = l_InGameInfomation.getDestoryItems;

		if (l_StageType == StageType.normal)
		{
			vOkButton.gameObject.SetActive(false);
			vGomainButton.gameObject.SetActive(true);
			vNextBossButton.gameObject.SetActive(true);

			vNextBossText.text = rennotia.sFunction.onLabelLoadText( 5);

			// Score, gold and kill counts go through moneyToString, while gems are formatted as a
			// plain number.
			vScoreText.text = rennotia.sFunction.moneyToString(l_InGameInfomation.originScore);

			vRightGoldText.text = rennotia.sFunction.moneyToString(l_InGameInfomation.originGold);
			vRightMonsterKillText.text = rennotia.sFunction.moneyToString(l_InGameInfomation.monsterKill);

			vRightGetGemText.text = rennotia.sFunction.toString("{0}", l_InGameInfomation.originCash);

			onTimerResult();

			// The NEW sprite shows only when this run set a high score and is hidden otherwise, so
			// a reused panel never shows a stale marker.
			if (l_InGameInfomation.isHighScore)
				vNewSprite.gameObject.SetActive(true);
			else
				vNewSprite.gameObject.SetActive(false);
		}
		else if(l_StageType == StageType.boss)
		{
			vOkText.text =  rennotia.sFunction.onLabelLoadText(  32);

			vOkButton.gameObject.SetActive(true);
			vNextBossButton.gameObject.SetActive(false);
			vGomainButton.gameObject.SetActive(false);

			// In boss mode the right column shows the stage number as currentStage.idx minus 100,
			// the admission ticket count and the soulstone count; for example idx 103 shows 3.
			vRightGoldText.text = rennotia.sFunction.toString("{0}", l_InGameInfomation.currentStage.idx - 100);
			vRightMonsterKillText.text = rennotia.sFunction.toString("{0}", l_SaveInfomation.admissionticket);
			vRightGetGemText.text = rennotia.sFunction.toString("{0}", l_InGameInfomation.soulstonecount);

			// The same idx minus 100 value is the key for the saved boss stage, and its isClear
			// flag decides whether the success or the fail sprite is shown.
			vBossStage = l_SaveInfomation.getBossStage(l_InGameInfomation.currentStage.idx - 100);
			if (vBossStage.isClear == true)
			{
				vFail.gameObject.SetActive(false);
				vSuccess.gameObject.SetActive(true);

				var vBossInfo = vStaticDataInfomation.bossStages[l_InGameInfomation.currentStage.idx - 100];
			}
			else
			{
				vFail.gameObject.SetActive(true);
				vSuccess.gameObject.SetActive(false);
			}

			// The present box is requested only after a resurrection that was not paid for with
			// gems.
			if (l_InGameInfomation.isResurrection == true &&
				l_InGameInfomation.isGemResurrection == false)
				onRequestPresentBox();

			onTimerResult();
		}
	}

	public void onFinish()
	{
		InGameInfomation l_InGameInfomation = GameDataMgr.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

		StageType l_StageType = E_StageMgr.gStageMgr.stagetype;
		if (l_StageType == StageType.boss)
		{
			// For boss stages, the time at which boss mode was left is copied into
			// InGameInfomation before it is saved, so it is stored together with the rest of the
			// run data.
			float vLeaveBossModeTime = inGameUI.bossModeLeaveTime;
			l_InGameInfomation.bossModeTime = vLeaveBossModeTime;
		}

		l_InGameInfomation.Save();
	}

	public override void OnEnable()
	{

	}

	public override void OnDisable()
	{
	}

	#region Click Handler
	public void onPressedRestart()
	{
		var vIngameInfo = GameDataMgr.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

		// Both resurrection flags are cleared before the restart, so the new run does not start in
		// the resurrection state used by onParser.
		vIngameInfo.isResurrection = false;
		vIngameInfo.isGemResurrection = false;

		E_StageMgr.gStageMgr.onGameRestart();
		LayerMgr.instance.remove(this);

		SoundMgr.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
		return;
	}

	public void onPressedNextBoss()
	{
		var l_SaveInfomation            = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
		var vIngameInfo = GameDataMgr.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

		vIngameInfo.isResurrection = false;
		vIngameInfo.isGemResurrection = false;

		// The boss stage index is incremented before onGameRestart is called, and SaveInfomation
		// is saved at the end of the handler.
		E_StageMgr.gStageMgr.bosssatgeidx++;

		E_StageMgr.gStageMgr.onGameRestart();
		LayerMgr.instance.remove(this);

		SoundMgr.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");

		l_SaveInfomation.onSave();

		return;
	}

	public void onPressedGoMain()
	{
        // The click sound plays before the branch, so it plays for both stage types.
        SoundMgr.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");

		StageType l_StageType = E_StageMgr.gStageMgr.stagetype;
		if (l_StageType == StageType.normal)
		{
			E_StageMgr.gStageMgr.onGameOver();
			LayerMgr.instance.remove(this);
		}
		else if(l_StageType == StageType.boss)
		{
			E_StageMgr.gStageMgr.onGameOver();
			LayerMgr.instance.remove(this);

			// After the game-over call, boss stages also load the bossmodeui prefab from the game
			// bundle.
			var vWindow = AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "bossmodeui", false);
		}
	}

	public void onPressedContinue()
	{
        SoundMgr.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}
	#endregion

	public void onRequestPresentBox()
	{
		// Passes this panel as the Unity Ads listener, so the ad result comes back through
		// onResult.
		AdvertisingMgr.instance.onShow(this);
	}

	public void onRecivePresentBox(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
	{

		// Returns at once when there is no ad object or the result is not ok.
		if (_object == null || _result != UnityAdsConnect.eResult.ok)
			return;
	}

	public void onTimerResult()
	{
		// gameruntiming is in seconds and is shown as minutes:seconds with two-digit padding. For
		// 125.7 s, TotalMinutes is 2.095 and floors to 2 and Seconds is 5, giving "02:05". Minutes
		// do not wrap at 60, so 3725 s shows "62:05".
		TimeSpan l_TimeSpan = TimeSpan.FromSeconds(E_StageMgr.gStageMgr.gameruntiming);
		vRightPlayTimeText.text = rennotia.sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)l_TimeSpan.TotalMinutes), Mathf.FloorToInt(l_TimeSpan.Seconds));
	}

	#region AdMob
	public void onAdLoaded(ADMobConnect.Advertising _object, EventArgs _event) { rennotia.sFunction.debugLog("onAdLoaded"); }
	public void onAdFailedToLoad(ADMobConnect.Advertising _object, GoogleMobileAds.Api.AdFailedToLoadEventArgs _event) { rennotia.sFunction.debugLog("onAdFailedToLoad"); }
	public void onAdOpening(ADMobConnect.Advertising _object, EventArgs _event) { rennotia.sFunction.debugLog("onAdOpening"); }
	public void onAdClosed(ADMobConnect.Advertising _object, EventArgs _event) { rennotia.sFunction.debugLog("onAdClosed"); }
	public void onAdLeavingApplication(ADMobConnect.Advertising _object, EventArgs _event) { rennotia.sFunction.debugLog("onAdLeavingApplication"); }
	public void onAdStarted(ADMobConnect.Advertising _object, EventArgs _event) { rennotia.sFunction.debugLog("onAdStarted"); }
	public void onAdRewarded(ADMobConnect.Advertising _object, GoogleMobileAds.Api.Reward _event) { rennotia.sFunction.debugLog(rennotia.sFunction.toString("onAdRewarded {0} {1}", _event.Type, _event.Amount)); }
	#endregion

	#region update funcion
	public override void onUpdateFromLayer()
	{
		// The world time is reset to zero on every layer update while this panel is shown.
		rennotia.sValue.gWorldTime = 0f;
	}

	public override void onLateUpdateFromLayer()
	{

	}
	#endregion

	public void onResult(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
	{
		switch (_result)
		{
			case UnityAdsConnect.eResult.skip:
				{

				}
				break;

			case UnityAdsConnect.eResult.failed:
				{

				}
				break;

			case UnityAdsConnect.eResult.expired:
				{
					// An expired ad shows an OK box with a localized message and no callback; skip
					// and failed results do nothing.
					E_OkBox.create(string.Empty, rennotia.sFunction.onLabelLoadText(  63), null);
				}
				break;

			case UnityAdsConnect.eResult.ok:
				{
					// An ok result is not handled here; onRecivePresentBox is queued through
					// EventActionMgr with the same ad object and result.
					EventActionMgr.eventPush(EventAction.createWithTwo<UnityAdsConnect.Advertising, UnityAdsConnect.eResult>(onRecivePresentBox, _object, _result));
				}
				break;
		}
	}

	#region interface IDataInfomation
    /// <summary>
    /// Called for data this panel subscribes to in pushGameData; only the InGameInfomation case is
    /// matched, and any other type falls through the switch.
    /// </summary>
    public void readFromDataInfomation(GameData _GameData)
	{
		define.GameDataType l_Type = _GameData.p_DataType;
		switch (l_Type)
		{
			case define.GameDataType.InGameInfomation:
				{
					InGameInfomation l_InGameInfomation = (_GameData as InGameInfomation);
				}
				break;
		}
	}

	public void updateFromDataInfomation(GameData _GameData)
	{
		define.GameDataType l_Type = _GameData.p_DataType;
		switch (l_Type)
		{
			case define.GameDataType.InGameInfomation:
				{
					InGameInfomation l_InGameInfomation = (_GameData as InGameInfomation);
				}
				break;
		}
	}
	#endregion
}
