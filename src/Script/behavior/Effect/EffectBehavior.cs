/*
 * Behavior that runs on an E_Effect. Animation changes are checked against the lock lists of every
 * current action, then applied to the effect and recorded. onParser rebinds the three entities and
 * their GameObjects directly, without going through onStart.
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

namespace behavior
{
  public class EffectBehavior : BehaviorRoot
  {
    private E_Effect vEffect;

    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);
      vEffect = vMeEntity as E_Effect;
    }

    public override void onFinish()
    {
      base.onFinish();
      vEffect = null;
    }

    /// <summary>
    /// Any current ActionRoot that locks the category or the animation vetoes the change with
    /// false; entries that are not ActionRoot are skipped. With no bound effect nothing plays, and
    /// true is still returned.
    /// </summary>
    public override bool onChangeAniamtion(string _category, string _animation)
    {
      if(null != vCurrentActions)
      {
        for (int i = 0; i < vCurrentActions.count; i++)
        {
          ActionRoot temp = vCurrentActions.get(i) as ActionRoot;
          if (null != temp)
          {
            if (temp.isExistLockCategory(_category) == true)
            {
              return false;
            }

            if (temp.isExistLockAniamtion(_animation) == true)
            {
              return false;
            }
          }
        }
      }

      if (null != vEffect)
      {
        vEffect.onChangeAniamtion(_animation);

        setCurrentAction(_category, _animation);
      }

      return true;
    }

    public override bool onChangeAniamtion(string _category)
    {
      if (string.IsNullOrEmpty(_category))
      {
        return false;
      }

      // Picks a random animation from the category. A null or empty category, or no animation
      // found, gives false; otherwise true is returned whether or not the two-argument call
      // accepted the change.
      string ani = getRandomAniamtion(_category);
      if (string.IsNullOrEmpty(ani) == true)
      {
        return false;
      }

      onChangeAniamtion(_category, ani);

      return true;
    }
    
    public void onParser(Entity _me, Entity _from, Entity _to)
    {
      vMeEntity = _me;
      vFromEntity = _from;
      vToEntity = _to;

      // GameObject references are cleared first so that a null entity never leaves an object from
      // an earlier binding behind.
      vMe = null;
      vFrom = null;
      vTo = null;

      if (null != vMeEntity)
      {
        vMe = vMeEntity.gameObject;
      }

      if (null != vFromEntity)
      {
        vFrom = vFromEntity.gameObject;
      }

      if (null != vToEntity)
      {
        vTo = vToEntity.gameObject;
      }
    }

    public void onParser(Entity _me, Entity _from)
    {
      // This form leaves vToEntity and vTo as they were.
      vMeEntity = _me;
      vFromEntity = _from;

      vMe = null;
      vFrom = null;

      if (null != vMeEntity)
      {
        vMe = vMeEntity.gameObject;
      }

      if (null != vFromEntity)
      {
        vFrom = vFromEntity.gameObject;
      }
    }
  }
}
