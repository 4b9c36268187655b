/*
 * Defence effects for monsters, each following the source unit 0.2 above it every frame.
 * Action50101 switches to "end" when the unit's isDefenceValue is off, and to "damage" while
 * isDamageDefence is set. Action50102 requeues "run" and notifies the unit through onDamageDefence
 * on each completed cycle.
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

namespace behavior
{
  //////////////////// 몬스터 이펙트
  //유닛에 붙어있는 보호막 이펙트
  public class Action50101 : EffectAction
  {
    /// <summary>
    /// Null when _from lacks an E_Unit, in which case the update skips all positioning and
    /// animation checks.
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
        vEffect.transform.position = new Vector3(vUnit.transform.position.x, vUnit.transform.position.y + 0.2f, 0f);

        // Both checks run every frame in this order, so when both hold, "damage" is the animation
        // requested last.
        if (false == vUnit.isDefenceValue)
        {
          vEffect.onChangeAniamtion("end", "end");
        }

        if (true == vUnit.isDamageDefence)
        {
          vEffect.onChangeAniamtion("damage", "damage");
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

  //유닛에 붙어있는 보호막 이펙트
  public class Action50102 : EffectAction
  {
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
        vEffect.transform.position = new Vector3(vUnit.transform.position.x, vUnit.transform.position.y + 0.2f, 0f);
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
      if (null != vEffect)
      {
        // The run command is queued first and the unit is then told directly, once per completed
        // animation cycle.
        pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doAnimation, "run", "run", string.Empty, this));

        vUnit.onDamageDefence();
      }
    }
    #endregion
  }
}
