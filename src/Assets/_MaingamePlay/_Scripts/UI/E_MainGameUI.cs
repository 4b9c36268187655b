/*
 * Drives the main menu screen: it refreshes gold, cash and the unit selector from SaveInfomation,
 * opens the shop, boss, option, mission, unlock and level-up prefabs, and runs a reward box that
 * pays cash for watching a video ad. Counters bumped on every OnEnable after the first decide when
 * to show interstitials and the two review prompts. The reward path runs pressedBOX, a confirm
 * dialog, onRequestPresentBox, AdvertisingMgr.onShow, onResult and then onRecivePresentBox, which
 * stores a cooldown record in vPresentBox. onStartPresentBoxTimer re-arms a one-second timer,
 * ticked from onUpdateFromLayer, until that cooldown ends. SaveInfomation changes reach the screen
 * through readFromDataInfomation and updateFromDataInfomation.
 */
using UnityEngine;
using System;

public class E_MainGameUI : Entity, IDataInfomation,ADMobConnect.IADMobEvent,UnityAdsConnect.IUnityAdsEvent {
	//ゲーム起動時に見てから表示する判断
	private bool vIsFirstLoad = false;
	//レビューリクエストするタイミング
	private int vViewReview = 3;
	/// <summary>
	/// Starting at 0 with the check at more than 10, the Facebook prompt can first come on the
	/// twelfth showing.
	/// </summary>
	private int vViewReviewFacebook = 0;
	//広告リクエストするタイミング
	private int vViewADMob = 3;

	[SerializeField]
	private UILabel vGoldText;
	[SerializeField]
	private UILabel vCashText;

	private E_Map  vMap;
	private E_Unit vUnit;

	[SerializeField]
	private UILabel  vBoxText;
	[SerializeField]
	private UISprite vBoxbutton;
	/// <summary>
	/// Cooldown record for the reward box taken from SaveInfomation; null means there is no record
	/// yet, which isAvailablePresentBox treats as available.
	/// </summary>
	private SaveInfomation.AdvertisingItem vPresentBox;
	/// <summary>
	/// Static definition of the reward box item, loaded in onParserPresentBox and handed to
	/// pushAdvertisingItem when the reward is granted.
	/// </summary>
	private staticData.advertisingItem vAdvertisingItem;

	/// <summary>
	/// vUnitToggles and vUnUnits are paired by position: slot i serves unit index i + 1, and
	/// showUnit makes exactly one of the pair visible.
	/// </summary>
	[SerializeField]
	private UIToggle[] vUnitToggles;
	[SerializeField]
	private UIButton[] vUnUnits;

	[SerializeField]
	private UISprite vAdReward;

	/// <summary>
	/// Advances only through onUpdateFromLayer; each one-second run ends in
	/// onFinishPresentBoxTimer, which refreshes the countdown.
	/// </summary>
	private utillity.Timer vPresentBoxTimer = new utillity.Timer();

	public E_MainGameUI() {
	}

	public override void OnEnable() {
		base.OnEnable();

		var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

		if (vIsFirstLoad) {
			vViewADMob++;
			vViewReview++;
			vViewReviewFacebook++;
		}
		//AdMob
		if (vViewADMob > 5) {
			// The reset happens even without a network, so an offline showing uses up the turn and
			// the count starts over.
			vViewADMob = 0;
			if (global.sFunction.isAvailableNetwork) {
				ADMobConnect.onShow(ADs.InterstitialList.g01);
			}
		}
		//レビュー
		if (vViewReview > 7 && !E_StageMgr.gStageMgr.isRestart && !lSaveInfomation.isReviewView) {
			if (!lSaveInfomation.isReviewView) {
				onRequestReviewView();
				vViewReview = 0;
			}
		}
		else if (vViewReviewFacebook > 10 && !E_StageMgr.gStageMgr.isRestart) {
			if (!lSaveInfomation.isReviewFacebook) {
				onRequestReviewFacebook();
				vViewReviewFacebook = 0;
			}
		}

		vIsFirstLoad = true;
		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playBGMFromUI("TinyGiantWorld");
	}

	public override void OnDisable() {
		base.OnDisable();
	}

	public override void init() {
		base.init();

		vType = define.EntityType.maingameui;
		//初期化
		onInit();
	}

	public override void pushGameData() {
		base.pushGameData();
		// Registering for SaveInfomation is what makes readFromDataInfomation and
		// updateFromDataInfomation run; removeGameData undoes both registrations.
		conectGameData(define.GameDataType.SaveInfomation);

		//AD
		ADMobConnect.onConnect(ADs.InterstitialList.g01, this);
	}

	public override void removeGameData() {
		base.removeGameData();
		disconectGameData(define.GameDataType.SaveInfomation);
		//AD
		ADMobConnect.onDisconnect(ADs.InterstitialList.g01, this);
	}

	public override void enterLayer() {
		base.enterLayer();

		// Reloads the reward box state each time the layer is entered.
		onStart();
	}

	public override void outLayer() {
		base.outLayer();
		onFinish();
	}

	public override void setLayer() {
		base.setLayer();
	}

	public override bool onBackPressed() {
		// The back key is consumed only while this screen is active, has a parent and world time
		// is running; returning false reports the press as not handled.
		if (gameObject.activeSelf && null != gameObject.transform.parent && global.sValue.gWorldTime > 0.0f) {
			//ゲーム終了
			global.sFunction.requestGameOut();
			return true;
		}
		return false;
	}

	public void onInit() {
	}

	public void onStart() {
		//お金
		onParserPresentBox();
	}

	public void onFinish() {
	}

	private void onRequestGameOut() {
	}

	private void onReciveGameOut(bool _value) {
	}

	private E_Map getMap() {
		// Finds the first map entity through LayerMgr once and caches it; the lookup repeats while
		// the cache is still null.
		if (null == vMap) {
			var lList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.map);

			vMap = lList.get(0) as E_Map;
		}
		return vMap;
	}

	private E_Unit getUnit() {
		// Same lazy, cached lookup as getMap, for the first unit entity.
		if (null == vUnit) {
			var lList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.unit);

			vUnit = lList.get(0) as E_Unit;
		}
		return vUnit;
	}

	public void pressedCASH() {
		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");

		// Offline, the cash shop is not opened and an OK box with text 17 is shown instead.
		if (global.sFunction.isAvailableNetwork) {
			var lObject = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "cashshopui", false);
		}
		else {
			E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(17), doRemoveLayer);
		}
	}

	public void pressedGOLD() {
		var lObject = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "goldshopui", false);
		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}

	public void pressedBossMode() {
		var lObject = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "bossmodeui", false);
		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}

	private void	doRemoveLayer() {
	}

	public void pressedBOX() {
		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");

		// While the cooldown is still running, the press only plays the click sound.
		if (!isAvailablePresentBox()) {
			return;
		}

		if (global.sFunction.isAvailableNetwork) {
			if (!SingletonObject<AdvertisingMgr>.instance.isReady) {
				//no avail
				E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(63), null);
			}
			else {
				//本物
				var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
				var lLevel = Mathf.FloorToInt((float)lSaveInfomation.level);
				// The reward is 5 cash plus 1 for every 5 levels above level 1, capped at 15:
				// level 1 gives 5, level 12 gives 5 + 11 / 5 = 7, level 60 gives 16, clipped to
				// 15. onRecivePresentBox repeats this formula, so both must change together.
				ulong lCash = (ulong)(5 + (lLevel - 1) / 5);

				if (lCash > 15) {
					lCash = 15;
				}

				var lAlert = global.sFunction.toString(global.sFunction.onLabelLoadText(13), Mathf.FloorToInt(lCash));
				// Answering yes calls onRequestPresentBox(true), which shows the video ad.
				E_YesOrNoBox.create(string.Empty, lAlert, onRequestPresentBox);
			}
		}
		else {
			E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(17), doRemoveLayer);
		}
	}

	public void pressedRank() {
		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");

		if (global.sFunction.isAvailableNetwork) {
			// When not logged in, a yes answer goes through onGameCenterLogin and
			// onReciveGameCenterLogin before the leaderboard opens; a no answer or a failed login
			// ends the flow.
			if (!GameCenter.GameCenter.isLogin) {
				E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(65)), onGameCenterLogin);
			}
			else {
				GameCenter.GameCenter.requestLeaderboardView(GameCenter.GameCenter.gScoreRank, true);
			}	
		}
		else {
			E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(17), doRemoveLayer);
		}
	}

	private void onGameCenterLogin(bool _value) {
		if (_value) {
			GameCenter.GameCenter.requestLogin(onReciveGameCenterLogin);
		}
	}

	private void onReciveGameCenterLogin(bool _value) {
		if (_value) {
			GameCenter.GameCenter.requestLeaderboardView(GameCenter.GameCenter.gScoreRank, true);
		}
	}

	public void pressedOption() {
		var lObject = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "optionui", false);
		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}

	public void pressedGameStart() {
		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");

		var lObject = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "missionui", false);
		
	}

	public void onPressedUnit(UIToggle _toggle) {
		var lInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

		// The index is 1-based, so 0 can mean the toggle was not found in vUnitToggles.
		ulong lIdx = 0;
		for (int iIndex = 0; iIndex < vUnitToggles.Length; ++iIndex) {
			if (vUnitToggles[iIndex].Equals(_toggle)) {
				lIdx = (ulong)iIndex + 1;
				break;
			}
		}

		var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
		// Toggles report both switching on and switching off; only a toggle turning on that
		// changes the selection writes and saves, so repeated presses cause no save.
		if (0 != lIdx && _toggle.value && lSaveInfomation.selectUnitIdx != lIdx) {
			lSaveInfomation.selectUnitIdx = lIdx;
			lSaveInfomation.onSave();
		}

		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}

	public void onPressedUnUnit(UIButton _button) {
		var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

		ulong lIdx = 0;
		for (int iIndex = 0; iIndex < vUnUnits.Length; ++iIndex) {
			if (vUnUnits[iIndex].Equals(_button)) {
				lIdx = (ulong)iIndex + 1;
				break;
			}
		}

		// An unowned unit opens the unlock screen for that index; an owned one becomes the
		// selection and opens the level-up screen. The selection set here is not saved by this
		// method.
		if (!lSaveInfomation.isBuyUnit(lIdx)) {
			var lObject = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "unlockui", false);
			lObject.GetComponent<E_UnLockUI>().onParser(lIdx);
		}
		else {
			lSaveInfomation.selectUnitIdx = lIdx;

			var lObject = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "levelupui", false);
			lObject.GetComponent<E_LevelUpUI>().onParser();
		}

		//オーディオ再生
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}

	public void showUnit() {
		var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

		// Every slot is first reset to its locked button, then each owned unit flips its slot to
		// the toggle, so the slot of a unit no longer owned falls back to locked.
		for (int iIndex = 0; iIndex < vUnUnits.Length; ++iIndex) {
			vUnUnits[iIndex].gameObject.SetActive(true);
			vUnitToggles[iIndex].gameObject.SetActive(false);
		}

		for (int iIndex = 0; iIndex < lSaveInfomation.units.Count; ++iIndex) {
			var lUnit = lSaveInfomation.units[iIndex];
			
			// unitIdx is 1-based and must lie within both arrays, which are indexed together.
			vUnUnits[lUnit.unitIdx - 1].gameObject.SetActive(false);
			vUnitToggles[lUnit.unitIdx - 1].gameObject.SetActive(true);
		}
	}

	public void selectUnit(ulong _idx) {
		var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

		// Every toggle is cleared before the chosen one is set, so exactly one stays on; _idx must
		// be between 1 and the toggle count.
		for (int iIndex = 0; iIndex < vUnitToggles.Length; ++iIndex) {
			vUnitToggles[iIndex].value = false;
		}
		vUnitToggles[_idx - 1].value = true;
	}

	public void onRequestReviewView() {
		if (global.sFunction.isAvailableNetwork) {
			//レビューの確認
			E_YesOrNoBox.create(string.Empty, global.sFunction.onLabelLoadText(48), onReciveReviewView);
		}
	}

	public void onRequestReviewFacebook() {
		if (global.sFunction.isAvailableNetwork) {
			E_YesOrNoBox.create(string.Empty, global.sFunction.onLabelLoadText(62), onReciveReviewFacebook);
		}
	}

	public void onReciveReviewView(bool _value) {
		if (_value) {
			var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
			// Accepting grants 10 cash and sets isReviewView, which stops OnEnable from offering
			// the prompt again; the save comes before the store is opened.
			lSaveInfomation.cash += 10;
			//レビューしました
			lSaveInfomation.isReviewView = true;
			//セーブ
			lSaveInfomation.onSave();

			InApp.InAppMgr.requestMarket();
		}
	}

	public void onReciveReviewFacebook(bool _value) {
		if (_value) {
			{
				// Same 10 cash grant as the review prompt, with isReviewFacebook ending the
				// Facebook prompt.
				var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
				lSaveInfomation.cash += 10;
				//レビューしました
				lSaveInfomation.isReviewFacebook = true;
				//セーブ
				lSaveInfomation.onSave();
			}

			{
				var lStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
				// The page opened is the value of static config entry 15; if that entry is
				// missing, the reward is kept but nothing opens.
				var lConfig = lStaticDataInfomation.configs.get(15);
				if (null != lConfig) {
					Application.OpenURL(lConfig.value);
				}
			}
		}
	}

	public void onParserPresentBox() {
		var lStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
		var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

		// vPresentBox becomes null when the save holds no record for this item's idx, which
		// isAvailablePresentBox reads as ready.
		vAdvertisingItem = lStaticDataInfomation.advertisingItems.get(1);
		vPresentBox = lSaveInfomation.getAdvertisingItem(vAdvertisingItem.idx);

		onStartPresentBoxTimer();
	}

	public bool isAvailablePresentBox() {
		if (null == vPresentBox) {
			return true;
		}

		var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

		// Compared in UTC, the same clock the countdown in onStartPresentBoxTimer subtracts from.
		return (vPresentBox.end <= DateTime.UtcNow);
	}

	public void onRequestPresentBox(bool _value) {
		if (_value) {
			//本物を表示
			SingletonObject<AdvertisingMgr>.instance.onShow(this);
		}
		else {
		}
	}

	public void onRecivePresentBox(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result) {
		// Only a completed view with an ad object grants anything; pushAdvertisingItem then starts
		// a new cooldown, and its record replaces vPresentBox.
		if (null == _object || _result != UnityAdsConnect.eResult.ok) {
			return;
		}
		var lSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

		vPresentBox = lSaveInfomation.pushAdvertisingItem(vAdvertisingItem);

		var lLevel = Mathf.FloorToInt((float)lSaveInfomation.level);
		ulong lCash = (ulong)(5 + (lLevel - 1) / 5);

		if (lCash > 15) {
			lCash = 15;
		}

		lSaveInfomation.cash += lCash;
		lSaveInfomation.onSave();

		// Switches the box to its waiting sprite; onStartPresentBoxTimer below fills in the
		// countdown.
		vBoxbutton.spriteName = "main_button_04";

		onStartPresentBoxTimer();
	}

	public void onStartPresentBoxTimer() {
		// Called at start, after a reward and after each one-second tick; while the cooldown runs
		// it re-arms the timer, so the label refreshes once a second until the end time passes,
		// then the chain stops on the ready sprite.
		if (isAvailablePresentBox()) {
			vBoxbutton.spriteName = "main_button_05";
			vBoxText.text = string.Empty;
		}
		else {
			//表示していない
			if (!vBoxText.gameObject.activeSelf) {
				vBoxText.text = "10:00";
			}

			var lTimerSpan = vPresentBox.end - DateTime.UtcNow;
			// Minutes come from the floored TotalMinutes and seconds from the Seconds part: 9 min
			// 5.4 s left shows 09:05, and 75 s left shows 01:15.
			vBoxText.text = global.sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)lTimerSpan.TotalMinutes), lTimerSpan.Seconds);
			vBoxText.SetDirty();

			vPresentBoxTimer.onStartTimer(1.0f, onUpdatePresentBoxTimer, onFinishPresentBoxTimer);
		}
	}

	public void onUpdatePresentBoxTimer(float _deltaTime) {
	}

	public void onFinishPresentBoxTimer() {
		onStartPresentBoxTimer();
	}

	public override void onUpdateFromLayer() {
		// uiTime is what advances the countdown; without this call the label would stay fixed.
		vPresentBoxTimer.updateTimer(global.sFunction.uiTime);
	}

	public override void onLateUpdateFromLayer() {
	}

	//AD
	public void onAdLoaded(ADMobConnect.Advertising _object, EventArgs _event) {
		global.sFunction.debugLog("onAdLoaded");
	}
	public void onAdFailedToLoad(ADMobConnect.Advertising _object, GoogleMobileAds.Api.AdFailedToLoadEventArgs _event) {
		global.sFunction.debugLog("onAdFailedToLoad");
	}
	public void onAdOpening(ADMobConnect.Advertising _object, EventArgs _event) {
		global.sFunction.debugLog("onAdOpening");
	}
	public void onAdClosed(ADMobConnect.Advertising _object, EventArgs _event) {
		global.sFunction.debugLog("onAdClosed");
	}
	public void onAdLeavingApplication(ADMobConnect.Advertising _object, EventArgs _event) {
		global.sFunction.debugLog("onAdLeavingApplication");
	}
	public void onAdStarted(ADMobConnect.Advertising _object, EventArgs _event) {
		global.sFunction.debugLog("onAdStarted");
	}
	public void onAdRewarded(ADMobConnect.Advertising _object, GoogleMobileAds.Api.Reward _event) {
		global.sFunction.debugLog(global.sFunction.toString("onAdRewarded {0} {1}", _event.Type, _event.Amount));
	}

	//リワードビデオ
	public void onResult(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result) {
		// Skip and failed are ignored, and expired shows the same message as an ad that is not
		// ready. An ok result is queued through EventActionMgr with its arguments instead of
		// calling onRecivePresentBox directly.
		switch (_result) {
		case UnityAdsConnect.eResult.skip:{	//スキップ
			}break;
		case UnityAdsConnect.eResult.failed:{
			}break;
		case UnityAdsConnect.eResult.expired:{
				E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(63), null);
			}break;
		case UnityAdsConnect.eResult.ok:{
				EventActionMgr.eventPush(EventAction.createWithTwo<UnityAdsConnect.Advertising, UnityAdsConnect.eResult>(onRecivePresentBox, _object, _result));
			}break;
		}
	}

	//DataInfomation
	public void readFromDataInfomation(GameData _GameData) {
		// Only SaveInfomation is handled; other data types are ignored.
		switch (_GameData.p_DataType) {
		case define.GameDataType.SaveInfomation:
			{
				var lSaveInfomation = _GameData as SaveInfomation;
				vGoldText.text = global.sFunction.moneyToString(lSaveInfomation.gold);
				vCashText.text = global.sFunction.moneyToString(lSaveInfomation.cash);
				showUnit();
				selectUnit(lSaveInfomation.selectUnitIdx);

				// The unit entity is reparsed with the selected unit only while this screen is
				// active.
				if (null != getUnit() && gameObject.activeSelf) {
					getUnit().onParser(lSaveInfomation.selectUnit);
				}
			}
			break;
		}
	}

	//DataInfomation
	public void updateFromDataInfomation(GameData _GameData) {
		// Same body as readFromDataInfomation; a change to one should be mirrored in the other.
		switch (_GameData.p_DataType) {
		case define.GameDataType.SaveInfomation:
			{
				var lSaveInfomation = _GameData as SaveInfomation;
				vGoldText.text = global.sFunction.moneyToString(lSaveInfomation.gold);
				vCashText.text = global.sFunction.moneyToString(lSaveInfomation.cash);
				showUnit();
				selectUnit(lSaveInfomation.selectUnitIdx);

				if (null != getUnit() && gameObject.activeSelf) {
					getUnit().onParser(lSaveInfomation.selectUnit);
				}
			}
			break;
		}
	}
}
