/*
 * A pooled start-up UI entity run by LayerMgr. create pops an instance from the "game"/"startui"
 * pool and pushes it into LayerMgr. Entering the layer starts a one-second timer, and leaving the
 * layer returns the instance to that same pool.
 */
using UnityEngine;
using staticData;
using rennotia;
using define;



public class E_StartUI : Entity
{
	[SerializeField]private UISprite vStartSprite;
	
	private int vStartCount;
	
	private utillity.Timer vTimer = new utillity.Timer();
	
	#region Override
	public override void init ()
	{
		pushGameData();
		setLayer();
		vType = EntityType.startui;
	}
	
	public override void pushGameData ()
	{
		base.pushGameData ();
	}
	
	public override void removeGameData ()
	{
		base.removeGameData ();
	}
	
	public override void enterLayer ()
	{
		base.enterLayer ();
		onStart();
	}
	
	public override void outLayer ()
	{
		base.outLayer ();
		
		// This returns the instance under the same group and key that create pops from, so the two
		// string pairs must stay identical.
		E_GameResourceMgr.gGameResourceMgr.push("game","startui",this);
	}
	
	public override void setLayer ()
	{
		base.setLayer ();
	}
	#endregion	
	
	#region Private
	private void onStart()
	{
		// The callback is passed to the timer, and the timer only advances in onUpdateFromLayer.
		vTimer.onStartTimer(1.0f,onStartCount);
		vStartCount = 3;
	}
	
	private void onStartCount()
	{
	}
	
	private void onFinish()
	{
	}
	#endregion 
	
	public void onParser()
	{
	}
	
	public void doReturn()
	{
		onFinish();
	}
	
	#region LayerMgr
	public override void onUpdateFromLayer ()
	{
		// Every layer update drives the timer with the global world time.
		vTimer.updateTimer(@global.sFunction.worldTime);
	}
	
	public override void onLateUpdateFromLayer ()
	{
	}
	#endregion
	
	public static E_StartUI create()
	{
		E_StartUI E = E_GameResourceMgr.gGameResourceMgr.pop<E_StartUI>("game" , "startui");;
		
		// If the pool gives back null, nothing is pushed to LayerMgr and the caller receives null.
		if(null != E)
		{
			SingletonObject<LayerMgr>.instance.push(E);
		}
		return E;
	}
}
