/*
 * Plays stage one as one continuing run. In name order, S2_00 stops the first-run tutorial and
 * S2_01 starts a stage; each later test takes the stage on where the one before left it. S2_04
 * lets the unit die and S2_05 carries the result back to the lobby. play holds finger 0 at the
 * screen centre while frames run. S2_06 places its own monster but still needs the unit on the
 * screen.
 */
using UnityEngine;
using Xunit;

public partial class GameSession
{
    [Fact]
    public void S2_00_TheBackKeyOnTheFirstRunsTutorialAsksToStopIt()
    {
        pressGameStart();
        Assert.NotNull(find<E_Tutorial>());
        // Escape during the first-run tutorial returns to the game-start screen and asks with a
        // yes/no box; No stops the tutorial there.
        Input.press(KeyCode.Escape);
        PlayerLoop.run(0.5f);
        Assert.NotNull(find<E_GamestartUI>());
        tap<E_YesOrNoBox>("pressedNo");
        PlayerLoop.run(0.5f);
        Assert.Null(find<E_Tutorial>());
        Assert.Empty(PlayerLoop.errors);
        // With the tutorial gone, a second Escape leaves game start without opening the quit box
        // E_GameOut.
        Input.press(KeyCode.Escape);   // out of game start, back to the lobby
        PlayerLoop.run(0.5f);
        Assert.Null(find<E_GamestartUI>());
        Assert.Null(find<E_GameOut>());
    }

    [Fact]
    public void S2_01_AStageSpawnsItsFirstWaveFromTheStaticData()
    {
        ulong cash = save.cash;
        startStage();
        Assert.Equal(cash + 10, save.cash);   // the first run's tutorial ends with 10 cash
        Assert.Equal(1ul, inGame.currentStage.idx);
        // play returns true as soon as the monster list is non-empty, within ten seconds.
        Assert.True(play(10f, () => LayerMgr.instance.getEntityList(define.EntityType.monster).count > 0));
        // the first group of stage 1 is three walkers (MonsterGroup 1)
        PlayerLoop.step(1f / 30f);
        rennotia.Vector<Entity> monsters = LayerMgr.instance.getEntityList(define.EntityType.monster);
        // One frame after the first monster appeared, the list holds exactly three, and the first
        // has monster idx 1.
        Assert.Equal(3, monsters.count);
        Assert.Equal(1ul, ((E_Monster)monsters.get(0)).monsterExtend.vMonster.idx);
    }

    [Fact]
    public void S2_02_TheUnitsFiringKillsAMonsterAndAddsItsPoints()
    {
        ulong score = inGame.score;
        Assert.True(play(30f, () => inGame.monsterKill > 0));
        Assert.True(inGame.score >= score + 10);
    }

    [Fact]
    public void S2_02b_StageOneMonstersDropGoldThatTheUnitCollects()
    {
        ulong gold = inGame.originGold;
        Assert.True(play(30f, () => inGame.originGold > gold));
    }

    [Fact]
    public void S2_03_TheBackKeyOpensThePauseAndContinueGoesOn()
    {
        Input.release();
        Input.press(KeyCode.Escape);
        PlayerLoop.run(0.5f);
        Assert.NotNull(find<E_PauseUI>());
        // Pause sets the world time to 0. After Continue and four seconds it must be back at 1.
        Assert.Equal(0f, global.sValue.gWorldTime);
        tap<E_PauseUI>("onPressedContinue");
        PlayerLoop.run(4f);
        Assert.Null(find<E_PauseUI>());
        Assert.Equal(1f, global.sValue.gWorldTime);
    }

    // the most firings on the screen in half a second with finger 0 held
    static int mostFiringsInHalfASecond()
    {
        // Fifteen frames of 1/30 s make the half second. Each frame counts only active firings
        // within 100 units of x = 0, the same on-screen test find uses, and the largest count is
        // kept.
        int most = 0;
        for (int f = 0; f < 15; f++)
        {
            Input.drag(360f, 200f);
            PlayerLoop.step(1f / 30f);
            int n = 0;
            rennotia.Vector<Entity> list = LayerMgr.instance.getEntityList(define.EntityType.firing);
            for (int i = 0; i < list.count; i++)
                if (list.get(i).gameObject.activeInHierarchy && Mathf.Abs(list.get(i).transform.position.x) < 100f) n++;
            most = System.Math.Max(most, n);
        }
        return most;
    }

    [Fact]
    public void S2_03b_ASecondFingerFiresTheSkillVolleyOnceTheGaugeIsReady()
    {
        E_Unit unit = find<E_Unit>();
        inGame.addskillfiringpower = 0;
        play(0.5f, () => false);
        Input.drag(500f, 300f, 1);
        PlayerLoop.step(1f / 30f);
        Assert.False(unit.isSkillShoot);   // the gauge empty: nothing
        Input.release(1);
        inGame.skillfiringpoint = (int)StaticDataInfomation.gSkillFiringPoint - 1;   // one hit short of a full gauge
        // One more hit fills the gauge, so isSkillFiringReady must turn true within 30 seconds of
        // play.
        Assert.True(play(30f, () => inGame.isSkillFiringReady));
        int before = mostFiringsInHalfASecond();
        Input.drag(500f, 300f, 1);
        PlayerLoop.step(1f / 30f);
        Assert.True(unit.isSkillShoot);
        Assert.True(mostFiringsInHalfASecond() > before);   // the volley: more than the normal gun
        Input.release(1);
    }

    [Fact]
    public void S2_03c_AShotBoxDropsAnItemThatTheUnitPicksUp()
    {
        E_Unit unit = find<E_Unit>();
        int picked = inGame.getDestoryItems.count;
        // Spawns an item box directly rather than waiting for the stage to bring one.
        E_StageMgr.gStageMgr.onStartBoxObject();
        PlayerLoop.step(1f / 30f);
        E_Object box = System.Linq.Enumerable.First(Object.FindObjectsOfType<E_Object>(), o => o.isItemsBox && !o.isDeath);
        box.transform.position = unit.transform.position + new Vector3(0f, 3f, 0f);   // in the unit's line of fire
        Assert.True(play(20f, () => System.Linq.Enumerable.Any(Object.FindObjectsOfType<E_Object>(), o => o.isItems && o.objects.vObjects.idx > 0)));   // shot open, it drops an item
        Assert.True(play(20f, () => inGame.getDestoryItems.count > picked));   // the item falls onto the unit
        // the box's kind of item: invincibility, shield, reload, power-up or a gun change, never another box
        Assert.Contains(inGame.getDestoryItems.get(inGame.getDestoryItems.count - 1).typeIdx, new ulong[] { 3, 4, 5, 6, 7, 8 });
    }

    [Fact]
    public void S2_03d_TheInvincibilityItemKeepsTheUnitAliveForItsDuration()
    {
        E_Unit unit = find<E_Unit>();
        // The duration comes from static item 3, so the test follows whatever the static data
        // holds.
        float duration = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation).items.get(3).duration;
        unit.onStartInvincibility(duration);
        Assert.True(unit.isInvincibility);
        // play must return false, so for duration − 0.5 s the unit neither dies nor loses
        // invincibility. It must then end within one more second, which bounds the effect between
        // duration − 0.5 and duration + 0.5 s.
        Assert.False(play(duration - 0.5f, () => unit.isDeath || !unit.isInvincibility));
        Assert.True(play(1f, () => !unit.isInvincibility));
    }

    [Fact]
    public void S2_04_TheUnitsDeathOpensTheGameOver()
    {
        // With finger 0 still held, play waits up to two minutes for the game-over screen, which
        // leaves the world time at 0.
        Assert.True(play(120f, () => find<E_GameoverUI>() != null));
        Assert.Equal(0f, global.sValue.gWorldTime);
    }

    [Fact]
    public void S2_05_TheResultWritesTheRunIntoTheSaveData()
    {
        ulong score = inGame.score, gold = save.gold;
        // Game over, then mission result, result and lobby. The run's score must become the saved
        // score, and it must still be there after a fresh read from the database.
        tap<E_GameoverUI>("onPressdResult");
        PlayerLoop.run(1f);
        tap<E_MissionResultUI>("onPressedGoResult");
        PlayerLoop.run(1f);
        Assert.NotNull(find<E_ResultUI>());
        tap<E_ResultUI>("onPressedGoMain");
        PlayerLoop.run(2f);
        Assert.NotNull(find<E_MainGameUI>());
        Assert.True(score > 0);
        Assert.Equal(score, save.score);
        Assert.True(save.gold >= gold);
        SaveInfomation again = new SaveInfomation();
        again.init();
        again.loadFromDatabase(GameDataMgr.instance);
        Assert.Equal(score, again.score);
    }

    [Fact]
    public void S2_06_TheColliderManagerSeesAUnitOnAMonsterAndNotFarApart()
    {
        E_Unit unit = find<E_Unit>();
        // Borrows a monster from the resource pool and pushes it back at the end. The monster and
        // the unit get the same collider: offset zero, size one.
        E_Monster monster = E_GameResourceMgr.gGameResourceMgr.pop<E_Monster>("monster", "monster");
        monster.gameObject.SetActive(true);
        ((E_GameColliderMgr.ICollider)monster).objectCollider().setCollider(Vector2.zero, Vector2.one);
        ((E_GameColliderMgr.ICollider)unit).objectCollider().setCollider(Vector2.zero, Vector2.one);
        // Half a unit apart on each axis the two size-one boxes overlap; three apart they do not.
        monster.transform.position = unit.transform.position + new Vector3(0.5f, 0.5f, 0f);
        Assert.True(E_GameColliderMgr.Collider.isCollider(unit, monster));
        monster.transform.position = unit.transform.position + new Vector3(3f, 3f, 0f);
        Assert.False(E_GameColliderMgr.Collider.isCollider(unit, monster));
        E_GameResourceMgr.gGameResourceMgr.push("monster", "monster", monster);
    }
}
