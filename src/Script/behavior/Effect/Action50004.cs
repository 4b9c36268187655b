/*
 * Shield effect on a unit. Each frame the effect is held slightly left of and above the source
 * unit, and it switches to "end" while the unit is shooting a skill. Any completed animation
 * queues "begin".
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

namespace behavior
{
  public class Action50004 : EffectAction//캐릭터에 쉴드 걸려있는 이펙트
  {
    private E_Unit vUnit;

    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);
      // The cast yields null for a non-unit source, and onActionUpdate then dereferences vUnit, so
      // this action needs an E_Unit source.
      vUnit = fromEntity as E_Unit;
    }

    public override void onFinish()
    {
      base.onFinish();
      vUnit = null;
    }

    public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionUpdate(_me, _target, deltaTime);

      if (null != vEffect)
      {
        // For example, a unit at (2, 1) places the effect at (1.95, 1.2, 0).
        vEffect.transform.position = new Vector3(vUnit.transform.position.x - 0.05f, vUnit.transform.position.y + 0.2f, 0f);

        if (true == vUnit.isSkillShoot)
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
      if (null != vEffect)
      {
        pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doAnimation, "begin", "begin", this));
      }
    }
  }
}
