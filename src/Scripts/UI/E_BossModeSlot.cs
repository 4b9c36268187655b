/*
 * Shows one scroll row of boss stages and starts a boss run when the player confirms one. The row
 * owns an array of bossmodeslot widgets. onParser puts a stage into the widget at a given
 * position, and onUpdateFromLayer forwards each frame's update to the non-null widgets. A press on
 * a widget stores that widget and asks for confirmation. doStartBossStage then checks and spends
 * admission tickets, starts the game through E_StageMgr and removes the boss mode panel.
 */
using UnityEngine;
using rennotia;

public class E_BossModeSlot : EntityScrollSlot
{
    [SerializeField]
    bossmodeslot[] vBossModeSlot;

    staticData.BossStages vBossStage;
    bossmodeslot vCurrentBossModeSlot;
    E_BossModeUI vBossModeUI;
    /// <summary>
    /// Stage idx from the last press, floored to an int; it is reset to 0 when the confirmation is
    /// declined.
    /// </summary>
    int vBossStageIdx;

    public override void init()
    {
        vType = define.EntityType.bossmodeslot;
        base.init();
    }

    public override void destroy()
    {
        base.destroy();
    }

    public override void enterLayer()
    {
        base.enterLayer();
    }

    public override void outLayer()
    {
        base.outLayer();
    }

    public override void pushGameData()
    {
        base.pushGameData();
    }

    public override void removeGameData()
    {
        base.removeGameData();
    }

    public override void onUpdateFromLayer()
    {
        base.onUpdateFromLayer();

        for(int i = 0; i < vBossModeSlot.Length; ++i)
        {
            if (null == vBossModeSlot[i]) continue;

            vBossModeSlot[i].onUpdate();
        }
    }

    public override void onLateUpdateFromLayer()
    {
        base.onLateUpdateFromLayer();
    }

    public void onFinish()
    {
        
    }

    public E_BossModeUI bossModeUI
    {
        get
        {
            if (null == vBossModeUI)
            {
                Vector<Entity> vEntityList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.bossmodeui);
                vBossModeUI = vEntityList.get(0) as E_BossModeUI;
            }

            return vBossModeUI;
        }
    }

    public void onParser(staticData.BossStages _BossStage, int _index)
    {
        // A null stage leaves the widget at that position unchanged.
        if( _BossStage != null)
        {
            vBossStage = _BossStage;
            vBossModeSlot[_index].onParser(vBossStage);
        }
    }

    public void onPressedButton(bossmodeslot _bossmodeslot)
    {
        vCurrentBossModeSlot = null;
        vCurrentBossModeSlot = _bossmodeslot;

        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        // Label 76 is filled with the stage idx and value2; doStartBossStage treats value2 as the
        // number of admission tickets the stage costs.
        string vDesription = global.sFunction.toString(global.sFunction.onLabelLoadText(76)
                , new object[] { _bossmodeslot.bossstage.idx, _bossmodeslot.bossstage.value2 });
        
        E_YesOrNoBox.create(string.Empty, vDesription, doStartBossStage);

        // Read only when the confirmation box answers, through doStartBossStage.
        vBossStageIdx = Mathf.FloorToInt(_bossmodeslot.bossstage.idx);

        SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
    }

    private void doStartBossStage(bool _isValue)
    {
        if(_isValue == true)
        {
            E_StageMgr.gStageMgr.stagetype = StageType.boss;
            E_StageMgr.gStageMgr.bosssatgeidx = vBossStageIdx;

            InGameInfomation vInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
            SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

            // admissionticket is unsigned, so this test matches only zero: nothing starts, but the
            // save is still written.
            if (vSaveInfomation.admissionticket <= 0)
                vSaveInfomation.admissionticket = 0;
            else
            {
                if (vSaveInfomation.admissionticket < (ulong)vCurrentBossModeSlot.bossstage.value2)
                {
                    // The shortfall is shown to the player: with 1 ticket and a cost of 3, count
                    // is 2. The early return skips onSave.
                    ulong count = (ulong)vCurrentBossModeSlot.bossstage.value2 - vSaveInfomation.admissionticket;
                    E_OkBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(86), new object[] { count }), null);
                    return;
                }

                vInGameInfomation.bossStageName = vCurrentBossModeSlot.bossstage.name;
                vInGameInfomation.bossStageIdx = vCurrentBossModeSlot.bossstage.idx;
                vSaveInfomation.admissionticket -= (ulong)vCurrentBossModeSlot.bossstage.value2;

                // The stage manager already holds the boss stage type and idx set above. The
                // ticket cooldown record is created only if the panel has none, and then the panel
                // is removed.
                E_StageMgr.gStageMgr.onStartGame();
                bossModeUI.doPushTicketCooltime();
                SingletonObject<LayerMgr>.instance.remove(define.EntityType.bossmodeui);
            }
            vSaveInfomation.onSave();
        }
        else
        {
            vBossStageIdx = 0;
            return;
        }
    }
}
