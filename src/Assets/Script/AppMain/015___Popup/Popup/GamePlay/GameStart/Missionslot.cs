/*
 * Fills one mission slot from a static mission record and the player's saved progress for it, and
 * runs a per-mission cooltime. onParser draws either a locked placeholder (null input) or the
 * mission's icon, name, reward, progress and clear mark. doPushMissionCooltime creates a cooltime
 * entry in save data. onMissionCooltime checks that entry against UTC time. While time remains it
 * counts down with a timer whose finish callback runs the check again; once the time is up it
 * pushes or removes the entry.
 */
using System;
using UnityEngine;

using queen.global;
using queen;

public class Missionslot : MonoBehaviour
{
    [SerializeField] private UILabel vNameLabel = null;
    [SerializeField] private UILabel vTimerLabel = null;
    [SerializeField] private UILabel vMaxValueLabel = null;
    [SerializeField] private UILabel vMinValueLabel = null;
    [SerializeField] private UILabel vReward = null;
    [SerializeField] private UISprite vSoulstone = null;
    [SerializeField] private UISprite vIcon = null;
    [SerializeField] private UISprite vClear = null;
    [SerializeField] private UISprite vSlot = null;
    [SerializeField] private UILabel vCooltimeLabel = null;
    /// <summary>
    /// Static mission definition and its saved progress, set only on the non-null path of onParser.
    /// </summary>
    staticData.Missions vMission = null;
    SaveInfomation.Mission vSaveMission = null;
    /// <summary>
    /// Static cooltime definition and the save-data entry made from it; a null save entry means no
    /// cooltime is running.
    /// </summary>
    staticData.CooltimeItem vCooltimeItem = null;
    SaveInfomation.CooltimeItem vMissionCooltimeItem = null;
    utillity.Timer vMissionCooltimer = new utillity.Timer();
    #region Property
    public staticData.Missions mission { get { return vMission; } }
    #endregion
    #region Public Release Method
    public void onParser(staticData.Missions _Missions)
    {
        vClear.gameObject.SetActive(false);
        vNameLabel.gameObject.SetActive(false);
        vCooltimeLabel.gameObject.SetActive(false);
        vSlot.GrayScale(true);
        // A null mission draws a locked slot with a fixed icon and condition text, and vMission
        // keeps whatever an earlier call set.
        if (_Missions == null)
        {
            vNameLabel.gameObject.SetActive(false);
            vCooltimeLabel.gameObject.SetActive(true);
            vSlot.GrayScale(1);
            vIcon.spriteName = "m_08";

            vCooltimeLabel.text = global.sFunction.onLabelLoadText((int)define.TERM_ID.CONDITION);
            vSoulstone.gameObject.SetActive(false);
            vMaxValueLabel.gameObject.SetActive(false);
            vClear.gameObject.SetActive(false);
            vTimerLabel.gameObject.SetActive(true);
        }
        else
        {
            vNameLabel.gameObject.SetActive(true);
            vCooltimeLabel.gameObject.SetActive(false);
            vSlot.GrayScale(0);
            var vSaveInfomation = global.SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            vSaveMission = vSaveInfomation.getMissions(_Missions.idx);
            vMaxValueLabel.gameObject.SetActive(true);
            vTimerLabel.gameObject.SetActive(false);
            vMission = _Missions;
            // The icon number is zero-padded to two digits, e.g. icon 3 gives sprite m_03.
            vIcon.spriteName = sFunction.toString("m_{0:D2}", vMission.icon);
            vSoulstone.gameObject.SetActive(true);
            { // 보상
                vReward.text = sFunction.toString("x{0}", _Missions.reward);
                { // 미션이름
                    vNameLabel.text = sFunction.toString("{0}", _Missions.announcement);
                }
                { // 진행도
                    vMaxValueLabel.text = sFunction.toString("{0}", _Missions.value1);
                    // Progress reads as the saved value against the target value1.
                    vMinValueLabel.text = sFunction.toString("{0}", vSaveMission.value);

                }
                // A completed mission shows the clear mark and plays the fanfare each time the
                // slot is parsed.
                if (vSaveMission.iscomplete)
                {
                    vClear.gameObject.SetActive(true);
                    global.SingletonObject<SoundMgr>.instance.playEffectFromUI("PUZZLE_Success_Brass_Fanfare_Bright_Wet_stereo");
                }
            }

        }
    }

    public void onParserTimer(string _TimerText)
    {
        vTimerLabel.text = _TimerText;
    }
    #endregion


    #region MissionCooltime
    void onMissionCooltime()
    {
        var vSaveInfomation = global.SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        // When the cooltime is over or none exists, a missing entry is pushed and an existing one
        // is removed; both paths return before onSave.
        if (isAvailableMissinCooltime())
        {
            if (vMissionCooltimeItem == null)
                vMissionCooltimeItem = vSaveInfomation.pushCooltimeItem(vCooltimeItem);
            else
            {
                vMissionCooltimer = null;
                vSaveInfomation.removeCooltimeItem(vCooltimeItem);
            }
            return;
        }
        else
        {
            var timespan = vMissionCooltimeItem.cooltimeEnd - DateTime.UtcNow;
            // Minutes are whole total minutes, so 125 s left shows 02:05 and 65 minutes left shows
            // 65:00.
            vTimerLabel.text = global.sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)timespan.TotalMinutes), timespan.Seconds);
            // The finish callback calls onMissionCooltime again, which re-evaluates the remaining
            // time.
            vMissionCooltimer.onStartTimer(1f, onUpdateMissionCooltime, onFinishMissionCooltime);
        }

        vSaveInfomation.onSave();
    }

    bool isAvailableMissinCooltime()
    {
        if (vMissionCooltimeItem == null) return true;
        // Compared in UTC, matching the UTC arithmetic in onMissionCooltime.
        return (vMissionCooltimeItem.cooltimeEnd <= DateTime.UtcNow);
    }

    void onUpdateMissionCooltime(float _Value)
    {

    }

    void onFinishMissionCooltime()
    {
        onMissionCooltime();
    }

    public void doPushMissionCooltime(int _CooltimeItemidx)
    {
        var vStaticDataInfomation = global.SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        var vSaveInfomation = global.SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        // Mission cooltime ids are offset by COOLTIME_ID.MISSION, so index n maps to key MISSION +
        // n.
        vCooltimeItem = vStaticDataInfomation.cooltimeItems.get((ulong)(_CooltimeItemidx + (int)define.COOLTIME_ID.MISSION));
        // Keeps the returned save entry so isAvailableMissinCooltime can later compare its end
        // time; onSave persists it at once.
        vMissionCooltimeItem = vSaveInfomation.pushCooltimeItem(vCooltimeItem);
        vSaveInfomation.onSave();
    }
    #endregion
}
