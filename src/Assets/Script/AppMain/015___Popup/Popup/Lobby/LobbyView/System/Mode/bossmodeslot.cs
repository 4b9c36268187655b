/*
 * Shows one boss stage slot and decides whether it can be tapped. onParser fills the sprite, the
 * ticket label and the name. It then sets the enabled state from the saved clear and open flags
 * and the player's admission ticket count. Cleared stages show a countdown that onUpdate refreshes
 * from saveinfomation.todayRate. Save data is fetched once and cached by the saveinfomation
 * property.
 */
using UnityEngine;

using queen.global;
using queen;

public class bossmodeslot : MonoBehaviour
{
    staticData.BossStages vBossStage = null;
    SaveInfomation vSaveInfomation = null;

    [SerializeField] private UISprite vBossSlot = null;
    [SerializeField] private UILabel vTicket = null;
    [SerializeField] private UILabel vBossName = null;
    [SerializeField] private UILabel vBossCooltimer = null;
    bool isTodayRate = false;
    #region Property
    public staticData.BossStages bossstage { get { return vBossStage; } }
    /// <summary>
    /// Fetches the save data on first access and caches it for later calls.
    /// </summary>
    public SaveInfomation saveinfomation
    {
        get
        {
            if (vSaveInfomation == null)
                vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            return vSaveInfomation;
        }
    }
    #endregion
    #region Public Release Method
    public void onUpdate()
    {
        // Needs onParser to have set vBossStage first.
        var vSaveBossStage = saveinfomation.getBossStage(vBossStage.idx);
        if (vSaveBossStage.isClear == true)
        {
            var timespan = saveinfomation.todayRate;
            // Uses the Hours, Minutes and Seconds parts, so 1 h 2 min 3 s shows 01:02:03 and whole
            // days are not shown.
            vBossCooltimer.text = global.sFunction.toString("{00:D2}:{01:D2}:{02:D2}", Mathf.FloorToInt((float)timespan.Hours), Mathf.FloorToInt((float)timespan.Minutes), timespan.Seconds);
        }
    }

    public void onParser(staticData.BossStages _BossStages)
    {
        vBossSlot.gameObject.SetActive(false);
        vTicket.gameObject.SetActive(false);
        vBossCooltimer.gameObject.SetActive(false);

        if (_BossStages != null)
        {

            vBossSlot.gameObject.SetActive(true);
            vTicket.gameObject.SetActive(true);
            vBossCooltimer.gameObject.SetActive(false);
            vBossSlot.GrayScale(true);
            vBossStage = _BossStages;
            // The sprite name is the stage idx padded to five digits, e.g. idx 42 gives 00042.
            vBossSlot.spriteName = global.sFunction.toString("{0:D5}", vBossStage.idx);
            vBossSlot.MakePixelPerfect();

            vTicket.text = global.sFunction.toString("x{0}", vBossStage.value2);
            vBossName.text = global.sFunction.toString("{0}", vBossStage.name);
            var vBossStageClear = saveinfomation.getBossStage(_BossStages.idx);

            {
                // Starts disabled; only an uncleared, open stage is enabled, and having no
                // admission tickets disables it again in any case.
                onDisableSlot();
                if (vBossStageClear.isClear == false)

                {
                    if (vBossStageClear.isOpen == true)
                    {
                        onEnableSlot();
                    }


                    if (saveinfomation.admissionticket <= 0)
                    {
                        onDisableSlot();
                    }
                }

                else

                {
                    // A cleared stage stays disabled and shows the countdown instead.
                    vBossCooltimer.gameObject.SetActive(true);
                }

            }

        }
        else
        {
            // vBossStage is left as before, so onUpdate would still read an earlier stage.
            vBossSlot.gameObject.SetActive(false);
            vTicket.gameObject.SetActive(false);
        }
    }

    void onDisableSlot()
    {
        // Turning off the BoxCollider2D stops taps on the slot, so the slot object must carry one.
        var vBoxCollider2D = vBossSlot.gameObject.GetComponent<BoxCollider2D>();
        vBoxCollider2D.enabled = false;
        vBossSlot.GrayScale(1);
        vBossName.color = Color.gray;
    }
    void onEnableSlot()
    {
        var vBoxCollider2D = vBossSlot.gameObject.GetComponent<BoxCollider2D>();
        vBoxCollider2D.enabled = true;
        vBossSlot.GrayScale(0);
        vBossName.color = Color.white;
    }

    #endregion


}
