/*
 * Runs assorted systems inside the shared session: account data saved and read back, and
 * extends.Unit loading a saved unit. It also covers ProtocolPool passing bind, update and unbind
 * between two recording protocols, and a ping-pong tween following its target and retiring. The
 * last test checks that an exception is mailed, shown in an ok box, and ends in a quit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public partial class GameSession
{
    /// <summary>
    /// Records each pool callback as a string in heard, so a test can compare the exact order of
    /// calls; the disconnect overloads record nothing.
    /// </summary>
    class Protocol : ProtocolPool.IProtocol
    {
        public readonly ulong id;
        public readonly System.Collections.Generic.List<string> heard = new System.Collections.Generic.List<string>();
        public Protocol(ulong _id) { id = _id; }
        public ulong getIdentity() { return id; }
        public void connect() { heard.Add("connect"); }
        public void bind(ProtocolPool.IProtocol _me, ProtocolPool.IProtocol _target) { heard.Add("bind " + _target.getIdentity()); }
        public void unbind() { heard.Add("unbind"); }
        public void unbind(ProtocolPool.IProtocol _me, ProtocolPool.IProtocol _target) { heard.Add("unbind " + _target.getIdentity()); }
        public void updateTarget(ProtocolPool.IProtocol _me, ProtocolPool.IProtocol _target) { heard.Add("update from " + _target.getIdentity()); }
        public void disconnect(ProtocolPool.IProtocol _me, ProtocolPool.IProtocol _target) { }
        public void disconnect() { }
    }

    [Fact]
    public void S5_01_AccountInformationKeepsTheLoginInTheSaveDatabase()
    {
        GameDataMgr.instance.getGameData<AccountInformation>(define.GameDataType.AccountInformation).p_Account_LoginID = "player1";
        // Only one frame step lies between the write and a fresh AccountInformation reading the
        // login back, so the value must reach the save within that frame.
        PlayerLoop.step(1f / 30f);
        AccountInformation again = new AccountInformation();
        again.init();
        Assert.Equal("player1", again.p_Account_LoginID);
    }

    [Fact]
    public void S5_02_ExtendsUnitReadsTheSavedUnitsStaticData()
    {
        extends.Unit unit = new extends.Unit();
        // A null save unit is refused with false before save.units[0] loads.
        Assert.False(unit.onLoad(null));
        Assert.True(unit.onLoad(save.units[0]));
        Assert.Equal(save.units[0].unitIdx, unit.unit.idx);
        Assert.Equal("unit", unit.category);
        Assert.False(string.IsNullOrEmpty(unit.colliderSize));
    }

    [Fact]
    public void S5_03_ProtocolPoolHandsAnUpdateToTheBoundTargetUntilUnbound()
    {
        Protocol me = new Protocol(9001), target = new Protocol(9002);
        ProtocolPool.instance.connect(me);
        ProtocolPool.instance.connect(target);
        ProtocolPool.instance.bind(me, target);
        PlayerLoop.step(1f / 30f);
        // The update is checked only after the next step, and the target hears it as coming from
        // me, 9001.
        ProtocolPool.instance.update(me);
        PlayerLoop.step(1f / 30f);
        Assert.Equal(new[] { "connect", "bind 9002" }, me.heard);
        Assert.Equal(new[] { "connect", "bind 9001", "update from 9001" }, target.heard);
        ProtocolPool.instance.unbind(me);
        PlayerLoop.step(1f / 30f);
        ProtocolPool.instance.update(me);
        PlayerLoop.step(1f / 30f);
        // Skip(3) leaves only the unbind, so the update sent after unbinding no longer reaches the
        // target, while me hears both unbind overloads.
        Assert.Equal(new[] { "unbind 9001" }, target.heard.Skip(3));
        Assert.Equal(new[] { "unbind 9002", "unbind" }, me.heard.Skip(2));
    }

    class PingPong : E_TweenControl
    {
        /// <summary>
        /// Set to play ping-pong with vPlayConut 2, so the test must call OnFinished twice before
        /// the tween retires.
        /// </summary>
        public PingPong() { vTweentype = TweenControlType.eOncePingPong; vPlayConut = 2; }
    }

    [Fact]
    public void S5_04_TweenControlFollowsItsTargetAndLeavesAfterItsPlays()
    {
        GameObject target = new GameObject("target");
        target.transform.position = new Vector3(1f, 2f, 0f);
        PingPong tween = new GameObject("tween").AddComponent<PingPong>();
        tween.p_Offset = new Vector3(0f, 1f, 0f);
        tween.onStart(target);
        PlayerLoop.step(1f / 30f);
        PlayerLoop.step(1f / 30f);
        Assert.True(tween.gameObject.activeSelf);
        // Target (1, 2, 0) plus p_Offset (0, 1, 0) gives (1, 3, 0) after two steps.
        Assert.Equal(new Vector3(1f, 3f, 0f), tween.transform.position);
        tween.OnFinished();
        Assert.True(tween.gameObject.activeSelf);
        tween.OnFinished();
        PlayerLoop.step(1f / 30f);
        // Only after the second OnFinished and one more step is the object inactive and gone from
        // the tweencontrol entity list.
        Assert.False(tween.gameObject.activeSelf);
        Assert.Equal(0, LayerMgr.instance.getEntityList(define.EntityType.tweencontrol).count);
        Object.Destroy(target);
    }

    [Fact]
    public void S5_09_AnExceptionIsMailedShownInAnOkBoxAndClosesTheApp()
    {
        int quits = Application.quitCount;
        Application.openedURLs.Clear();
        GameObject broken = new GameObject("broken");
        broken.AddComponent<Broken>();
        PlayerLoop.run(0.1f);
        // Single also fails if the exception, thrown on every Update, led to more than one opened
        // URL during the 0.1 seconds.
        Assert.StartsWith("mailto:" + global.sValue.gFromEmail + "?subject=error%20reporting&body=", Application.openedURLs.Single());
        Assert.Contains("InvalidOperationException%3A%20broken%20on%20purpose", Application.openedURLs.Single());
        Assert.NotNull(find<E_OkBox>());
        Assert.Equal(quits, Application.quitCount);
        Object.Destroy(broken);
        PlayerLoop.run(5.5f);
        // Destroying broken stops new exceptions; the quit comes within the next 5.5 seconds,
        // after the ok box was shown without one.
        Assert.Equal(quits + 1, Application.quitCount);
    }

    /// <summary>
    /// Throws on every Update, giving the handler an InvalidOperationException whose message the
    /// test looks for, URL-encoded, in the mail body.
    /// </summary>
    class Broken : MonoBehaviour
    {
        void Update() { throw new System.InvalidOperationException("broken on purpose"); }
    }
}
