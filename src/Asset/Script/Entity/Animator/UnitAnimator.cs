/*
 * Spine animator for units; onStart simply defers to BasicSpine.
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

using behavior;


public class UnitAnimator : BasicSpine
{
  public override void onStart(IAnimationFuction _spinefuction)
  {
    base.onStart(_spinefuction);
  }
}
