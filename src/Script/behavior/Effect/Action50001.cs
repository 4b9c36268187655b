/*
 * Three effect actions, updated each frame and sent Spine callbacks through IAnimationFuction.
 * Action50001 queues the return of its effect once an animation completes. Action50002 keeps a
 * shield effect just below the source unit and switches it to "end" while the unit is not
 * invincible. Action50003 pins the effect to the source object and queues the "run" animation
 * again on each completion. All three rely on the base class's vEffect, which is set in onStart
 * and cleared in onFinish.
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

namespace behavior
{
  //////////////////// 유닛 이펙트
  public class Action50001 : EffectAction
  {
    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);

    }

    public override void onFinish()
    {
      base.onFinish();

    }

    public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionUpdate(_me, _target, deltaTime);
      return isEnd;
    }

    public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionLateUpdate(_me, _target, deltaTime);
      return isEnd;
    }

    public override void onEvent(string _animation, string _event)
    {

    }

    public override void onAniamtionStart(string _animation)
    {

    }

    public override void onAniamtionEnd(string _animation)
    {

    }

    public override void onCompleteDelegate(string _animation, int loopCount)
    {
      // Queued through pushCommand only while an effect is still bound.
      if (null != vEffect)
      {
        pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, string.Empty, string.Empty, string.Empty, this));
      }
    }
  }

  //유닛에 붙어있는 보호막 이펙트
  public class Action50002 : EffectAction
  {
    /// <summary>
    /// Taken from _from in onStart; it is null when _from has no E_Unit component, and the
    /// per-frame follow is then skipped.
    /// </summary>
    private E_Unit vUnit;

    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);

      vUnit = _from.GetComponent<E_Unit>();
    }

    public override void onFinish()
    {
      base.onFinish();
      vUnit = null;
    }

    #region --- inheritance
    public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionUpdate(_me, _target, deltaTime);

      if (null != vUnit)
      {
        // Follows the unit 0.2 below it with z forced to 0; for example, a unit at (3, 1, 5) puts
        // the effect at (3, 0.8, 0).
        vEffect.transform.position = new Vector3(vUnit.transform.position.x, vUnit.transform.position.y - 0.2f, 0f);

        // This is requested again on every frame in which the unit is not invincible.
        if (false == vUnit.isInvincibility)
        {
          vEffect.onChangeAniamtion("end", "end");
        }
      }

      return isEnd;
    }

    public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionLateUpdate(_me, _target, deltaTime);

      return isEnd;
    }

    public override void onEvent(string _animation, string _event)
    {

    }

    public override void onAniamtionStart(string _animation)
    {

    }

    public override void onAniamtionEnd(string _animation)
    {

    }

    public override void onCompleteDelegate(string _animation, int loopCount)
    {

    }
    #endregion
  }


  ///////////////bow 이펙트
  public class Action50003 : EffectAction
  {
    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);


    }

    public override void onFinish()
    {
      base.onFinish();
    }

    public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionUpdate(_me, _target, deltaTime);

      // Copies vFrom's full position, z included, every frame.
      vEffect.transform.position = vFrom.transform.position;

      return isEnd;
    }

    public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionLateUpdate(_me, _target, deltaTime);

      return isEnd;
    }

    public override void onEvent(string _animation, string _event)
    {

    }

    public override void onAniamtionStart(string _animation)
    {

    }

    public override void onAniamtionEnd(string _animation)
    {

    }

    public override void onCompleteDelegate(string _animation, int loopCount)
    {
      if (null != vEffect)
      {
        // Each completed cycle queues "run" again, whatever animation just finished.
        pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doAnimation, "run", "run", string.Empty, this));
      }
    }
  }
}
