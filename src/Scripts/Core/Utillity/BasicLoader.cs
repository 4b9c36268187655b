/*
 * BasicAnimator sits between a Unity Animator and a behavior.IAnimationFuction listener. onStart
 * sets the listener, and onPlay starts an Animator state by name and resets the loop count. The
 * public event methods pass start, end, completion and named events on to the listener, tagged
 * with the current animation name. With no listener set, those events are ignored. onInit and
 * onFinish clear both the controller and the sprite.
 */
using UnityEngine;

using rennotia;
using constant;
using define;
using global;
using basis;

public class BasicAnimator : MonoBehaviour
{
	[SerializeField]
	protected Animator						vAnimator;
	[SerializeField]
	protected SpriteRenderer				vSpriteRenderer;
	[SerializeField]
	protected BasicCollider					vUnitCollider;

	protected behavior.IAnimationFuction	vAnimationFuction				= null;
	protected Spine.Unity.SkeletonUtility	vSkeletonUtility				= null;
	/// <summary>
	/// Counts completions since the last onPlay.
	/// </summary>
	protected int							vLoofCount						= 0;
	protected string						vCurrentAnimation				= string.Empty;

	public string 							currentAnimation
	{
		get { return vCurrentAnimation; }
	}

	public virtual void						onInit()
	{
		// Both serialized references must be assigned in the inspector, because a null here
		// throws; only setTimeScale checks for null.
		vAnimator.runtimeAnimatorController	= null;
		vSpriteRenderer.sprite				= null;
	}

	public virtual void						onStart(behavior.IAnimationFuction _spinefuction)
	{
		vAnimationFuction					= _spinefuction;
	}
	
	public virtual void						onFinish()
	{
		vAnimator.runtimeAnimatorController	= null;
		vSpriteRenderer.sprite				= null;
	}

	public virtual void						onLoadAnimator(RuntimeAnimatorController _runtimeanimatorcontroller)
	{
		vAnimator.runtimeAnimatorController	= _runtimeanimatorcontroller;
	}

	public void								onPlay(string _ani)
	{
		vCurrentAnimation					= _ani;
		// Resetting to 0 makes the first onCompleteDelegate after a play report 1.
		vLoofCount							= 0;
		vAnimator.Play(_ani);
	}

	public void								setTimeScale(float _value)
	{
		if(null != vAnimator)
		{
			// Animator speed scales playback: 1 is normal, 0.5 is half speed and 0 pauses.
			vAnimator.speed					= _value;
		}
	}

	//============================
	public void 							onAniamtionStart()
	{
		if(null != vAnimationFuction)
		{
			vAnimationFuction.onAniamtionStart(currentAnimation);
		}
	}
	
	public void 							onAniamtionEnd()
	{
		if(null != vAnimationFuction)
		{
			vAnimationFuction.onAniamtionEnd(currentAnimation);
		}
	}

	//============================
	public void 							onCompleteDelegate()
	{
		if(null != vAnimationFuction)
		{
			// Incremented before the call, so successive completions report 1, 2, 3 until the next
			// onPlay.
			vAnimationFuction.onCompleteDelegate(currentAnimation, ++vLoofCount);
		}
	}

	public void								onEvent(string _event)
	{
		if(null != vAnimationFuction)
		{
			vAnimationFuction.onEvent(currentAnimation, _event);
		}
	}
}
