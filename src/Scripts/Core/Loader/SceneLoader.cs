/*
 * Runs a scene transition as a coroutine in fixed stages. It clears layer resources, queues the
 * subclass asset loader on the event action queue while UI events are locked, and waits on a
 * shared flag until that loader finishes. It then polls loadResouce every frame until it returns
 * true, and ends by clearing the assets manager. Subclasses customize the transition by overriding
 * loadAssets, loadResouce and the start and finish hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using rennotia;
using utillity;
using constant;
using define;
using basis;

public class SceneLoader
{
	//===================================================================================
	//define
	private define.SceneType				vType							= define.SceneType.zero;
	/// <summary>
	/// Set by loadAssetsFinish and never reset, so a second loadScene on the same instance does not
	/// wait for its assets.
	/// </summary>
	private bool							vAssetsLoadFinish				= false;

	//===================================================================================
	//member function
	public SceneLoader(SceneType _Type)
	{
		vType = _Type;
		// init is virtual and runs inside the base constructor, so an override runs before the
		// subclass constructor body.
		init();
	}
	
	public SceneType p_Type
	{
		get { return vType; }
	}
	
	public virtual void init()
	{
	}
	
	public virtual void destroy()
	{
	}

	public IEnumerator						loadScene(Action _FinishLoader)
	{
		loadSceneStart();
		yield return null;

		loadAssetsStart();
		// Yields frame by frame until loadAssetsFinish, which is queued behind the asset
		// coroutine, sets the flag.
		while(vAssetsLoadFinish != true)
		{
			yield return null;
		}

		while(loadResouce() != true)
		{
			yield return null;
		}

		// The callback runs before loadSceneFinish clears the assets manager, so loaded assets are
		// still reachable inside it.
		_FinishLoader();
		
		loadSceneFinish();
	}
	
	public IEnumerator						loadScene()
	{
		loadSceneStart();
		yield return null;
		
		loadAssetsStart();
		while(vAssetsLoadFinish != true)
		{
			yield return null;
		}
		
		while(loadResouce() != true)
		{
			yield return null;
		}

		loadAssetsFinish();
		yield return null;

		loadSceneFinish();
	}

	protected virtual void loadSceneStart()
	{
		LayerMgr.instance.allRemoveResource();
	}

	protected void loadAssetsStart()
	{
		// Passes this loader as the lock owner; loadAssetsFinish releases the lock with the same
		// object.
		LayerMgr.instance.lockUIEvent(this);
		EventActionMgr.eventPush(EventAction.createCoroutine(loadAssets(), EventAction.createWithNone(loadAssetsFinish)));
	}

	public virtual IEnumerator loadAssets()
	{
		yield break;
	}

	protected void loadAssetsFinish()
	{
		vAssetsLoadFinish													= true;
		LayerMgr.instance.unLockUIEvent(this);
	}
	
	protected virtual void loadSceneFinish()
	{
		AssetsMgr.instance.clear();
	}
	
	protected virtual bool loadResouce()
	{
		return true;
	}
}
