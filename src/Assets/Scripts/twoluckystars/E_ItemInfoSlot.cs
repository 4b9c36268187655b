/*
 * Shows one advertising item in a scroll list: its icon, its description and a button that either
 * toggles the item in the game-start screen's ready list or, while the item's saved end time is
 * still ahead, shows a mm:ss countdown. onParser binds the static item row and looks up its saved
 * record, then calls onShow to draw. isAvailButton decides which branch onShow takes and refreshes
 * vSaveItem from the save data as it does so. The slot subscribes to SaveInfomation, so the read
 * and update callbacks refresh the record and redraw. In the countdown branch a button timer is
 * armed, and its finish callback calls onShow again.
 */
using UnityEngine;
using System;

using define;
using global;
using rennotia;
using utillity;


public class E_ItemInfoSlot : EntityScrollSlot, IDataInfomation {

	/// <summary>
	/// Filled lazily by the gamestartUI getter.
	/// </summary>
	private E_GamestartUI		vGamestartUI	= null;
	
	[SerializeField]private UISprite	vIcon	= null;
	[SerializeField]private UILabel		vDescLabel	= null;
	
	[SerializeField]private UILabel		vButtonLabel	= null;
	
	[SerializeField]private UISprite	vButtonSprite	= null;
	
	private Timer						vButtonTimer		= new Timer();
	
	/// <summary>
	/// The static row this slot shows. It stays null until onParser runs, and onShow draws nothing
	/// while it is null.
	/// </summary>
	private staticData.advertisingItem	vItem			= null;
	
	/// <summary>
	/// The saved cooldown record for vItem. It is null when none exists or after onFinish, and
	/// isAvailButton counts a null record as available.
	/// </summary>
	private SaveInfomation.AdvertisingItem	vSaveItem	= null;
	
	public override void init () {
		
		vType = EntityType.iteminfoslot;
		
		base.init();
		
		vButtonSprite.GrayScale(true);
	}
	
	public override void destroy () {
		
		base.destroy();
		
	}
	
	public override void enterLayer () {
		base.enterLayer();
		
	}
	
	public override void outLayer () {
		base.outLayer ();
		
		// Dropping the save record on leaving the layer makes the next onShow treat the item as
		// available until onParser or a data callback looks it up again.
		onFinish();
	}
	
	public override void pushGameData()
	{
		base.pushGameData ();
		
		// Subscribing here is what makes readFromDataInfomation and updateFromDataInfomation run
		// for this slot.
		conectGameData (GameDataType.SaveInfomation);
	}
	
	public override void removeGameData()
	{
		base.removeGameData ();
		
		disconectGameData (GameDataType.SaveInfomation);
	}
	
	
	/// <summary>
	/// Takes the first gamestartui entity from LayerMgr and caches it. If the lookup yields null,
	/// nothing is cached and the lookup runs again on the next access.
	/// </summary>
	public E_GamestartUI gamestartUI
	{
		get {
			
			if(null == vGamestartUI)
			{
				Vector<Entity> vec = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.gamestartui);
				
				vGamestartUI = vec.get(0) as E_GamestartUI;
			}
			
			return vGamestartUI;
		}
	}
	
	public void onPressedGoGame()
	{
	}
	
	public void onStart()
	{
	}
	
	
	
	public void onParser(staticData.advertisingItem _item)
	{
		SaveInfomation	data	= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		vItem		= _item;
		
		// The record may be null when the item has no saved entry.
		vSaveItem	= data.getAdvertisingItem(vItem.idx);
		
		onShow();
	}
	
	public void onFinish()
	{
		vSaveItem = null;
	}
	
	public void onShow()
	{
		if(null == vItem)
			return ;
		
		vIcon.spriteName		= vItem.icon;
		vDescLabel.text			= vItem.desc;
		
		// For idx 4 the description is replaced by label text 15 formatted with the highest stage,
		// raised to at least 1; a highStage of 0 shows as 1.
		if(4 == vItem.idx)
		{
			SaveInfomation	data	= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
			
			int rate	= (int)data.highStage;
			
			if(rate < 1)
				rate	= 1;
			
			vDescLabel.text			= sFunction.toString(sFunction.onLabelLoadText(15), rate);
		}
		
		if(isAvailButton ()) {
			
			// When no game-start screen is found, the button state is left undrawn.
			if(null == gamestartUI)
			{
				// 잘못전다.
				return ;	
			}
				
			// Not-ready items get label 38 on common_button_03, and ready items get label 39 on
			// common_button_02; both are drawn in full colour.
			if(false == gamestartUI.isReadyAdvertisingItem(vItem))
			{
				vButtonLabel.text	= sFunction.onLabelLoadText(38);
				
				vButtonSprite.spriteName	= "common_button_03";
				vButtonSprite.GrayScale(0.0f);
			}
			else
			{
				vButtonLabel.text	= sFunction.onLabelLoadText(39);
				
				vButtonSprite.spriteName	= "common_button_02";
				vButtonSprite.GrayScale(0.0f);
				
			}
			
		}else{
			
			// This branch is reached only after isAvailButton returned false, which needs a
			// non-null vSaveItem whose end time is still ahead.
			TimeSpan	ts	= vSaveItem.end - System.DateTime.UtcNow;
		
			vButtonSprite.GrayScale(1.0f);
			// Whole minutes come from TotalMinutes and are not wrapped at 60. For 125 s left this
			// gives 2 and 5, shown as "02:05"; for 90 min left it shows "90:00".
			vButtonLabel.text	= sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)ts.TotalMinutes), ts.Seconds);		
			// Each redraw in cooldown re-arms the one-step timer, and its finish callback calls
			// onShow, so the label refreshes every step until the end time passes.
			vButtonTimer.onStartTimer (1.0f, onUpdatePresentBoxTimer, onFinishPresentBoxTimer);
		}
	}
	
	/// <summary>
	/// Returns true when there is no item or no saved record. Otherwise it re-fetches the record
	/// from the save data, overwriting vSaveItem, and is true once the end time is at or before
	/// now.
	/// </summary>
	public bool isAvailButton()
	{
		if(null == vSaveItem || null == vItem)
			return true;
		
		SaveInfomation	data	= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		vSaveItem	= data.getAdvertisingItem(vItem.idx);
		
		if(null == vSaveItem)
			return true;
		
		return vSaveItem.end <= System.DateTime.UtcNow;
	}
	
	
	public override void onUpdateFromLayer () {
		base.onUpdateFromLayer ();
		
		// The button timer only advances through this layer update, using the UI time step.
		vButtonTimer.updateTimer (sFunction.uiTime);
	}
	
	public override void onLateUpdateFromLayer () {
		base.onLateUpdateFromLayer ();
	}
	
	/// <summary>
	/// Reacts only once onParser has bound an item. It redraws only while the slot is active in the
	/// hierarchy, so a hidden slot keeps the new record without drawing.
	/// </summary>
	public void readFromDataInfomation (GameData _GameData)
	{
		GameDataType	data	= _GameData.p_DataType;
		
		switch(data)
		{
		case GameDataType.SaveInfomation:
			{
				SaveInfomation	sData	= _GameData as SaveInfomation;
				
				if(null == vItem)
					return ;
				
				vSaveItem	= sData.getAdvertisingItem(vItem.idx);
				
				if(gameObject.activeInHierarchy)
					onShow();
				
			}break;
		}
	}
	
	/// <summary>
	/// Does the same as readFromDataInfomation when subscribed save data changes.
	/// </summary>
	public void updateFromDataInfomation (GameData _GameData)
	{
		GameDataType	data	= _GameData.p_DataType;
		
		switch(data)
		{
		case GameDataType.SaveInfomation:
			{
				SaveInfomation	sData	= _GameData as SaveInfomation;
				
				if(null == vItem)
					return ;
				
				vSaveItem	= sData.getAdvertisingItem(vItem.idx);
				
				if(gameObject.activeInHierarchy)
					onShow();
				
			}break;
		}
	}
	
	/// <summary>
	/// While the item is available, a tap toggles it in or out of the game-start screen's ready
	/// list. During cooldown nothing is toggled, but the slot still redraws and both sounds play.
	/// </summary>
	public void onSelect()
	{
		if(isAvailButton ())
		{
			if(gamestartUI.isReadyAdvertisingItem(vItem))
				gamestartUI.removeReadyAdvertisingItem(vItem);
			else
				gamestartUI.pushReadyAdvertisingItem(vItem);
		}
		
		onShow ();
	
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
		SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
	}
	
	
	public void onUpdatePresentBoxTimer(float _deltaTime)
	{
	}
	
	/// <summary>
	/// Finish callback of the button timer: it redraws, which either shows the button again or
	/// re-arms the countdown.
	/// </summary>
	public void onFinishPresentBoxTimer()
	{
		onShow ();
	}
}
