/*
 * Effect actions that spawn or manage effects around a source entity, driven by onActionUpdate
 * and, where present, a per-action Timer ticked with deltaTime. Action51001 spawns four effects on
 * the corners of a square around the source and queues its own return after one second.
 * Action51002 looks up the source unit when it starts. Action51003 spawns two effects at the
 * monster's foot bones and queues its return immediately. Action51004 queues its return 0.7
 * seconds after starting. Every return goes through pushCommand with a doReturn command, and only
 * while vEffect is bound.
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

namespace behavior
{
  //사각형 형태의 이펙트
  public class Action51001 : EffectAction
  {
    /// <summary>
    /// Filled once in onStart from vFrom, so the spawned effects stay put if the source moves
    /// afterwards; zeroed in onFinish.
    /// </summary>
    private Vector3[] vSquarePosition = new Vector3[4];
    /// <summary>
    /// Ticked only from onActionUpdate, so the delayed return depends on the action being updated.
    /// </summary>
    private Timer vTimer = new Timer();

    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);

      // The corners must exist before StartEffect places effects on them.
      SetSquarePosition();
      StartEffect();

    }

    public override void onFinish()
    {
      base.onFinish();
      for (int i = 0; i < vSquarePosition.Length; i++)
      {
        vSquarePosition[i] = Vector3.zero;
      }

      vTimer.resetTimer();
    }

    void SetSquarePosition()
    {
      // Clockwise from the top-left, each corner lies 0.5 from the centre on both axes; for
      // example, a source at (2, 3) gives (1.5, 3.5), (2.5, 3.5), (2.5, 2.5) and (1.5, 2.5), all
      // at z 0.
      vSquarePosition[0] = new Vector3(vFrom.transform.position.x + -0.5f,
        vFrom.transform.position.y + 0.5f, 0f);
      vSquarePosition[1] = new Vector3(vFrom.transform.position.x + 0.5f,
        vFrom.transform.position.y + 0.5f, 0f);
      vSquarePosition[2] = new Vector3(vFrom.transform.position.x + 0.5f,
        vFrom.transform.position.y + -0.5f, 0f);
      vSquarePosition[3] = new Vector3(vFrom.transform.position.x + -0.5f,
        vFrom.transform.position.y + -0.5f, 0f);
    }

    void StartEffect()
    {
      SquareEffect();

      // DestroyEffect runs one second of updates after starting.
      vTimer.onStartTimer(1.0f, DestroyEffect);
    }

    void SquareEffect()
    {
      for (ulong i = 0; i < 4; i++)
      {
        // Each corner gets its own newly created effect with the same source entity; these are
        // separate from vEffect.
        E_Effect effect = E_Effect.onCreateEffect(1, fromEntity);
        effect.transform.position = vSquarePosition[i];
      }

    }

    void DestroyEffect()
    {
      if (null != vEffect)
      {
        pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
      }
    }

    #region --- inheritance
    public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionUpdate(_me, _target, deltaTime);
      vTimer.updateTimer(deltaTime);
      return isEnd;
    }

    public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionLateUpdate(_me, _target, deltaTime);
      return isEnd;
    }
    #endregion
  }

  public class Action51002 : EffectAction
  {
    private E_Unit vUnit;

    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);
      // Kept until onFinish; DefenceEffect looks the unit up again from vFrom.
      vUnit = _from.GetComponent<E_Unit>();

      StartEffect();
    }

    public override void onFinish()
    {
      base.onFinish();
      vUnit = null;
    }

    void StartEffect()
    {
      DefenceEffect();
    }

    void DefenceEffect()
    {
      E_Unit unit = vFrom.GetComponent<E_Unit>();

      if (null == unit) return;
    }

    #region --- inheritance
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
    #endregion
  }

  //몬스터가 걸을 때 발에 연기가 나오는 이펙트
  public class Action51003 : EffectAction
  {
    /// <summary>
    /// Read from _from; FootEffect uses its animator to find bone positions.
    /// </summary>
    private E_Monster vMonster;
    private Timer vTimer = new Timer();

    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);
      vMonster = _from.GetComponent<E_Monster>();
      StartEffect();
    }

    void StartEffect()
    {
      // Spawning and the return are queued in the same call, so this action ends without waiting
      // on vTimer.
      FootEffect();
      DestroyEffect();
    }

    void DestroyEffect()
    {
      if (null != vEffect)
      {
        pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
      }
    }

    void FootEffect()
    {
      // Both effects use the source entity and are placed at the world positions of named Spine
      // bones.
      E_Effect leftFoot = E_Effect.onCreateEffect(1, fromEntity);
      E_Effect rightFoot = E_Effect.onCreateEffect(1, fromEntity);

      leftFoot.transform.position = vMonster.animator.getBoneWorldPosition("right_foot_02");
      rightFoot.transform.position = vMonster.animator.getBoneWorldPosition("left_foot_01");
    }

    #region --- inheritance
    public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionUpdate(_me, _target, deltaTime);
      vTimer.updateTimer(deltaTime);
      return isEnd;
    }

    public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionLateUpdate(_me, _target, deltaTime);
      return isEnd;
    }
    #endregion
  }

  public class Action51004 : EffectAction
  {
    private E_Monster vMonster;
    private Timer vTimer = new Timer();

    public override void onStart(Entity _me, Entity _from, Entity _to)
    {
      base.onStart(_me, _from, _to);
      vMonster = _from.GetComponent<E_Monster>();
      StartEffect();
    }

    public override void onFinish()
    {
      base.onFinish();
      vMonster = null;
      vTimer.resetTimer();
    }

    void StartEffect()
    {
      ItemEffect();

      // The return is queued once 0.7 seconds of deltaTime have been passed to the timer.
      vTimer.onStartTimer(0.7f, DestroyEffect);
    }

    void ItemEffect()
    {
    }

    void DestroyEffect()
    {
      if (null != vEffect)
      {
        pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
      }
    }

    #region --- inheritance
    public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionUpdate(_me, _target, deltaTime);
      vTimer.updateTimer(deltaTime);
      return isEnd;
    }

    public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
    {
      bool isEnd = base.onActionLateUpdate(_me, _target, deltaTime);
      return isEnd;
    }
    #endregion
  }
}
