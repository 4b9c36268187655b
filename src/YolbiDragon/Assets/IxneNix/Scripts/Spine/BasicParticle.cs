/*
 * Drives a particle hierarchy as if it were a Spine animation. On init it picks the system with
 * the longest startDelay plus duration as the timing reference. onPlay sets looping on the whole
 * hierarchy, with only "run" looping, then starts a countdown and plays. The owner must call
 * onParticleSystemUpdate with each frame's delta time. When the countdown reaches zero it is
 * reloaded when looping; otherwise end is signalled and the particles are stopped and cleared.
 * Start, end and complete are passed to the ISpineFuction given to onStart, with a null state and
 * track 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using rennotia;
using global;
using global::data.json;
using net.syvavo.sdk.parser;
using net.syvavo.sdk.info;
using behavior;

public class BasicParticle : MonoBehaviour
{
    /// <summary>
    /// Receives the forwarded callbacks; it stays null until onStart, and every forward checks for
    /// null.
    /// </summary>
    protected ISpineFuction vSpineFuction;

    [SerializeField]
    private ParticleSystem vRootParticle;
    /// <summary>
    /// The system under vRootParticle with the longest startDelay plus duration; its total time
    /// sets the countdown length.
    /// </summary>
    private ParticleSystem vRuntimeParticle;

	/// <summary>
	/// Gates onParticleSystemUpdate; set by AniamtionStart and cleared on finish or on a
	/// non-looping completion.
	/// </summary>
	private bool vIsRun = false;
	private bool vIsLoof = false;
	/// <summary>
	/// Seconds left in the current cycle, counted down by onParticleSystemUpdate.
	/// </summary>
	private float vFullTime = 0;
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        onInit();
    }

    public virtual void onInit()
    {
        onInitParticleSystem();
    }

    public virtual void onStart(ISpineFuction _spinefuction)
    {
        vSpineFuction = _spinefuction;
        onStartParticleSystem();
    }

    public virtual void onFinish()
    {
        onFinishParticleSystem();
    }

    public void onPlay(string _ani)
    {
		if (null == vRootParticle) 
		{
			return;
		}

		// Only "run" loops; any other name plays once.
		switch(_ani)
		{
			case "run":
			vIsLoof = true;
			break;
			default:
			vIsLoof = false;
			break;
		}
		setLoof(vRootParticle.transform, vIsLoof, true);

		// Resets the countdown and sets vIsRun before playback begins, so the first update already
		// counts.
		AniamtionStart(null, 0);
        vRootParticle.Play(true);
    }


    public void Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (vSpineFuction != null)
        {
            vSpineFuction.onEvent(state, trackIndex, e);
        }
    }

    public void AniamtionStart(Spine.AnimationState state, int trackIndex)
    {
		// For example, startDelay 0.5 and duration 2 give a 2.5 second cycle.
		vFullTime = vRuntimeParticle.startDelay + vRuntimeParticle.duration;
		vIsRun = true;
        if (vSpineFuction != null)
        {
            vSpineFuction.onAniamtionStart(state, trackIndex);
        }
    }

    public void AniamtionEnd(Spine.AnimationState state, int trackIndex)
    {
        if (vSpineFuction != null)
        {
            vSpineFuction.onAniamtionEnd(state, trackIndex);
        }
    }

    public void CompleteDelegate(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        if (vSpineFuction != null)
        {
            vSpineFuction.onCompleteDelegate(state, trackIndex, loopCount);
        }
		// Looping playback keeps vIsRun set, so the countdown continues into the next cycle.
		if (!vIsLoof)
		{
			vIsRun = false;
		}
    }

    public void onInitParticleSystem()
    {
		if (null == vRootParticle) 
		{
			return;
		}

		// The search includes vRootParticle itself, so with a non-null root the result is never
		// null.
		vRuntimeParticle = getHighRunTime(vRootParticle);


		vIsRun = false;
		vFullTime = vRuntimeParticle.startDelay + vRuntimeParticle.duration;
    }

    public void onStartParticleSystem()
    {
		vIsRun = false;
		vFullTime = vRuntimeParticle.startDelay + vRuntimeParticle.duration;
    }

    public void onFinishParticleSystem()
    {
		vIsRun = false;
		vFullTime = 0;
		vRootParticle.Stop(true);
		vRootParticle.Clear(true);
    }

	public void onParticleSystemUpdate(float _deltaTime)
	{
		if (!vIsRun)
		{
			return;
		}
		vFullTime -= _deltaTime;
		if (vFullTime <= 0)
		{
			if (vIsLoof)
			{

				// vFullTime is zero or negative here. For example, a 2.5 second cycle and
				// vFullTime -0.1 give 2.6.
				vFullTime = vRuntimeParticle.startDelay + vRuntimeParticle.duration - vFullTime;
			}
			else
			{
				AniamtionEnd(null, 0);
				vRootParticle.Stop(true);
				vRootParticle.Clear(true);
			}
			// Runs on both branches. On the one-shot branch it follows AniamtionEnd and also
			// clears vIsRun.
			CompleteDelegate(null, 0, 0);

		}
	}

    public void setTimeScale(float _value)
    {
        if (null != vRuntimeParticle)
        {
            // Only the reference system's speed changes; the other systems in the hierarchy keep
            // theirs.
            vRuntimeParticle.playbackSpeed = _value;
        }
    }

    /// <summary>
    /// Orders systems by descending startDelay plus duration, so the longest one sorts first. For
    /// example, totals 3 and 2 return -1, which puts the first argument first.
    /// </summary>
    public class ParticleSystemSort : IComparer<ParticleSystem>
    {
        public int Compare(ParticleSystem a, ParticleSystem b)
        {
			float A = a.duration + a.startDelay;
			float B = b.duration + b.startDelay;
			if (A < B)
			{
				return 1;
			}
			else if (A > B)
			{
				return -1;
			}
			else
			{
				return 0;
			}
        }
    }

	public static ParticleSystem getHighRunTime(ParticleSystem _root)
	{
		ParticleSystem Result = null;
		if (null == _root)
			return null;
		// Collects the root and all its descendant systems, then sorts them and takes the head.
		Vector<ParticleSystem> Contain = new Vector<ParticleSystem>();
		getHighRunTime(_root.transform, ref Contain);
		if (Contain.count == 0)
			return null;
		Contain.sort(new ParticleSystemSort());
		return Contain.get(0);
	}

    /// <summary>
    /// Walks the hierarchy depth-first, adding a node's system before visiting its children.
    /// </summary>
    public static void getHighRunTime(Transform _trans, ref Vector<ParticleSystem> _contain)
    {
        if (null == _trans)
        {
            return;
        }
        ParticleSystem ps = _trans.gameObject.GetComponent<ParticleSystem>();
        if (null != ps)
        {
            _contain.push(ps);
        }
        for (int i = 0; i < _trans.childCount; ++i)
        {
            Transform ChildItem = _trans.GetChild(i);
            getHighRunTime(ChildItem, ref _contain);
        }
    }

    /// <summary>
    /// Sets loop on this transform's system and, when _isChild is true, on every descendant.
    /// </summary>
    public static void setLoof(Transform _trans, bool _isLoop, bool _isChild)
    {
		if (null == _trans)
		{
			return;
		}
		ParticleSystem ps = _trans.gameObject.GetComponent<ParticleSystem>();
		if (null != ps)
		{
			ps.loop = _isLoop;
		}
		if(_isChild)
		{
			for (int i = 0; i < _trans.childCount; ++i)
			{
				Transform ChildItem = _trans.GetChild(i);
				setLoof(ChildItem, _isLoop, _isChild);
			}
		}

    }
}
