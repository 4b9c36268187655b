/*
 * Shows the end-of-stage mission result popup, tallies the run's mission progress into the save
 * data, and runs the three mission-slot cooldowns. enterLayer calls onParser first, which sets the
 * soulstone label and may request a present-box ad, then onStart. For normal stages, onStart adds
 * in-game counts to each saved mission, builds the per-slot cooldown state, fills the slots and
 * starts their countdowns; boss stages only set a label and play a sound. Each slot's countdown
 * re-checks itself every second through a finish callback that calls onStartMissionCooltimeTimer
 * again. Leaving through onPressedGoResult pays rewards, resets some progress and removes the
 * layer.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class E_MissionResultUI : Entity, IDataInfomation, ADMobConnect.IADMobEvent, UnityAdsConnect.IUnityAdsEvent
{
    [SerializeField]
    private UILabel vGoResultText;
    [SerializeField]
    private UILabel vSoulstoneText;
    [SerializeField]
    private UILabel vSoulstone;

    private SaveInfomation.Mission vMission;
    private staticData.Missions vMissions;

    [SerializeField]
    private Missionslot[] vMissionSlots;

    private SaveInfomation.AdvertisingItem vPresentBox;
    private staticData.advertisingItem vAdvertisingItem;

    /// <summary>
    /// These three arrays run in parallel and are indexed by mission slot 0..2: the static cooldown
    /// definition, the saved cooldown entry (null when the slot has no cooldown), and the timer
    /// that drives its countdown.
    /// </summary>
    private staticData.CooltimeItem[] vCooltimeItem = new staticData.CooltimeItem[3];
    private SaveInfomation.CooltimeItem[] vMissionCooltimeItem = new SaveInfomation.CooltimeItem[3];
    private utillity.Timer[] vMissionCooltimeTimer = new utillity.Timer[3];

    public E_MissionResultUI() { }

	public override void init()
	{
		base.init();

        vType = define.EntityType.missionresultui;

        // Clears any pause popup as soon as this result layer is set up, so it cannot stay stacked
        // under the result.
        SingletonObject<LayerMgr>.instance.remove(define.EntityType.pauseui);
	}

	public override void pushGameData()
	{
		base.pushGameData();

        // The SaveInfomation subscription and the AdMob listener are registered here and released
        // in removeGameData; the two methods must stay paired.
        conectGameData(define.GameDataType.SaveInfomation);

        ADMobConnect.onConnect(ADs.InterstitialList.g01, this);
	}
	
	public override void removeGameData()
	{
        base.removeGameData();

        disconectGameData(define.GameDataType.SaveInfomation);

        ADMobConnect.onDisconnect(ADs.InterstitialList.g01, this);
	}

	public override void enterLayer()
	{
		// onParser runs before base.enterLayer and onStart runs after it.
		onParser();

		base.enterLayer();

		onStart();
	}

    public override void outLayer()
    {
        base.outLayer();
        onFinish();
    }

	public override void setLayer()
	{
		base.setLayer();
	}
	
	public override bool onBackPressed()
	{
		// Handles the back key only while this popup is active and attached to a parent, treating
		// it like the go-result button; returning true consumes the key.
		if(this.gameObject.activeSelf == true && this.gameObject.transform.parent != null)
		{
			onPressedGoResult();
            return true;
        }
        return false;
	}
	
	public void onStart()
	{
        StageType vStageType = E_StageMgr.gStageMgr.stagetype;

		if(StageType.normal == vStageType)
		{
			vGoResultText.text = global::sFunction.onLabelLoadText(50);
			vSoulstoneText.text = global::sFunction.onLabelLoadText(85);

			// Order matters: progress is counted first, then onParserMissionsTimer fills the
			// cooldown arrays that both onParserMissions and the timer starts read. Without it,
			// onPushMissionCooltime would index unfilled entries.
			onCheckMission();
			onParserMissionsTimer();
			onParserMissions();
			
			// Slot numbers here are 1-based; onStartMissionCooltimeTimer maps 1..3 to array
			// indices 0..2.
			onStartMissionCooltimeTimer(1);
			onStartMissionCooltimeTimer(2);
			onStartMissionCooltimeTimer(3);

			// Removes the first remaining pause UI entity, if there is one.
			rennotia.Vector<Entity> vPauseUIEntites = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.pauseui);
			if(vPauseUIEntites.count != 0)
				SingletonObject<LayerMgr>.instance.remove(vPauseUIEntites.get(0));
		}
		else if(StageType.boss == vStageType)
		{
			vGoResultText.text = global::sFunction.onLabelLoadText(6);

			SingletonObject<SoundMgr>.instance.playEffectFromUI("MUSIC_EFFECT_Space_Synth_Negative_01a_stereo");
		}
	}
		
	public void onParser()
	{
        StageType vStageType = E_StageMgr.gStageMgr.stagetype;
		InGameInfomation gInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
		SaveInfomation gSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
		// The soulstone label is set before any rewards are paid, since rewards are only added in
		// onClearCheckSaveMission when the player leaves.
		vSoulstone.text = global::sFunction.toString("{0}", gSaveInfomation.soulstone);

		if(StageType.normal == vStageType)
		{
			onTimerResult();

			// A present-box ad is requested only when the player resurrected during the run and
			// that resurrection was not paid for with gems.
			if(true == gInGameInfomation.isResurrection && false == gInGameInfomation.isGemResurrection)
			{
				onRequestPresentBox();
			}			
		}
		else if(StageType.boss == vStageType)
		{
			onTimerResult();
		}
	}
	
	public void onFinish()
	{
	}
	
	public override void OnEnable()
	{
	}
	
	public override void OnDisable()
	{
	}
	
	public void onPressedGoResult()
	{
		GameObject obj = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "resultui", false);

		// Rewards are paid and progress is reset before the layer is removed.
		onClearCheckSaveMission();

		SingletonObject<LayerMgr>.instance.remove(this);

		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}
	
	public void onPressedContinue()
	{
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}

    public void onParserMissions()
    {
        StaticDataInfomation gStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        SaveInfomation gSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // Slot i shows saved mission i. Slots beyond the saved mission list are shown empty and
        // get a cooldown through onPushMissionCooltime, using i as the cooldown index, so it must
        // stay below 3.
        for(int i = 0; i < vMissionSlots.Length; ++i)
        {
            SaveInfomation.Mission vData = null;
            if(i < gSaveInfomation.missions.Count)
            {
                vData = gSaveInfomation.missions[i];
                staticData.Missions gMission = gStaticDataInfomation.missions.get(vData.missionidx);
                vMissionSlots[i].onParser(gMission);
            }

            if(vData == null)
            {
                vMissionSlots[i].onParser(null);
                onPushMissionCooltime((ulong)i);
            }
        }
    }

    private void onParserMissionsTimer()
    {
        StaticDataInfomation gStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        SaveInfomation gSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        
        // Slots 0..2 take static cooldown items 3..5 (i + 3). The saved entry for each is looked
        // up by that item's idx and may be null when no cooldown is running.
        for(ulong i = 0; i < 3; ++i)
        {
            vCooltimeItem[i] = gStaticDataInfomation.cooltimeItems.get(i + 3);
            vMissionCooltimeItem[i] = gSaveInfomation.getCooltimeItem(vCooltimeItem[i].idx);
            vMissionCooltimeTimer[i] = new utillity.Timer();
        }
    }

	/// <summary>
	/// A slot is available when it has no saved cooldown, or when its end time is at or before the
	/// current UTC time.
	/// </summary>
	private bool isAvailableMission(ulong _MissionIdx)
	{
        SaveInfomation.CooltimeItem vCooltimeItem = vMissionCooltimeItem[_MissionIdx];
		if(vCooltimeItem == null)
			return true;

		if(vCooltimeItem.cooltimeEnd <= DateTime.UtcNow)
			return true;

		return false;
	}
	
	private void onPushMissionCooltime(ulong _MissionIdx)
	{
		// Creates and saves a cooldown only if the slot has none, so calling this again for an
		// empty slot does not restart a running countdown.
		if(vMissionCooltimeItem[_MissionIdx] == null)
		{
			SaveInfomation gSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            vMissionCooltimeItem[_MissionIdx] = gSaveInfomation.pushCooltimeItem(vCooltimeItem[_MissionIdx]);
			gSaveInfomation.onSave();
		}				
	}

    private void onStartMissionCooltimeTimer(ulong _MissionSlotIdx)
    {
        SaveInfomation gSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // The 1-based slot number is shifted to an index. Any value outside 1..3 matches no case
        // and does nothing; 0 wraps around as ulong and also matches none. The three cases differ
        // only in which update and finish callbacks they pass.
        switch(_MissionSlotIdx - 1)
        {
        case 0:
		    {
                // An expired cooldown is cleared, removed from the save, a random mission is drawn
                // for the slot, and the slots are redrawn. If the slot is still past the saved
                // mission list, onParserMissions pushes a fresh cooldown. An available slot with
                // no cooldown is left as it is.
                if(isAvailableMission(_MissionSlotIdx - 1))
                {
                    if(vMissionCooltimeItem[_MissionSlotIdx - 1] != null)
                    {
                        vMissionCooltimeItem[_MissionSlotIdx - 1] = null;
                        gSaveInfomation.removeCooltimeItem(vCooltimeItem[_MissionSlotIdx - 1]);
                        gSaveInfomation.getRandomMission(_MissionSlotIdx - 1);
                        onParserMissions();
                    }
                }
                else
                {
                    // Remaining time is shown as whole minutes and seconds. For example, 125 s
                    // left gives TotalMinutes 2.08, floored to 2, and Seconds 5, so "02:05".
                    // Minutes are not wrapped into hours, so 75 minutes shows as "75:..".
                    TimeSpan vTimeSpan = vMissionCooltimeItem[_MissionSlotIdx - 1].cooltimeEnd - DateTime.UtcNow;
                    vMissionSlots[_MissionSlotIdx - 1].onParserTimer(global::sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)vTimeSpan.TotalMinutes), vTimeSpan.Seconds));
                    // A one-second timer whose finish callback calls this method again with the
                    // same slot number. The label therefore refreshes every second until the
                    // cooldown expires and the expiry branch runs.
                    vMissionCooltimeTimer[_MissionSlotIdx - 1]
                        .onStartTimer(1f, onUpdateMissionCooltimeTimer01, onFinishMissionCooltimeTimer01);
                    gSaveInfomation.onSave();
                }
            }
            break;
        case 1:
		    {
                if(isAvailableMission(_MissionSlotIdx - 1))
                {
                    if(vMissionCooltimeItem[_MissionSlotIdx - 1] != null)
                    {
                        vMissionCooltimeItem[_MissionSlotIdx - 1] = null;
                        gSaveInfomation.removeCooltimeItem(vCooltimeItem[_MissionSlotIdx - 1]);
                        gSaveInfomation.getRandomMission(_MissionSlotIdx - 1);
                        onParserMissions();
                    }
                }
                else
                {
                    TimeSpan vTimeSpan = vMissionCooltimeItem[_MissionSlotIdx - 1].cooltimeEnd - DateTime.UtcNow;
                    vMissionSlots[_MissionSlotIdx - 1].onParserTimer(global::sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)vTimeSpan.TotalMinutes), vTimeSpan.Seconds));
                    vMissionCooltimeTimer[_MissionSlotIdx - 1]
                        .onStartTimer(1f, onUpdateMissionCooltimeTimer02, onFinishMissionCooltimeTimer02);
                    gSaveInfomation.onSave();
                }
            }
            break;
        case 2:
		    {
                if(isAvailableMission(_MissionSlotIdx - 1))
                {
                    if(vMissionCooltimeItem[_MissionSlotIdx - 1] != null)
                    {
                        vMissionCooltimeItem[_MissionSlotIdx - 1] = null;
                        gSaveInfomation.removeCooltimeItem(vCooltimeItem[_MissionSlotIdx - 1]);
                        gSaveInfomation.getRandomMission(_MissionSlotIdx - 1);
                        onParserMissions();
                    }
                }
                else
                {				
                    TimeSpan vTimeSpan = vMissionCooltimeItem[_MissionSlotIdx - 1].cooltimeEnd - DateTime.UtcNow;
                    vMissionSlots[_MissionSlotIdx - 1].onParserTimer(global::sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)vTimeSpan.TotalMinutes), vTimeSpan.Seconds));
                    vMissionCooltimeTimer[_MissionSlotIdx - 1]
                        .onStartTimer(1f, onUpdateMissionCooltimeTimer03, onFinishMissionCooltimeTimer03);
                    gSaveInfomation.onSave();
                }
            }
            break;
        }
    }
			
	private void onUpdateMissionCooltimeTimer01(float _Value)
	{

	}
					
	private void onFinishMissionCooltimeTimer01()
	{
		// Re-entering onStartMissionCooltimeTimer either reschedules the next one-second tick or
		// handles expiry for slot 1.
		onStartMissionCooltimeTimer(1);
	}
				
	private void onUpdateMissionCooltimeTimer02(float _Value)
	{

	}
					
	private void onFinishMissionCooltimeTimer02()
	{
		onStartMissionCooltimeTimer(2);
	}
					
	private void onUpdateMissionCooltimeTimer03(float _Value)
	{

	}
					
	private void onFinishMissionCooltimeTimer03()
	{
		onStartMissionCooltimeTimer(3);
	}	
	
	public void onRequestPresentBox()
	{
		SingletonObject<AdvertisingMgr>.instance.onShow(this);
	}
	
	public void onRecivePresentBox(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
	{
		// Ignores the callback when there is no ad object or the result is not ok.
		if(_object == null || _result != UnityAdsConnect.eResult.ok)
			return;
	}

	public void onTimerResult()
	{
		TimeSpan vPlayTimeSpan = TimeSpan.FromSeconds(E_StageMgr.gStageMgr.gameruntiming);
	}

	private void onCheckMission()
	{
        SaveInfomation gSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
		StaticDataInfomation gStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
		InGameInfomation gInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
		
        // Every saved mission adds this run's in-game counts to its stored value. Goal indices
        // outside the monsterkill..resurrection range are skipped.
        foreach (SaveInfomation.Mission vMission in gSaveInfomation.missions)
		{
			ulong vMissionIdx = vMission.missionidx;
			staticData.Missions vMissions = gStaticDataInfomation.missions.get(vMissionIdx);
			ulong vGoalIdx = vMissions.goalIdx;
			ulong vGoalTypeIdx = vMissions.goalTypeIdx;
			
			if(vGoalIdx >= (ulong)eGoalType.monsterkill && vGoalIdx <= (ulong)eGoalType.resurrection)
			{
				switch(vGoalIdx)
				{
				case (ulong)eGoalType.monsterkill :
					// When targets is "none", no kills are counted. Otherwise targets is a
					// ":"-separated list of monster ids, and each killed monster whose idx matches
					// adds 1. For example, targets "3:7" with kills [3,3,7,9] adds 3.
					if("none" != vMissions.targets)
					{
						string[] vTargetArray = utillity.Parser.parserFromSplit(vMissions.targets, ":");
						for(int i = 0; i < vTargetArray.Length; ++i)
						{
							rennotia.Vector<staticData.Monsters> vKilledMonsters = gInGameInfomation.getKilledMonsters;
							ulong vTarget = ulong.Parse(vTargetArray[i]);
							
                            List<staticData.Monsters>.Enumerator vTargetMonster = vKilledMonsters.enumerator;
							while(vTargetMonster.MoveNext())
							{
								if(vTarget ==vTargetMonster.Current.idx)
								{
									vMission.value += 1;
								}
							}
						}									
					}

					// Progress is capped at value1 and the mission is marked complete. For
					// example, value1 100 with stored 80 plus 30 becomes 100 and complete. Every
					// goal type below ends with this same cap.
					if(vMission.value >= vMissions.value1)
					{
						vMission.value = (ulong)vMissions.value1;
						vMission.iscomplete = true;
					}

					break;
				// Counts exactly like monsterkill, matching killed monsters by idx against the
				// target list.
				case (ulong)eGoalType.monsterdestory :
					if("none" != vMissions.targets)
					{
						string[] vTargetArray = utillity.Parser.parserFromSplit(vMissions.targets, ":");
						for(int i = 0; i < vTargetArray.Length; ++i)
						{
							rennotia.Vector<staticData.Monsters> vKilledMonsters = gInGameInfomation.getKilledMonsters;
							ulong vTarget = ulong.Parse(vTargetArray[i]);

							List<staticData.Monsters>.Enumerator vTargetMonster = vKilledMonsters.enumerator;
							while(vTargetMonster.MoveNext())
							{
								if(vTarget ==vTargetMonster.Current.idx)
								{
									vMission.value += 1;
								}
							}
						}
					}

					if(vMission.value >= vMissions.value1)
					{
						vMission.value = (ulong)vMissions.value1;
						vMission.iscomplete = true;
					}
					
					break;
				case (ulong)eGoalType.score :
					// Score is added only when targets is "none"; any other targets value adds
					// nothing for this goal.
					if("none" == vMissions.targets)
					{
						ulong vScore = gInGameInfomation.originScore;
						vMission.value += vScore;
					}

					if(vMission.value >= vMissions.value1)
					{
						vMission.value = (ulong)vMissions.value1;
						vMission.iscomplete = true;
					}
					
					break;
				case (ulong)eGoalType.gold :
					if("none" == vMissions.targets)
					{
						ulong vGold = gInGameInfomation.originGold;
						vMission.value += vGold;
					}

					if(vMission.value >= vMissions.value1)
					{
						vMission.value = (ulong)vMissions.value1;
						vMission.iscomplete = true;
					}
		
					break;
				case (ulong)eGoalType.actionskill :
					// With "none", the run's total action-skill count is added. Otherwise each
					// used skill id that matches a listed target adds 1.
					if("none" == vMissions.targets)
					{
						ulong vActionSkill = gInGameInfomation.originActionSkill;
						vMission.value += vActionSkill;
					}
                    else
                    {
						string[] vTargetArray = utillity.Parser.parserFromSplit(vMissions.targets, ":");
						for(int i = 0; i < vTargetArray.Length; ++i)
						{
							rennotia.Vector<ulong> vActionSkills = gInGameInfomation.getActionSkills;
							ulong vTarget = ulong.Parse(vTargetArray[i]);
							
                            List<ulong>.Enumerator vSkillIdx = vActionSkills.enumerator;
							while(vSkillIdx.MoveNext())
							{
								if( vTarget ==vSkillIdx.Current )
								{
									vMission.value += 1;
								}
							}
						}
                    }

					if(vMission.value >= vMissions.value1)
					{
						vMission.value = (ulong)vMissions.value1;
						vMission.iscomplete = true;
					}
					
					break;
				case (ulong)eGoalType.itemdestory :
					
					if("none" != vMissions.targets)
					{
						string[] vTargetArray = utillity.Parser.parserFromSplit(vMissions.targets, ":");
						for(int i = 0; i < vTargetArray.Length; ++i)
						{
							rennotia.Vector<staticData.Items> vDestoryItems = gInGameInfomation.getDestoryItems;
							ulong vTarget = ulong.Parse(vTargetArray[i]);

                            List<staticData.Items>.Enumerator vItemIdx = vDestoryItems.enumerator;
							while(vItemIdx.MoveNext())
							{
								// Destroyed items are matched on typeIdx, not idx as the monster
								// goals are.
								if( vTarget == vItemIdx.Current.typeIdx )
								{
									vMission.value += 1;
								}
							}
						}
					}
					
					if(vMission.value >= vMissions.value1)
					{
						vMission.value = (ulong)vMissions.value1;
						vMission.iscomplete = true;
					}
					
					break;
				case (ulong)eGoalType.resurrection :	
					// Adds the run's resurrection count only when targets is "none".
					if("none" == vMissions.targets)
					{
						ulong vResurrectionCount = gInGameInfomation.resurrectionCount;
						vMission.value += vResurrectionCount;
					}
					if(vMission.value >= vMissions.value1)
					{
						vMission.value = (ulong)vMissions.value1;
						vMission.iscomplete = true;
					}
					
					break;
				}
			}					
		}
	}
			
	private void onClearCheckSaveMission()
	{
        SaveInfomation gSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
		StaticDataInfomation gStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

        // Rewards are added for every mission flagged complete before removeClearMission runs.
        foreach (SaveInfomation.Mission vMission in gSaveInfomation.missions)
		{
			ulong vMissionIdx = vMission.missionidx;
			staticData.Missions gMission = gStaticDataInfomation.missions.get(vMissionIdx);
			if(true == vMission.iscomplete)
			{
				gSaveInfomation.soulstone += gMission.reward;
			}
			// Missions with goalTypeIdx 1 that did not reach value1 lose their progress, so they
			// must be finished within a single run. Missions of other goal types keep partial
			// progress across runs.
			if(gMission.goalTypeIdx == 1 && vMission.value < gMission.value1)
			{
				vMission.value = 0;
			}
		}
		gSaveInfomation.removeClearMission();
	}

    //< iADMobEvent 체크 메소드들
    public void onAdLoaded(ADMobConnect.Advertising _object, EventArgs _event)
    {
        // Each AdMob callback here only writes its own name to the debug log.
        global::sFunction.debugLog("onAdLoaded");
    }

    public void onAdFailedToLoad(ADMobConnect.Advertising _object, AdFailedToLoadEventArgs _event)
    {
        global::sFunction.debugLog("onAdFailedToLoad");
    }

    public void onAdOpening(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global::sFunction.debugLog("onAdOpening");
    }

    public void onAdClosed(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global::sFunction.debugLog("onAdClosed");
    }

    public void onAdLeavingApplication(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global::sFunction.debugLog("onAdLeavingApplication");
    }

    public void onAdStarted(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global::sFunction.debugLog("onAdStarted");
    }

    public void onAdRewarded(ADMobConnect.Advertising _object, Reward _event)
    {
        global::sFunction.debugLog(global::sFunction.toString("onAdRewarded {0} {1}", _event.Type, _event.Amount));
    }

	//IADMobEvent 체크 메소드들 >

    public override void onUpdateFromLayer()
    {
        // Advances each cooldown timer by the UI time step. The timers exist only after
        // onParserMissionsTimer has run, so on boss stages nothing ticks.
        for(ulong i = 0; i < 3; ++i)
        {
            if(vMissionCooltimeTimer[i] != null)
                vMissionCooltimeTimer[i].updateTimer(global::sFunction.uiTime);
        }
    }

    public override void onLateUpdateFromLayer()
    {

    }

    public void onResult(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
	{
        switch(_result)
        {
        // Skipped and failed ads are ignored. An expired ad shows an OK box with label text 63.
        case UnityAdsConnect.eResult.skip :
            break;
        case UnityAdsConnect.eResult.failed :
            break;
        case UnityAdsConnect.eResult.expired :
            E_OkBox.create(string.Empty, global::sFunction.onLabelLoadText(63), null);
            break;
        case UnityAdsConnect.eResult.ok :
            {
                // A finished ad does not call onRecivePresentBox directly; it queues it on
                // EventActionMgr with the same ad object and result.
                EventActionMgr.eventPush(EventAction.createWithTwo<UnityAdsConnect.Advertising, UnityAdsConnect.eResult>(this.onRecivePresentBox, _object, _result));
            }
            break;
        }
	}
		
    public void readFromDataInfomation(GameData _GameData)
    {
        switch(_GameData.p_DataType)
        {
        case define.GameDataType.SaveInfomation :
        {
            SaveInfomation vSaveInfomation = _GameData as SaveInfomation;
            InGameInfomation vInGameInfomation = _GameData as InGameInfomation;

            // When save data arrives, all three slots are re-checked. Before onParserMissionsTimer
            // has filled the arrays, every saved cooldown is null, so these calls change nothing.
            onStartMissionCooltimeTimer(1);
            onStartMissionCooltimeTimer(2);
            onStartMissionCooltimeTimer(3);
        }
        break;
        }
    }
    public void updateFromDataInfomation(GameData _GameData)
    {
        switch(_GameData.p_DataType)
        {
        case define.GameDataType.SaveInfomation :
        {
            SaveInfomation vSaveInfomation = _GameData as SaveInfomation;
            InGameInfomation vInGameInfomation = _GameData as InGameInfomation;

            // A save data update re-checks all three slots, the same way readFromDataInfomation
            // does.
            onStartMissionCooltimeTimer(1);
            onStartMissionCooltimeTimer(2);
            onStartMissionCooltimeTimer(3);
        }
        break;
        }
    }
}
