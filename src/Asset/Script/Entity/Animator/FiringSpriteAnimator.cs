/*
 * Sprite-based animator that adds nothing to BasicSprite's own behaviour.
 */
using UnityEngine;
using sch;
using rennotia;
using utillity;

using Spine;

public class FiringSpriteAnimator : BasicSprite
{

}
