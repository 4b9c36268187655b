/*
 * Wraps a SkeletonAnimation so that skeletons can be swapped at runtime and skins and animations
 * played by name. It also turns Spine AnimationState callbacks into string IAnimationFuction
 * calls. Awake calls onInit, which attaches the four state handlers only if a state exists and
 * clears the cached skeleton, skin and animation. onStart sets the listener. setSkin and onPlay
 * return early until onLoadSkeletonDataAsset has supplied a SpineSkeleton. Animations registered
 * through pushLoofAniamtion play looping and all others play once. onFinish clears the loop set
 * and cached state, then calls onFinish on the SkeletonAnimation.
 */
using UnityEngine;
using System;
using Spine.Unity;
using rennotia;
using Spine;
using global;
using global::data.json;
using net.syvavo.sdk.parser;
using net.syvavo.sdk.info;
using behavior;

public class BasicSpine : MonoBehaviour {

    [SerializeField]
    protected SkeletonAnimation vSkeletonAnimation;
    [SerializeField]
    protected SkeletonDataAsset vSkeletonDataAsset;

	[SerializeField]
	protected MeshRenderer vMeshRenderer;
	[SerializeField]
	protected MeshFilter vMeshFilter;
    /// <summary>
    /// The currently loaded bundle; while it is null, setSkin and both onPlay overloads do nothing.
    /// </summary>
    private SpineSkeleton vSpineSkeleton = null;
    [SerializeField]
    protected string vDefaultSkin = string.Empty;
    [SerializeField]
    protected string vDefaultAnimation = string.Empty;
    private string vCurrentSkin = string.Empty;
    private string vCurrentAnimation = string.Empty;
    [SerializeField]
    protected BasicCollider vUnitCollider;
    /// <summary>
    /// Listener for the converted callbacks; set by onStart and checked for null before each call.
    /// </summary>
    protected IAnimationFuction vSpineFuction;

	/// <summary>
	/// Reused buffer; rendererConner overwrites it and returns the same array on every read.
	/// </summary>
	private Vector3[] vRendererConner = new Vector3[4];

	protected Spine.Unity.SkeletonUtility vSkeletonUtility = null;

    /// <summary>
    /// Names of the animations that play looping; filled by pushLoofAniamtion and emptied by
    /// onFinish.
    /// </summary>
    private Set<string> vLoofAnimations = new Set<string>();

	public Bounds rendererBounds
	{
		get 
		{
			Bounds Result;
			Result = new Bounds();
			// Starts from an empty Bounds and lets sFunction.getBoundsEncapsulate fill it from the
			// mesh renderer.
			sFunction.getBoundsEncapsulate(vMeshRenderer, ref Result);
			return Result;
		}
	}

	public Vector3[] rendererConner
	{
		get 
		{
			Bounds BasicState;
			BasicState = new Bounds();
			sFunction.getBoundsEncapsulate(vMeshRenderer, ref BasicState);
			sFunction.getBoundConner(BasicState, ref vRendererConner);
			return vRendererConner;
		}
	}
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        onInit();
    }

    public virtual void onInit()
    {
        if (null == vSkeletonAnimation)
        {
            return;
        }
        if (vSkeletonAnimation.state != null)
        {
            // Handlers are attached only when state already exists; a null state here leaves all
            // four unsubscribed.
            vSkeletonAnimation.state.Event += this.Event;
            vSkeletonAnimation.state.Start += this.AniamtionStart;
            vSkeletonAnimation.state.End += this.AniamtionEnd;
            vSkeletonAnimation.state.Complete += this.CompleteDelegate;
        }
        vSpineSkeleton = null;
        // The serialized asset is dropped here and later replaced by the one from
        // onLoadSkeletonDataAsset.
        vSkeletonDataAsset = null;
        vCurrentSkin = string.Empty;
        vCurrentAnimation = string.Empty;
    }

    public virtual void onStart(IAnimationFuction _spinefuction)
    {
        vSpineFuction = _spinefuction;
    }

    public virtual void onFinish()
    {
        vLoofAnimations.allRemove();
		vSpineSkeleton = null;
        vSkeletonDataAsset = null;
        vCurrentSkin = string.Empty;
		vCurrentAnimation = string.Empty;
		vSkeletonAnimation.onFinish();
    }

    public virtual void pushLoofAniamtion(string _ani)
    {
        vLoofAnimations.push(_ani);
    }

    public virtual void onLoadSkeletonDataAsset(SpineSkeleton _skeletondataasset)
    {
        // Passing the bundle that is already loaded is a no-op, so the skeleton is not reset.
        if (vSpineSkeleton == _skeletondataasset)
        {
            return;
        }
        vSpineSkeleton = _skeletondataasset;
        vSkeletonDataAsset = vSpineSkeleton.skeletonDataAsset;
        // Hands the bundle's asset, data, skeleton and state to the SkeletonAnimation, along with
        // this component.
        vSkeletonAnimation.onReset(_skeletondataasset.skeletonDataAsset, _skeletondataasset.skeletonData, _skeletondataasset.skeleton, _skeletondataasset.animationState, this);

    }

    public void setSkin(string _skin)
    {
        if (null == vSkeletonAnimation)
        {
            return;
        }
        if (vSpineSkeleton == null)
        {
            return;
        }
        string Ani = vCurrentAnimation;
        // The current animation is replayed under the new skin only when the skin differs; the
        // skin is recorded either way.
        if (!vCurrentSkin.Equals(_skin))
        {
            vSkeletonAnimation.onPlay(_skin, vCurrentAnimation);
        }
        vCurrentSkin = _skin;

    }

    public virtual void onPlay(string _skin, string _ani)
    {

        if (null == vSkeletonAnimation)
        {
            return;
        }
        if (vSpineSkeleton == null)
        {
            return;
        }

        // Whether the animation loops depends only on whether its name is in vLoofAnimations.
        if (vLoofAnimations.isExist(_ani))
        {
            if (string.IsNullOrEmpty(vCurrentAnimation))
            {
                vSkeletonAnimation.loop = true;
            }
            else
            {
                vSkeletonAnimation.loop = true;
            }
        }
        else
        {
            vSkeletonAnimation.loop = false;
        }
        vCurrentSkin = _skin;
        vCurrentAnimation = _ani;
        vSkeletonAnimation.onPlay(vCurrentSkin, vCurrentAnimation);
    }

    public virtual void onPlay(string _ani)
    {

        if (null == vSkeletonAnimation)
        {
            return;
        }
        if (vSpineSkeleton == null)
        {
            return;
        }

        // Keeps the current skin. The only early return comes when this looping animation is
        // already playing with loop set. For example, with "run" registered and already looping,
        // onPlay("run") returns without restarting it.
        if (vLoofAnimations.isExist(_ani))
        {
            if (vSkeletonAnimation.state != null)
            {
                if (string.IsNullOrEmpty(vSkeletonAnimation.AnimationName))
                {
                    vSkeletonAnimation.loop = true;
                }
                else
                {
                    if (vSkeletonAnimation.AnimationName.Equals(_ani))
                    {

                        if (!vSkeletonAnimation.loop)
                        {
                            vSkeletonAnimation.loop = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        vSkeletonAnimation.loop = true;
                    }
                }
            }
            else
            {
                vSkeletonAnimation.loop = true;
            }

        }
        else
        {
            vSkeletonAnimation.loop = false;
        }
        vCurrentAnimation = _ani;
        vSkeletonAnimation.onPlay(vCurrentSkin, vCurrentAnimation);
    }

    public void setTimeScale(float _value)
    {
        if (null != vSkeletonAnimation)
        {
            vSkeletonAnimation.timeScale = _value;
        }
    }

	public Vector3 getBoneWorldPosition (string _boneName) {
        // NaN x and y mark a missing skeleton or bone, so callers can test for them.
        Vector3 Result = sFunction.toVector3(Single.NaN, Single.NaN, 0);
        if (null != vSkeletonAnimation && vSkeletonAnimation.skeleton != null)
        {
            Spine.Skeleton skeleton = vSkeletonAnimation.skeleton;
            Spine.Bone bone = skeleton.FindBone(_boneName);
            if (bone != null)
            {
                Result.x = bone.WorldX;
                Result.y = bone.WorldY;
                // The bone's world coordinates are offset by this transform's position only.
                Result += this.transform.position;
            }
        }
        return Result;
	}

    public virtual void Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (vSpineFuction != null)
        {
            // The listener receives the ToString text of the state and event objects.
            vSpineFuction.onEvent(state.ToString(), e.ToString());
        }
    }

    public virtual void AniamtionStart(Spine.AnimationState state, int trackIndex)
    {
        if (vSpineFuction != null)
        {
            vSpineFuction.onAniamtionStart(state.ToString());
        }
    }

    public virtual void AniamtionEnd(Spine.AnimationState state, int trackIndex)
    {
        if (vSpineFuction != null)
        {
            vSpineFuction.onAniamtionEnd(state.ToString());
        }
    }

    public virtual void CompleteDelegate(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        if (vSpineFuction != null)
        {
            vSpineFuction.onCompleteDelegate(state.ToString(), loopCount);
        }
    }


    /// <summary>
    /// Bundles one skeleton data asset together with the skeleton data, Skeleton and AnimationState
    /// built from it.
    /// </summary>
    public class SpineSkeleton
    {
        private string vCategory = string.Empty;
        public string category { get { return vCategory; } }

        private string vCode = string.Empty;
        public string code { get { return vCode; } }

        private SkeletonDataAsset vSkeletonDataAsset = null;
        public SkeletonDataAsset skeletonDataAsset { get { return vSkeletonDataAsset; } }

        private Skeleton vSkeleton = null;
        public Skeleton skeleton { get { return vSkeleton; } }

        private SkeletonData vSkeletonData = null;
        public SkeletonData skeletonData { get { return vSkeletonData; } }

        private AnimationState vAnimationState = null;
        public AnimationState animationState { get { return vAnimationState; } }

        public void onLoadSpineSkeleton(string _category, string _code, SkeletonDataAsset _skeletonDataAsset)
        {
            vCategory = _category;
            vCode = _code;
            vSkeletonDataAsset = _skeletonDataAsset;
            vSkeletonData = vSkeletonDataAsset.GetSkeletonData(false);
            // Each bundle gets a new Skeleton and AnimationState, so every bundle has its own pose
            // and track state.
            vSkeleton = new Skeleton(vSkeletonData);
            vAnimationState = new AnimationState(this.vSkeletonDataAsset.GetAnimationStateData());
        }
    }
}
