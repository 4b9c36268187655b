/*
 * BasicCollider subclass whose onStart and onFinish hooks have empty bodies.
 */
using UnityEngine;
using define;
using utillity;
using rennotia;
using behavior;

public class ObjectCollider : BasicCollider
{
	public ObjectCollider()
	{
		
	}

	public void onStart()
	{
	}

	public void onFinish()
	{
	}
}
