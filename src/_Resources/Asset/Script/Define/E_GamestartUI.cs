/*
 * Drives the game-start screen, which has a start button that launches a normal stage and a
 * rewarded-ad button gated by a cooldown stored in the save data. On entering the layer, onStart
 * fills the labels. onParserPresentBox then looks up static advertising item 100 and its saved
 * record. onStartPresentBoxTimer either shows the ad button as ready or shows a mm:ss countdown
 * driven by vPresentBoxTimer, which onUpdateFromLayer ticks each frame. A successful Unity Ads
 * result is queued to onRecivePresentBox, which records the item in SaveInfomation, drops the
 * non-reserved items, saves, and redraws. Items readied with pushReadyAdvertisingItem are written
 * to the save only when the game starts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using rennotia;

public class E_GamestartUI : Entity, IDataInfomation, ADMobConnect.IADMobEvent, UnityAdsConnect.IUnityAdsEvent
{
	[SerializeField] private UILabel vAdPlaybuttonLabel;
	[SerializeField] private UILabel vGameStartbuttonLabel;
	[SerializeField] private UILabel vadLabel;
	[SerializeField] private UISprite vReset;
	[SerializeField] private UISprite vButton;

	/// <summary>
	/// Saved record for the present-box ad item. Null means no record exists, which
	/// isAvailablePresentBox treats as available. It is replaced by onParserPresentBox and by
	/// onRecivePresentBox.
	/// </summary>
	private SaveInfomation.AdvertisingItem			vPresentBox				= null;
	/// <summary>
	/// Static definition found by onParserPresentBox. onRecivePresentBox passes it to the save, so
	/// it must be set before a reward arrives.
	/// </summary>
	private staticData.advertisingItem				vAdvertisingItem		= null;
	/// <summary>
	/// Items readied for the next game, keyed by each item's idx. onStartReadyAdvertisingItem
	/// copies them into the save.
	/// </summary>
	private Map<ulong, staticData.advertisingItem>	vAdvertisingItems		= new Map<ulong, staticData.advertisingItem >( );
	/// <summary>
	/// Drives the countdown redraw. onUpdateFromLayer ticks it with the UI clock.
	/// </summary>
	private utillity.Timer							vPresentBoxTimer		= new utillity.Timer( );	

	public E_GamestartUI( ) : base ( ) { }

	public override void init( )
	{
		base.init( );
		vType = define.EntityType.gamestartui;
		// The ad button starts gray. onStartPresentBoxTimer and onFinishPresentBoxTimer later set
		// its gray level.
		vButton.GrayScale ( true );
	}

	public override void pushGameData( )
	{
		base.pushGameData( );
		// Subscribes to save-data changes so readFromDataInfomation and updateFromDataInfomation
		// refresh the cooldown. removeGameData undoes this.
		conectGameData( define.GameDataType.SaveInfomation );
		// Registers this object for the g01 interstitial. The onDisconnect in removeGameData uses
		// the same key and listener.
		ADMobConnect.onConnect( ADs.InterstitialList.g01, this );
	}

	public override void removeGameData( )
	{ 
		base.removeGameData( );
		disconectGameData( define.GameDataType.SaveInfomation ); 
		ADMobConnect.onDisconnect( ADs.InterstitialList.g01, this );
	}
	
	public override void enterLayer( )		
	{ 
		base.enterLayer( ); 
		onStart();
	}

	public override void outLayer( )
	{ 
		base.outLayer( ); 
		onFinish() ;
	}

	public override void setLayer ( ) 
	{ 
		base.setLayer ( ); 
	}

	public override bool onBackPressed()
	{
		// Handles Back only while the object is active and attached under a parent. Returning
		// false reports the press as unhandled.
		if (gameObject.activeSelf && null != gameObject.transform.parent)
		{
			onPressedExit();
			return true;
		}
		return false;
	}

	public void onStart() 
	{ 
		vGameStartbuttonLabel.text = global::sFunction.onLabelLoadText( 33 );
		vadLabel.text = global::sFunction.onLabelLoadText( 12 );
		// Reloads the cooldown state each time the screen is entered.
		onParserPresentBox();
	}
	
	public void onFinish() { }
	public override void OnEnable() { }
	public override void OnDisable() { }


	//--------------------------------------------------------

	public void onPressedGameStart()
	{       
		SaveInfomation vSaveInfomation		= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>( define.GameDataType.SaveInfomation ); 

		//--------------------------------------------------------

		if (!vSaveInfomation.isFirstLoad)
		{
			GameObject Prefab = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>( string.Empty, "ingame", "tutorialui", false );
		}
		else
		{
			// Readied items go into the save before the stage starts. The screen then removes
			// itself from the layer stack.
			onStartReadyAdvertisingItem();
			E_StageMgr.gStageMgr.stagetype = StageType.normal;
			E_StageMgr.gStageMgr.onStartGame();
			SingletonObject<LayerMgr>.instance.remove( this );
			SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
			SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
		}
	}

	public void onPressedAdvertisement()
	{
		// Checks run in order: network, then ad-manager readiness, then cooldown. If the cooldown
		// is still running, no dialog opens, but the click sounds still play.
		if(global::sFunction.isAvailableNetwork)
		{
			if ( !SingletonObject<AdvertisingMgr>.instance.isReady )
			{
				E_OkBox.create( string.Empty, global::sFunction.onLabelLoadText( 63 ), null );
			}
			else if ( isAvailablePresentBox() )
			{
				E_YesOrNoBox.create( string.Empty, global::sFunction.toString( global::sFunction.onLabelLoadText( 16 ) ), AdvertisementCK );		
			}
            SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
            SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
        }
		else
		{
			E_OkBox.create( string.Empty, global::sFunction.onLabelLoadText( 17 ), doRemoveLayer );
		}
	}

	public void AdvertisementCK( bool _value )
	{ 
		// Only a yes answer requests the ad. The sounds play for either answer.
		if (_value)
		{
			onRequestPresentBox();
		}
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
    }
	
	public void onPressedExit() 		
	{ 
		SingletonObject<LayerMgr>.instance.remove( this );
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

	private void doRemoveLayer()
	{

	}

	//--------------------------------------------------------

	public void pushReadyAdvertisingItem( staticData.advertisingItem _item )
	{ 
		// Null items are ignored, so callers need not check first.
		if (null == _item) { return; }
		vAdvertisingItems.push( _item.idx, _item );
	}

	public void removeReadyAdvertisingItem( staticData.advertisingItem _item )
	{ 
		if (null == _item) { return; }
		vAdvertisingItems.remove( _item.idx );
	}

	public bool isReadyAdvertisingItem( staticData.advertisingItem _item )
	{ 
		if (null == _item) { return false; }
		return vAdvertisingItems.isExist ( _item.idx );
	}

	public void onStartReadyAdvertisingItem()
	{ 
		SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>( define.GameDataType.SaveInfomation );
		// Each readied item is pushed into the save, and a single onSave follows the loop.
		foreach( KeyValuePair<ulong, staticData.advertisingItem> item in vAdvertisingItems.enumerator )
		{
			vSaveInfomation.pushAdvertisingItem( item.Value );
		}
		vSaveInfomation.onSave( );
	}

	//--------------------------------------------------------

	public void onParserPresentBox( )
	{
		StaticDataInfomation vStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>( define.GameDataType.StaticDataInfomation );
		SaveInfomation		vSaveInfomation		   = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>( define.GameDataType.SaveInfomation );
		// Index 100 selects the present-box item. Its idx is the key for the saved record read
		// next.
		vAdvertisingItem	= vStaticDataInfomation.advertisingItems.get( 100 );
		// A null result means no saved record, which marks the box as available.
		vPresentBox			= vSaveInfomation.getAdvertisingItem( vAdvertisingItem.idx );
		onStartPresentBoxTimer ( );
	}

	public bool isAvailablePresentBox( )
	{
		if (null == vPresentBox) { return true ;}
		SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>( define.GameDataType.SaveInfomation );
		// Available once the saved end time is at or before now in UTC. For example, end 12:05:00
		// with now 12:04:30 stays unavailable for 30 more seconds.
		return vPresentBox.end <= System.DateTime.UtcNow;
	}

	public void onRequestPresentBox( ) 
	{ 
		// Hands this object to the ad manager as the listener for the shown ad.
		SingletonObject<AdvertisingMgr>.instance.onShow( this );
	}

	public void onRecivePresentBox( UnityAdsConnect.Advertising _object , UnityAdsConnect.eResult _result )
	{
		// Ignores a missing ad object or any result other than ok.
		if ( null == _object || UnityAdsConnect.eResult.ok != _result) { return; }
		SaveInfomation		vSaveInfomation		  = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>( define.GameDataType.SaveInfomation );
		// The returned saved record becomes the new source of the cooldown end time.
		vPresentBox = vSaveInfomation.pushAdvertisingItem(vAdvertisingItem);

		StaticDataInfomation	vStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>( define.GameDataType.StaticDataInfomation );
		foreach (KeyValuePair<ulong, staticData.advertisingItem> item in vStaticDataInfomation.advertisingItems.enumerator)
		{
			// Indexes 0, 1, 100 and 101 are kept. Every other static advertising item is removed
			// from the save after a reward.
			if (0 == item.Value.idx) {  continue; }
			if (1 == item.Value.idx) {  continue; }
			if (100 == item.Value.idx) {  continue; }
			if (101 == item.Value.idx) {  continue; }
			vSaveInfomation.removeAdvertisingItem( item.Value );
		}
		// Saves once after all removals, then redraws using the new end time.
		vSaveInfomation.onSave( );

		onStartPresentBoxTimer ( );
	}

	//--------------------------------------------------------

	public void onStartPresentBoxTimer( )
	{
		if ( isAvailablePresentBox() ) 
		{ 
			vAdPlaybuttonLabel.text = global::sFunction.onLabelLoadText( 31 );
			vReset.gameObject.SetActive( true );
		}
		else 
		{
			vButton.GrayScale( 1.0f );
			// Remaining time is end minus now. With 2 min 5 s left, TotalMinutes 2.08 floors to 2
			// and Seconds is 5, shown as 02:05. With 75 min 3 s left, it shows 75:03, because
			// whole minutes come from TotalMinutes rather than Minutes.
			TimeSpan vRamainingTime = ( vPresentBox.end - System.DateTime.UtcNow ) ;
			vReset.gameObject.SetActive( false );
			vAdPlaybuttonLabel.text = global::sFunction.toString	( "{0:D2}:{1:D2}", Mathf.FloorToInt( (float)vRamainingTime.TotalMinutes ), vRamainingTime.Seconds );
			// The finish callback re-enters this method, so each finished run redraws the
			// countdown and starts another run until the box becomes available.
			vPresentBoxTimer.onStartTimer( 1.0f, onUpdatePresentBoxTimer, onFinishPresentBoxTimer );
		}
	}

	public void onUpdatePresentBoxTimer( float _deltaTime )
	{

	}

	public void onFinishPresentBoxTimer( )
	{
		// Clears the gray before redrawing. If the cooldown is still running,
		// onStartPresentBoxTimer sets it back to full gray.
		vButton.GrayScale( 0.0f );
		onStartPresentBoxTimer ( );
	}

	//-------------------------------------

	public override void onUpdateFromLayer()
	{
		// Advances the countdown with the UI clock. Without this call the countdown is never
		// redrawn.
		vPresentBoxTimer.updateTimer( global::sFunction.uiTime );
	}

	public override void onLateUpdateFromLayer()
	{

	}

    #region Callbacks of AdMobBanner
    public void onAdLoaded(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global::sFunction.debugLog("onAdLoaded");
    }

    public void onAdFailedToLoad(ADMobConnect.Advertising _object, GoogleMobileAds.Api.AdFailedToLoadEventArgs _event)
    {
        global::sFunction.debugLog("onAdFailedToLoad");
    }

    public void onAdOpening(ADMobConnect.Advertising _object,EventArgs _event)
    {
        global::sFunction.debugLog("onAdOpening");
    }

    public void onAdClosed(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global::sFunction.debugLog("onAdClosed");
    }

    public void onAdLeavingApplication(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global::sFunction.debugLog("onAdLeavingApplication");
    }

    public void onAdStarted(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global::sFunction.debugLog("onAdStarted");
    }

    public void onAdRewarded(ADMobConnect.Advertising _object, GoogleMobileAds.Api.Reward _event)
    {
        // Logs only. The present-box reward is applied through the Unity Ads result path, not
        // here.
        global::sFunction.debugLog(global::sFunction.toString("onAdRewarded {0} {1}", _event.Type, _event.Amount)); 
    }
    #endregion Callbacks of AdMobBanner

    #region Unity_advertising_Callbacks
    public void onResult(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
    {
		// Skip and failed do nothing, expired shows message 63, and only ok leads to the reward.
		switch( _result)
		{ 
			case UnityAdsConnect.eResult.skip :
				break;
			case UnityAdsConnect.eResult.failed :
				break;
			case UnityAdsConnect.eResult.expired :
                E_OkBox.create(string.Empty, global::sFunction.onLabelLoadText(63), null);
                break;
            case UnityAdsConnect.eResult.ok:
				// 보상 받기...
				EventActionMgr.eventPush( EventAction.createWithTwo< UnityAdsConnect.Advertising, UnityAdsConnect.eResult >( onRecivePresentBox , _object, _result ) ) ;
				break;
		}

    }
    #endregion Unity_advertising_Callbacks
    #region 인터페이스
    public void readFromDataInfomation( GameData _GameData )
	{
		switch ( _GameData.p_DataType )
		{ 
			case define.GameDataType.SaveInfomation :
			{
				SaveInfomation vSaveInfomation	= _GameData as SaveInfomation; 
				// Reloads the present-box record from the shared save rather than from the passed
				// object, then redraws the button state.
				onParserPresentBox();
				onStartPresentBoxTimer();
			}
				break;
		}
	}
   
	public void updateFromDataInfomation( GameData _GameData )
	{
		switch ( _GameData.p_DataType )
		{ 
			case define.GameDataType.SaveInfomation :
			{
				SaveInfomation vSaveInfomation	= _GameData as SaveInfomation; 
				// Same refresh as the read path, run whenever the save data changes.
				onParserPresentBox();
				onStartPresentBoxTimer();
			}
				break;
		}
	}
	#endregion			

}
