/*
 * Fills the boss-mode scroll list with boss stage rows, three stages to a row. onLoadEmptyItem
 * builds a pool of row objects from the slot prefab, copies each static boss stage with a nonzero
 * idx into vBossStages and sets p_MaxLine. enterItem then hands each visible row its three stages
 * through E_BossModeSlot.onParser. The entity listens to SaveInfomation, and on each layer update
 * it reloads the list when the saved last local connection falls on an earlier day of the year
 * than today.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using rennotia;

public class E_BossModeScroll : EntityScroll
{
    //home
    bool isToDayRate = false;
    /// <summary>
    /// Cached result of the bossModeScroll lookup; it stays null until that property is first read.
    /// </summary>
    E_BossModeScroll vBossModeScroll;

    /// <summary>
    /// Boss stages in static-data enumeration order; row n shows entries 3n to 3n+2.
    /// </summary>
    Vector<staticData.BossStages> vBossStages = new Vector<staticData.BossStages>();

    public override void init()
    {
        vType = define.EntityType.bossmodescroll;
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

        conectGameData(define.GameDataType.SaveInfomation);
    }

    public override void removeGameData()
    {
        base.removeGameData();

        disconectGameData(define.GameDataType.SaveInfomation);
    }

    public override void onUpdateFromLayer()
    {
        base.onUpdateFromLayer();

        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // Only the day of year is compared, so the year of either date plays no part.
        if(vSaveInfomation.lastLocalConnect.DayOfYear < DateTime.Now.DayOfYear)
        {
            bossModeScroll.onReload();
        }
    }

    public override void onLateUpdateFromLayer()
    {
        base.onLateUpdateFromLayer();
    }

    protected override void enterItem(int _index, EntityScrollSlot _item)
    {
        if (null == _item) return;

        E_BossModeSlot vBossModeSlot = _item.GetComponent<E_BossModeSlot>();

        if (null != vBossModeSlot)
        {
            // Row 2, for example, reads stages 6, 7 and 8 and places them at positions 0, 1 and 2
            // of the slot; the slot ignores a null stage.
            for (int i = _index * 3; i < _index * 3 + 3; ++i)
            {
                staticData.BossStages vStage = vBossStages.get(i);
                vBossModeSlot.onParser(vStage, i - _index * 3);
            }
        }
    }

    protected override void outItem(int _index, EntityScrollSlot _item)
    {
        base.outItem(_index, _item);
    }

    protected override void onLoadEmptyItem()
    {
        base.onLoadEmptyItem();

        // A fixed pool of 20 row objects is created and handed to the base scroll through
        // pushItem.
        for (int _index = 0; _index < 20; ++_index)
        {
            GameObject vSlot = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "bossmodeslot");
            EntityScrollSlot vItem = vSlot.GetComponent<EntityScrollSlot>();
            pushItem(vItem);
        }

        StaticDataInfomation vStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        Dictionary<ulong, staticData.BossStages>.Enumerator _t = vStaticDataInfomation.bossStages.enumerator;
        while (_t.MoveNext())
        {
            // Entries whose idx is zero are left out of both the list and the line count.
            if (_t.Current.Value.idx != 0)
            {
                vBossStages.push(_t.Current.Value);
            }
        }

        // Ceiling division: 7 stages give 7 / 3 = 2 full rows, plus 1 for the remainder, so 3
        // lines.
        int _count = vBossStages.count / 3;
        if (vBossStages.count % 3 > 0) _count += 1;
        p_MaxLine = _count;
    }

    public E_BossModeScroll bossModeScroll
    {
        get
        {
            if (null == vBossModeScroll)
            {
                // Takes the first bossmodescroll entity registered with LayerMgr.
                Vector<Entity> vEntityList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.bossmodescroll);
                vBossModeScroll = vEntityList.get(0) as E_BossModeScroll;
            }

            return vBossModeScroll;
        }
    }
}
