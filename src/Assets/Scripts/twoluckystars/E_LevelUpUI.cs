/*
 * Level-up popup for the selected unit. It shows the unit's next-level stats and the price, and
 * charges cash on every fifth level and gold otherwise. onStart fills the fixed labels and hides
 * the firing-level badges for zero levels. onParser runs from both SaveInfomation callbacks,
 * recomputes cost, attack speed and power, and picks the currency. onPressedLevelUp compares the
 * balance with vCost and opens either a shortfall box leading to a shop or a confirm box. Its
 * receiver deducts the cost, raises the level, saves and reports the level to the leaderboard.
 */
using UnityEngine;

using define;
using global;
using rennotia;
using GameCenter;
using InAppUtility;

public class E_LevelUpUI :  Entity , IDataInfomation {

	[SerializeField]
	private UILabel		vNameText		= null;

	[SerializeField]
	private UILabel		vLeftLevel		= null;
	[SerializeField]
	private UILabel		vRightLevel		= null;

	[SerializeField]
	private UILabel		vLeftAttackSpeed= null;
	[SerializeField]
	private UILabel		vRightAttackSpeed= null;

	[SerializeField]
	private UILabel		vLeftAttackPower= null;
	[SerializeField]
	private UILabel		vRightAttackPower= null;

	[SerializeField]
	private UILabel		vLeftAttackOption= null;
	[SerializeField]
	private UILabel		vRightAttackOption= null;

	[SerializeField]
	private UILabel		vGoldText = null;

	[SerializeField]
	private UILabel		vLevelUpText = null;
	
	[SerializeField]
	private UISprite	vGoldSprite = null;
	
	[SerializeField]
	private UISprite	vCashSprite = null;
	
	[SerializeField]
	private UILabel		vUpgradeText = null;
	
	[SerializeField]
	private UISprite	vFirstIcon = null;
	[SerializeField]
	private UISprite	vSecondIcon = null;

	[SerializeField]
	private UILabel		vFirstLevel = null;
	[SerializeField]
	private UILabel		vSecondLevel = null;
	
	private ulong	vUnitIdx	= 0;

	private staticData.Units		vUnits			= null;
	private staticData.UnitType		vUnitType		= null;

	
	private SaveInfomation.Unit		vUnitSaveData	= null;
	private SaveInfomation.User		vUserSaveDate	= null;

	/// <summary>
	/// Set by onParser and read by the press handler and both receivers, so those act on the price
	/// last shown.
	/// </summary>
	private float					vCost			= 0.0f;
	
	private float					vAttackPower	= 0.0f;

	/// <summary>
	/// Chosen by onParser; it picks which currency, message and receiver onPressedLevelUp uses.
	/// </summary>
	private bool					isCash			= false;


	public override void init () {
		base.init ();
		
		vType	= EntityType.levelupui;
		
		// Both firing icons start gray until onStart or onParser colours them.
		vFirstIcon.GrayScale(true);
		vSecondIcon.GrayScale(true);
	}

	public override void pushGameData()
	{
		base.pushGameData ();
		
		conectGameData (GameDataType.SaveInfomation);
		
	}
	
	public override void removeGameData()
	{
		base.removeGameData ();
		
		disconectGameData (GameDataType.SaveInfomation);
	}

	public override void enterLayer () {
		base.enterLayer ();
		
		onStart ();
	}
	
	public override void outLayer () {
		base.outLayer ();
		
		onFinish ();
	}

	public override void setLayer () {
		base.setLayer ();
	}
	
	/// <summary>
	/// Handles back only while the popup is active and parented. It then closes the popup and
	/// returns true so the press counts as handled.
	/// </summary>
	public override bool onBackPressed () {
		
		if(gameObject.activeSelf && null != gameObject.transform.parent)
		{
			onPressedExit ();
			
			return true;
		}
		
		return false;
	}

	public void onStart()
	{
		SaveInfomation	data			= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
	
		vLeftLevel.text				= sFunction.onLabelLoadText(18);
    	vLeftAttackSpeed.text		= sFunction.onLabelLoadText(19);
    	vLeftAttackPower.text		= sFunction.onLabelLoadText(20);
    	vLeftAttackOption.text		= sFunction.onLabelLoadText(21);
		
		vLevelUpText.text		= sFunction.onLabelLoadText(22);
		
		vUpgradeText.text		= sFunction.onLabelLoadText(70);
		
		
		// Both currency icons stay hidden until onParser shows the one matching isCash.
		vGoldSprite.gameObject.SetActive(false);
		vCashSprite.gameObject.SetActive(false);
		
		vFirstLevel.gameObject.SetActive(true);
		vSecondLevel.gameObject.SetActive(true);
		
		// A zero firing level hides its badge and grays its icon. onParser only reverses this for
		// levels of 1 or more and never hides a badge again.
		if(0 == data.homingfiringLevel)
		{
			vFirstLevel.gameObject.SetActive(false);
			vFirstIcon.GrayScale(1.0f);
		}
		if(0 == data.shotgunfiringLevel)
		{
			vSecondLevel.gameObject.SetActive(false);
			vSecondIcon.GrayScale(1.0f);
		}
	}

	public void onFinish()
	{
	}
	
	public void onParser()
	{
		StaticDataInfomation	StaticData	= SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);
		SaveInfomation			data		= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		vFirstLevel.text	= sFunction.toString("{0}", data.homingfiringLevel);
		vSecondLevel.text	= sFunction.toString("{0}", data.shotgunfiringLevel);
		
		if(1 <= data.homingfiringLevel)
		{
			vFirstLevel.gameObject.SetActive(true);
			vFirstIcon.GrayScale(0.0f);
		}
		if(1 <= data.shotgunfiringLevel)
		{
			vSecondLevel.gameObject.SetActive(true);
			vSecondIcon.GrayScale(0.0f);
		}
	
		vUnitIdx		= data.selectUnitIdx;

		
		vUnits			= StaticData.units.get( vUnitIdx );

		vUnitType		= StaticData.unitTypes.get( vUnitIdx );
		vUnitSaveData	= data.getUnit(vUnitIdx);
		
		// Level 0 also passes the multiple-of-5 test below, so it is priced in cash.
		int 	level	= Mathf.FloorToInt((float)data.level);
		
		// Cash price: the sum of floor(i/2)+1 for i from 1 to level/5+1, times 4+level/5. At level
		// 10 the terms are 1, 2, 2, so value is 5 and the cost is 5*6=30; at level 0 the cost is
		// 1*4=4.
		if(0 == level % 5)
		{
			int value	= 0;
			
			for(int i = 1; i <= 1 + (level / 5); ++i)
			{
				value	+= Mathf.FloorToInt(i*0.5f) + 1;
			}
			
			vCost			= value * ( 4 + (level / 5) );
			
			isCash			= true;

			vGoldSprite.gameObject.SetActive(false);
			vCashSprite.gameObject.SetActive(true);
		}
		else
		{
			// Gold price is level*150*(level/5+1)/2 with integer division for level/5. Level 7
			// gives 1050*2*0.5=1050.
			vCost			= (level * 150) * ( (level / 5) + 1 ) * 0.5f;
			
			isCash			= false;
			
			vGoldSprite.gameObject.SetActive(true);
			vCashSprite.gameObject.SetActive(false);
		}
		
		// Power grows by a tenth of the base per level above 1; a base of 50 at level 3 gives
		// 50+5*2=60.
		vAttackPower	= vUnits.attackPower + ( vUnits.attackPower / 10 ) * ( level  - 1 );
		
		vNameText.text					= vUnitType.name;
		vRightLevel.text				= sFunction.toString("{0}", level);
		// Speed is shown with one decimal, and power and cost with none.
		vRightAttackSpeed.text			= sFunction.toString("{0:F1}", doAttackSpeedUp(data.level, vUnits.attackSpeed));
		vRightAttackPower.text			= sFunction.toString("{0:F0}", vAttackPower);
		vRightAttackOption.text			= vUnits.desc;

		vGoldText.text					= sFunction.toString("{0:F0}", vCost);
	}
	
	public override void OnEnable ()
	{
	}

	public override void OnDisable ()
	{
	}
	
	/// <summary>
	/// Adds 0.2 for each multiple of 5 strictly below the level, capped at 2.0. Level 12 counts 5
	/// and 10, so it returns the base plus 0.4, while level 5 adds nothing.
	/// </summary>
	private float doAttackSpeedUp (ulong _level,float _attackSpeed)
	{
		int 	level	= Mathf.FloorToInt((float)_level);
		float	value	= 0.0f;
		
		for(int i = 1; i < level; ++i)
		{
			if(0 == i % 5)
			{
				value	+= 0.2f;
			}
		}
		
		if(2.0f <= value)
		{
			value	= 2.0f;
		}
		
		return _attackSpeed + value;
	}
	
	public void onPressedLevelUp () {
		
		SaveInfomation	data			= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);


		// The balance is compared as a float against vCost. A shortfall box shows the missing
		// amount with text 37 for cash or 27 for gold and offers the matching shop; otherwise a
		// yes/no box with text 28 leads to the matching receiver.
		if(isCash)
		{
			// 현재 계급이 캐쉬로 진행된다면.
			
			if( (float)data.cash < vCost ) {
				
				E_OkBox.create(string.Empty,	sFunction.toString(sFunction.onLabelLoadText(37), vCost - (float)data.cash), onCallCashShop);
				
			}else{
				
				E_YesOrNoBox.create(string.Empty, sFunction.onLabelLoadText(28), onCashLevelUpReciver);
				SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
			}
		}
		else
		{
			// 현재 계급이 골드일 경우,
			
			if( (float)data.gold < vCost ) {
					
				E_OkBox.create(string.Empty,	sFunction.toString(sFunction.onLabelLoadText(27), vCost - (float)data.gold), onCallGoldShop);
				
			}else{
				
				E_YesOrNoBox.create(string.Empty, sFunction.onLabelLoadText(28), onGoldLevelUpReciver);
				SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
			}
		}
	}
	
	public void onCallGoldShop()
	{
		// Loads the goldshopui prefab.
		GameObject	ui	= SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject> (string.Empty, "game", "goldshopui", false);
	}

	public void onCallCashShop()
	{
		// Loads the cashshopui prefab.
		GameObject	ui	= SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject> (string.Empty, "game", "cashshopui", false);
	}
	
	public void onGoldLevelUpReciver(bool _value)
	{
		SaveInfomation	data			= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		if(_value)
		{
			// The balance is checked again here against vCost truncated to ulong before
			// subtracting, so the unsigned gold never goes below zero.
			if(data.gold >= (ulong)vCost) {

				data.gold			-= (ulong)vCost;
				data.level			+= 1;
				
				// Stores the unit record found by the last onParser as the selected unit before
				// saving.
				data.selectUnit	= vUnitSaveData;
				
				data.onSave();

				GameCenter.GameCenter.requestLeaderboardSocre(GameCenter.GameCenter.gUserLevel, "int",  sFunction.toString("{0}",  data.level));

			}

			// The confirm sound plays on any yes, even when the balance check above fails.
			SingletonObject<SoundMgr>.instance.playEffectFromUI ("MUSIC_EFFECT_Solo_Chip_C64_Positive_03_stereo");

		}else{
			
		}
	}

	/// <summary>
	/// Same as the gold receiver but spends cash, and each cash level-up also adds one to
	/// addSkillFiringCount.
	/// </summary>
	public void onCashLevelUpReciver(bool _value)
	{
		SaveInfomation	data			= SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		if(_value)
		{
			if(data.cash >= (ulong)vCost) {
				
				data.cash					-= (ulong)vCost;
				data.level					+= 1;
				data.addSkillFiringCount	+= 1;
				
				data.selectUnit				= vUnitSaveData;
				
				data.onSave();
			
				GameCenter.GameCenter.requestLeaderboardSocre(GameCenter.GameCenter.gUserLevel, "int",  sFunction.toString("{0}",  data.level));
			}

			SingletonObject<SoundMgr>.instance.playEffectFromUI ("MUSIC_EFFECT_Solo_Chip_C64_Positive_03_stereo");
			
		}else{
			
		}
	}
	
	public void onPressedExit()
	{
		// Removing the popup from LayerMgr closes it.
		SingletonObject<LayerMgr>.instance.remove(this);
		
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}
	
	
	// upgrade 시작.
	public void onPressedUpgrade()
	{
		// Loads the upgradeui prefab.
		GameObject	ui	= SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject> (string.Empty, "game", "upgradeui", false);
		
		
		
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
		
	}
	
	
	// update 함수.
	public override void onUpdateFromLayer () {
	}
	
	public override void onLateUpdateFromLayer () {
	}

	/// <summary>
	/// Both callbacks ignore the passed data and re-run onParser, which reads SaveInfomation again
	/// from GameDataMgr.
	/// </summary>
	public void readFromDataInfomation (GameData _GameData)
	{
		GameDataType	data	= _GameData.p_DataType;
		
		switch(data)
		{
		case GameDataType.SaveInfomation:
			{
				SaveInfomation	sData	= _GameData as SaveInfomation;

				onParser ();
				
			}break;
		}
	}

	public void updateFromDataInfomation (GameData _GameData)
	{
		GameDataType	data	= _GameData.p_DataType;
		
		switch(data)
		{
		case GameDataType.SaveInfomation:
			{
				SaveInfomation	sData	= _GameData as SaveInfomation;
				
				onParser ();
				
			}break;
		}
	}
	
	/// <summary>
	/// Gold price from the static base, truncated to ulong. Level 10 gives 11 times gLevelUpGold,
	/// allowing for float rounding. It is a separate formula from the vCost that onParser computes.
	/// </summary>
	public static ulong getLevelUpCost (ulong _level)
	{
		return (ulong)((float)StaticDataInfomation.gLevelUpGold * _level * 1.1f) ;
	}
	
}
