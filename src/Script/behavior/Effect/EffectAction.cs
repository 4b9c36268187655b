/*
 * Base class for effect actions. onStart binds the behavior's own entity as an E_Effect, and
 * onFinish clears it. The Spine callbacks are left empty for subclasses, and the animation, return
 * and death commands are mapped onto the behavior or the effect.
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

namespace behavior
{
  public class EffectAction : ActionRoot, IAnimationFuction, ICommandAction
  {
    protected E_Effect vEffect;

    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);
      // Null when the behavior's entity is not an E_Effect; doReturn and doDeath then do nothing
      // but still report true.
      vEffect = vBehavior.meEntity as E_Effect;
    }

    public override void onFinish()
    {
      base.onFinish();
      vEffect = null;
    }

    #region --- spine
    public virtual void onEvent(string _animation, string _event)
    {

    }

    public virtual void onAniamtionStart(string _animation)
    {

    }

    public virtual void onAniamtionEnd(string _animation)
    {

    }

    public virtual void onCompleteDelegate(string _animation, int loopCount)
    {

    }
    #endregion

    #region --- inheritance
    public virtual void doRandomAniamtion(string _category)
    {
      if (null != vBehavior)
      {
        vBehavior.onChangeAniamtion(_category);
      }
    }
    public virtual void doAniamtion(string _category, string _animation)
    {
      if (null != vBehavior)
      {
        vBehavior.onChangeAniamtion(_category, _animation);
      }
    }

    public virtual void doLoadResource(string _resources)
    {

    }

    /// <summary>
    /// Effects ignore damage and always report false.
    /// </summary>
    public virtual bool doDamage(bool _value)
    {
      return false;
    }

    public virtual bool doReturn()
    {
      if (null != vEffect)
      {
        vEffect.doReturn();
      }

      return true;
    }

    public virtual bool doDeath()
    {
      if (null != vEffect)
      {
        vEffect.doDeath();
      }

      return true;
    }
    #endregion
  }
}
