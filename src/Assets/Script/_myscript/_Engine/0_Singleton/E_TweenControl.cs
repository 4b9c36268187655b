/*
 * Runs every TweenSprite on its own GameObject and decides what happens each time they finish.
 * onStart sets a target to follow and pushes the object to LayerMgr; enterLayer then restores the
 * play count, activates the object and plays the tweens forward. Each OnFinished call spends one
 * play and, depending on vTweentype, reverses the tweens or calls recycle, which rewinds the
 * tweens, deactivates and detaches the object and removes it from LayerMgr. init must run first,
 * since it caches the tweens and the starting play count.
 */
using UnityEngine;
using System;

public class E_TweenControl : Entity
{
    #region Enum ----------------
    public enum TweenControlType
    {
        eNone = 0,
        eDestroy = 1,
        eOncePingPong = 2,
        eLoofCount = 3,
    }

    public enum zSortType
    {
        eNone = 0,
        eLow = 1,
        eTop = 2,
    }

    #endregion --------------------

    #region Inspector -----------------

    [SerializeField]
    protected zSortType vzSortType;

    [SerializeField]
    protected TweenControlType vTweentype;

    protected TweenSprite[] vTweenerContain;

    [SerializeField]
    protected GameObject vTarget;

    [SerializeField]
    protected int vPlayConut = 1;
    /// <summary>
    /// Holds the configured play count from init, so each showing can start again after OnFinished
    /// has counted vPlayConut down.
    /// </summary>
    protected int vPlayConutCopy = 1;
    protected Vector3 vOffset = Vector3.zero;

    #endregion -----------------------
    #region Entity ------------------
    public override void Update()
    {
        base.Update();

        // With a target set, the object is snapped to the target's position plus the offset every
        // frame, before z sorting is applied again.
        if (null != p_Target)
        {
            this.transform.position = p_Target.transform.position + p_Offset;
        }

        switch (this.vzSortType)
        {
            case zSortType.eNone:
                break;
            case zSortType.eTop:
                this.zAxisTop();
                break;
            case zSortType.eLow:
                this.zAxisLow();
                break;
        }
    }

    public override void init()
    {
        this.vType = define.EntityType.tweencontrol;

        this.pushGameData();
        this.setLayer();
        switch (this.vzSortType)
        {
            case zSortType.eNone:
                break;
            case zSortType.eTop:
                this.zAxisTop();
                break;
            case zSortType.eLow:
                this.zAxisLow();
                break;
        }

        // Copied here because vPlayConut is decremented during play; enterLayer and onShow restore
        // it from this copy.
        this.vPlayConutCopy = vPlayConut;

        // Only tweens on this same GameObject are collected; until init runs the array stays null
        // and reset, play and reversePlay return at once.
        vTweenerContain = this.GetComponents<TweenSprite>();
    }

    public override void destroy()
    {
        base.destroy();
    }

    public override void pushGameData()
    {
        base.pushGameData();
    }

    public override void removeGameData()
    {
        base.removeGameData();
    }

    public override void enterLayer()
    {
        base.enterLayer();
        this.vPlayConut = this.vPlayConutCopy;
        this.gameObject.SetActive(true);
        play();
    }

    public override void outLayer()
    {
        base.outLayer();
    }

    #endregion ----------------

    public GameObject p_Target
    {
        get { return vTarget; }
        set { vTarget = value; }
    }

    public Vector3 p_Offset
    {
        get { return vOffset; }
        set { vOffset = value; }
    }

    public virtual void onStart(GameObject _Target)
    {
        this.p_Target = _Target;

        this.onShow();
    }

    public override void OnFinished()
    {
        base.OnFinished();

        // Example for eOncePingPong with count 2: the first finish leaves 1 and plays in reverse;
        // the second leaves 0, reverses again and recycles. With eNone the count only goes down.
        this.vPlayConut--;
        switch (this.vTweentype)
        {
            case TweenControlType.eDestroy:
                this.recycle();
                break;
            case TweenControlType.eOncePingPong:
                this.reversePlay();
                if (this.vPlayConut <= 0)
                {
                    this.recycle();
                }
                break;
            // Recycles on the finish that brings the count to zero, e.g. the third finish with
            // count 3; this branch starts no new play.
            case TweenControlType.eLoofCount:
                if (this.vPlayConut <= 0)
                {
                    this.recycle();
                }
                break;
        }
    }

    public virtual void recycle()
    {
        this.reset();
        this.gameObject.SetActive(false);

        // Detached from its parent so it no longer moves with the object it was shown on.
        this.transform.parent = null;
        SingletonObject<LayerMgr>.instance.remove(this);
    }

    protected virtual void onShow()
    {
        this.vPlayConut = this.vPlayConutCopy;

        SingletonObject<LayerMgr>.instance.push(this);
    }


    protected void reset()
    {
        if (null == this.vTweenerContain)
        {
            return;
        }

        foreach (TweenSprite tweener in this.vTweenerContain)
        {
            tweener.ResetToBeginning();
        }
    }

    protected void play()
    {
        if (null == this.vTweenerContain)
        {
            return;
        }

        foreach (TweenSprite tweener in this.vTweenerContain)
        {
            tweener.PlayForward();
        }
    }

    protected void reversePlay()
    {
        if (null == this.vTweenerContain)
        {
            return;
        }

        foreach (TweenSprite tweener in this.vTweenerContain)
        {
            tweener.PlayReverse();
        }
    }
}
