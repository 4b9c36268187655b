/*
 * BasicCollider subclass whose onStart and onFinish hooks have empty bodies.
 */
using UnityEngine;
using define;
using utillity;
using rennotia;
using behavior;

public class FiringCollider : BasicCollider
{
	public FiringCollider()
	{
		
	}

	public void onStart()
	{
	}

	public void onFinish()
	{
	}
}
