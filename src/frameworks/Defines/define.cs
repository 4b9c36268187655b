namespace define
{
    //----------------------------------------------------------------------------------------------------
    // kinds of entity, in the order that a layer sorts them (a larger one stands above)
    //----------------------------------------------------------------------------------------------------
    public enum EntityType
    {
        dump,
        map,
        stagemgr,
        gameresourcemgr,
        gamecollidermgr,
        obj,
        monster,
        unit,
        firing,
        effect,
        talkui,
        damageui,
        numbericui,
        startui,
        ingameui,
        bossingameui,
        logo,
        mainui,
        maingameui,
        itemscroll,
        iteminfoslot,
        bossmodescroll,
        bossmodeslot,
        bossmodeui,
        missionui,
        gamestartui,
        levelupui,
        upgradeui,
        unlockui,
        goldshopui,
        cashshopui,
        optionui,
        removeadui,
        tutorialui,
        pauseui,
        bosspauseui,
        gameoverui,
        missionresultui,
        resultui,
        tweencontrol,
        lodingui,
        okbox,
        yes_or_no_box,
        gameout,
    }

    public enum LayerType
    {
        tile,
        field,
        fieldui,
        ui,
        highui,
        topui,
    }

    public enum GameDataType
    {
        StaticDataInfomation,
        SaveInfomation,
        InGameInfomation,
        AccountInformation,
    }

    public enum SceneType
    {
        zero,
        logo,
        main,
        game,
    }

    public enum Threading
    {
        main,
        background,
        coroutine,
    }

    // text ids of the labels that the code names
    public enum TERM_ID
    {
        CONDITION = 91,
    }

    // where a kind of cool-time item starts among the static cool-time items
    public enum COOLTIME_ID
    {
        MISSION = 3,
    }

    public enum IMPORTANT
    {
        low,
        normal,
        high,
    }
}

namespace define.note
{
}
