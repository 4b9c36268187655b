/*
 * Spine animator that forwards start, end, event and completion callbacks to vSpineFuction. Each
 * animation state and event is converted with ToString, and the track index is discarded.
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

using Spine;

public class ObjectAnimator : BasicSpine
{
  public override void Event(AnimationState state, int trackIndex, Spine.Event e)
  {
    // Every override skips the relay when vSpineFuction is null.
    if (null != vSpineFuction)
    {
      vSpineFuction.onEvent(state.ToString(), e.ToString());
    }
  }

  public override void AniamtionStart(AnimationState state, int trackIndex)
  {
    if (null != vSpineFuction)
    {
      vSpineFuction.onAniamtionStart(state.ToString());
    }
  }

  public override void AniamtionEnd(AnimationState state, int trackIndex)
  {
    if (null != vSpineFuction)
    {
      vSpineFuction.onAniamtionEnd(state.ToString());
    }
  }

  public override void CompleteDelegate(AnimationState state, int trackIndex, int loopCount)
  {
    if (null != vSpineFuction)
    {
      vSpineFuction.onCompleteDelegate(state.ToString(), loopCount);
    }
  }
}
