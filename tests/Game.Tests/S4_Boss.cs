/*
 * Drives boss mode through the running game: opening the boss list, spending a ticket on boss 1,
 * pausing, killing the boss, then the ticket cooldown and the daily reset. The tests share one
 * session and build on each other. S4_02 taps the boss UI that S4_01 left open, S4_03 and S4_04
 * act on the stage S4_02 started, and S4_07 expects the clear from S4_04.
 */
using System;
using UnityEngine;
using Xunit;

public partial class GameSession
{
    static staticData.CooltimeItem ticketCooltime
    {
        // Static data entry 1 of cooltimeItems. S4_05 and S4_06 use its idx to find the save's
        // cooldown record, and its coolTime, taken as seconds by AddSeconds, to move that record's
        // end.
        get { return GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation).cooltimeItems.get(1); }
    }

    static void openBossMode()
    {
        while (find<E_YesOrNoBox>() != null) answer(false);
        tap<E_MainGameUI>("pressedBossMode");
        PlayerLoop.run(1f);
    }

    [Fact]
    public void S4_01_BossModeListsTheBossStagesAndTheirTickets()
    {
        openBossMode();
        Assert.Equal("3", label<E_BossModeUI>("vMaxticket"));
        bossmodeslot[] slots = find<E_BossModeUI>().GetComponentsInChildren<bossmodeslot>();
        // Slots are compared in GetComponentsInChildren order, so the hierarchy must hold bosses
        // 1, 2 and 3 in that order.
        Assert.Equal(new[] { 1ul, 2ul, 3ul }, Array.ConvertAll(slots, s => s.bossstage.idx));
        // boss 1 is open, the others are locked until the one before is cleared
        Assert.True(slots[0].transform.Find("vBossSlot").GetComponent<BoxCollider2D>().enabled);
        Assert.False(slots[1].transform.Find("vBossSlot").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void S4_02_ABossStageSpendsATicketAndPlaysWithTheBossHud()
    {
        ulong tickets = save.admissionticket;
        bossmodeslot first = find<E_BossModeUI>().GetComponentsInChildren<bossmodeslot>()[0];
        first.transform.Find("vBossSlot").gameObject.SendMessage("OnClick");
        PlayerLoop.run(0.3f);
        answer(true);
        // The ticket is already spent right after confirming, before the 4 seconds the stage gets
        // to load.
        Assert.Equal(tickets - 1, save.admissionticket);
        PlayerLoop.run(4f);
        Assert.Equal(StageType.boss, E_StageMgr.gStageMgr.stagetype);
        Assert.Equal("Boss 1", label<E_InGameUI>("vMonsterLabel"));
        Assert.Null(find<E_BossModeUI>());
    }

    [Fact]
    public void S4_03_TheBossPauseContinues()
    {
        tap<E_InGameUI>("onPressedPause");
        PlayerLoop.run(0.5f);
        Assert.NotNull(find<E_BossPauseUI>());
        tap<E_BossPauseUI>("onPressedContinue");
        PlayerLoop.run(4f);
        Assert.Null(find<E_BossPauseUI>());
        Assert.Equal(1f, global.sValue.gWorldTime);
    }

    [Fact]
    public void S4_04_AKilledBossRecordsItsClearAndOpensTheNextStage()
    {
        // play has to report the result UI within 60 seconds. The save must then show boss 1
        // cleared, boss 2 open and boss 1's hp at or below zero.
        Assert.True(play(60f, () => find<E_ResultUI>() != null));
        Assert.True(save.getBossStage(1).isClear);
        Assert.True(save.getBossStage(2).isOpen);
        Assert.True(save.getBossStage(1).bossHp <= 0.0);
        Input.release();
        tap<E_ResultUI>("onPressedGoMain");
        PlayerLoop.run(2f);
        // back to boss mode: the cleared boss shows the time until tomorrow
        bossmodeslot first = find<E_BossModeUI>().GetComponentsInChildren<bossmodeslot>()[0];
        // A cleared slot shows an hh:mm:ss countdown and has its collider off, so boss 1 can't be
        // entered again.
        Assert.Matches(@"^\d\d:\d\d:\d\d$", first.transform.Find("vBossCooltimer").GetComponent<UILabel>().text);
        Assert.False(first.transform.Find("vBossSlot").GetComponent<BoxCollider2D>().enabled);
        tap<E_BossModeUI>("onPressedExit");
        PlayerLoop.run(0.5f);
    }

    [Fact]
    public void S4_05_ATicketComesBackAfterItsCooldownAndNotBefore()
    {
        // With no tickets and no cooldown record, the first opening starts from a blank ticket
        // state.
        save.admissionticket = 0;
        save.removeCooltimeItem(ticketCooltime);
        openBossMode();
        ulong tickets = save.admissionticket;               // opening gives one at once and starts the cooldown
        Assert.True(tickets >= 1 && tickets < 3);
        tap<E_BossModeUI>("onPressedExit");
        PlayerLoop.run(0.5f);

        openBossMode();
        Assert.Equal(tickets, save.admissionticket);        // not before the cooldown is over
        tap<E_BossModeUI>("onPressedExit");
        PlayerLoop.run(0.5f);

        // Puts the cooldown end coolTime + 1 seconds in the past; with a coolTime of 600, that is
        // 601 seconds ago.
        save.getCooltimeItem(ticketCooltime.idx).cooltimeEnd = DateTime.UtcNow.AddSeconds(-ticketCooltime.coolTime - 1);
        openBossMode();
        Assert.True(save.admissionticket > tickets);        // the cooldown passed: the ticket is back
        tap<E_BossModeUI>("onPressedExit");
        PlayerLoop.run(0.5f);

        // away for two and a half periods: the three tickets of that time, each once, over the next openings
        save.ticketcount = 7;
        save.admissionticket = 0;
        (save.getCooltimeItem(ticketCooltime.idx) ?? save.pushCooltimeItem(ticketCooltime)).cooltimeEnd = DateTime.UtcNow.AddSeconds(-2.5 * ticketCooltime.coolTime);
        // Exactly three openings are made and exactly 3 tickets are expected, so an opening that
        // grants two tickets, or none, fails the test.
        for (int i = 0; i < 3; i++)
        {
            openBossMode();
            tap<E_BossModeUI>("onPressedExit");
            PlayerLoop.run(0.5f);
        }
        Assert.Equal(3ul, save.admissionticket);
        save.ticketcount = 0;
    }

    [Fact]
    public void S4_06_WithNoTicketLeftNoBossStageCanBeStarted()
    {
        save.admissionticket = 0;
        (save.getCooltimeItem(ticketCooltime.idx) ?? save.pushCooltimeItem(ticketCooltime)).cooltimeEnd = DateTime.UtcNow.AddSeconds(ticketCooltime.coolTime);
        openBossMode();
        Assert.Equal(0ul, save.admissionticket);
        Assert.Equal("0", label<E_BossModeUI>("vNowticket"));
        foreach (bossmodeslot slot in find<E_BossModeUI>().GetComponentsInChildren<bossmodeslot>())
            Assert.False(slot.transform.Find("vBossSlot").GetComponent<BoxCollider2D>().enabled);
        tap<E_BossModeUI>("onPressedExit");
        PlayerLoop.run(0.5f);
    }

    [Fact]
    public void S4_07_ANewDayResetsTheBossStagesHpAndClears()
    {
        Assert.True(save.getBossStage(1).isClear);
        // onDateUpdate(0) must leave the clear from S4_04 in place; only the call with 1 resets
        // the clear and refills the hp.
        save.onDateUpdate(0);
        Assert.True(save.getBossStage(1).isClear);
        save.onDateUpdate(1);
        Assert.False(save.getBossStage(1).isClear);
        Assert.Equal(10.0, save.getBossStage(1).bossHp);   // boss 1's monster health in the static data
    }
}
