// Stand-in for the Spine runtime (a renderer): skeletons with bones by name, and an animation state that "plays"
// an animation for a fixed span of game time, then raises Complete (and loops if asked); no events are invented.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class SkeletonData
    {
        public string Name { get; set; } = string.Empty;
    }

    public class AnimationStateData
    {
        public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }
        public SkeletonData SkeletonData { get; private set; }
    }

    public class Bone
    {
        public string Name { get; set; }
        public float WorldX { get; set; }
        public float WorldY { get; set; }
    }

    public class Skeleton
    {
        private readonly Dictionary<string, Bone> vBones = new Dictionary<string, Bone>();
        public Skeleton(SkeletonData data) { Data = data; }
        public SkeletonData Data { get; private set; }
        public string Skin { get; private set; }
        public void SetSkin(string skinName) { Skin = skinName; }
        // every bone stands at the skeleton's origin: the stand-in has no bone data
        public Bone FindBone(string boneName)
        {
            Bone bone;
            if (!vBones.TryGetValue(boneName, out bone)) vBones[boneName] = bone = new Bone { Name = boneName };
            return bone;
        }
    }

    public class Event
    {
        public Event(string name) { Name = name; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);
        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event StartEndDelegate Start;
        public event StartEndDelegate End;
        public event EventDelegate Event;
        public event CompleteDelegate Complete;

        // how long one play of any animation lasts, in game seconds
        public static float Duration = 0.5f;

        public AnimationState(AnimationStateData data) { Data = data; }
        public AnimationStateData Data { get; private set; }
        public string AnimationName { get; private set; } = string.Empty;
        public bool Loop { get; private set; }
        public float TimeScale { get; set; } = 1f;
        private float vTime;
        private int vLoops;
        private bool vPlaying;

        private int vVersion;

        public void SetAnimation(string name, bool loop)
        {
            if (vPlaying && End != null) End(this, 0);
            vVersion++;
            AnimationName = name ?? string.Empty;
            Loop = loop;
            vTime = 0f;
            vLoops = 0;
            vPlaying = AnimationName.Length > 0;
            if (vPlaying && Start != null) Start(this, 0);
        }

        public void ClearTracks()
        {
            if (vPlaying && End != null) End(this, 0);
            vVersion++;
            vPlaying = false;
            AnimationName = string.Empty;
        }

        public void Update(float delta)
        {
            if (!vPlaying) return;
            vTime += delta * TimeScale;
            if (vTime < Duration) return;
            vTime -= Duration;
            vLoops++;
            int version = vVersion;
            if (Complete != null) Complete(this, 0, vLoops);
            if (version != vVersion || Loop) return;
            vPlaying = false;
            if (End != null) End(this, 0);
        }

        // the current animation's name, as the runtime's state prints it
        public override string ToString() { return AnimationName; }
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : UnityEngine.Object
    {
        public SkeletonData GetSkeletonData(bool quiet) { return new SkeletonData { Name = name }; }
        public AnimationStateData GetAnimationStateData() { return new AnimationStateData(GetSkeletonData(true)); }
    }

    public class SkeletonUtility : MonoBehaviour { }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public AnimationState state { get; private set; } = new AnimationState(new AnimationStateData(new SkeletonData()));
        public Skeleton skeleton { get; private set; }
        public SkeletonData skeletonData { get; private set; }
        public bool loop { get; set; }
        public float timeScale { get; set; } = 1f;
        public string AnimationName { get { return state.AnimationName; } }
        public string skinName { get; private set; } = string.Empty;

        // the game's own: takes a loaded skeleton for this renderer (the state it listens to stays the same)
        public void onReset(SkeletonDataAsset dataAsset, SkeletonData data, Skeleton skeleton, AnimationState animationState, MonoBehaviour owner)
        {
            skeletonDataAsset = dataAsset;
            skeletonData = data;
            this.skeleton = skeleton;
            state.ClearTracks();
        }

        // the game's own: plays the animation in the skin, looping when loop is set
        public void onPlay(string skin, string animation)
        {
            skinName = skin ?? string.Empty;
            if (skeleton != null) skeleton.SetSkin(skinName);
            state.SetAnimation(animation, loop);
        }

        // the game's own: stops and lets go of the skeleton
        public void onFinish()
        {
            state.ClearTracks();
            skeleton = null;
            skeletonData = null;
            skeletonDataAsset = null;
        }

        void Update()
        {
            state.TimeScale = timeScale;
            state.Update(Time.deltaTime);
        }
    }
}
