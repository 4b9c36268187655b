/*
 * BasicCollider subclass whose onStart and onFinish hooks have empty bodies.
 */
using UnityEngine;
using define;
using utillity;
using rennotia;
using behavior;

public class EffectCollider : BasicCollider
{
	public EffectCollider()
	{
		
	}

	public void onStart()
	{
	}

	public void onFinish()
	{
	}
}
