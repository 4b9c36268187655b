/*
 * A unit unlock dialog. onParser fills the right-hand labels from static unit data scaled by the
 * player's level. Entering the layer fills the left-hand captions and shows two firing-level
 * badges, grayed when their level is zero. A level-up press compares saved cash with the unit
 * price. Too little cash opens an OK box that leads to the cash shop. Enough cash opens a yes/no
 * box that leads to onLevelUpReciver, which buys and selects the unit, saves, and closes the
 * dialog. pushGameData and removeGameData subscribe and unsubscribe it for InGameInfomation.
 */
using UnityEngine;
using staticData;
using rennotia;
using define;

public class E_UnLockUI : Entity , IDataInfomation
{
	[SerializeField]private UILabel vNameText;
	[SerializeField]private UILabel vLeftLevel;
	[SerializeField]private UILabel vRightLevel;
	[SerializeField]private UILabel vLeftAttackSpeed;
	[SerializeField]private UILabel vRightAttackSpeed;
	[SerializeField]private UILabel vLeftAttackPower;
	[SerializeField]private UILabel vRightAttackPower;
	[SerializeField]private UILabel vLeftAttackOption;
	[SerializeField]private UILabel vRightAttackOption;
	[SerializeField]private UILabel vGoldText;
	[SerializeField]private UILabel vLevelUpText;
	
	[SerializeField]private UISprite vFirstIcon;
	[SerializeField]private UISprite vSecondIcon;
	[SerializeField]private UILabel vFirstLevel;
	[SerializeField]private UILabel vSecondLevel;
	
	private ulong vUnitIdx;
	
	private staticData.Units vUnits;
	
	private staticData.UnitType vUnitType;
	
	#region Override
	public override void init ()
	{
		base.init ();
		vType = EntityType.unlockui;
		
		// Both icons start in grayscale from init, and onStart grays them again when a level is
		// zero.
		vFirstIcon.GrayScale(true);
		vSecondIcon.GrayScale(true);
	}
	
	public override void pushGameData ()
	{
		base.pushGameData ();
		
		conectGameData(GameDataType.InGameInfomation);
	}
	
	public override void removeGameData ()
	{
		base.removeGameData ();
		
		disconectGameData(GameDataType.InGameInfomation);
	}
	
	public override void enterLayer ()
	{
		base.enterLayer ();
		onStart();
	}
	
	public override void outLayer ()
	{
		base.outLayer ();
	
		onFinish();
	}
	
	public override void setLayer ()
	{
		base.setLayer ();
	}
	
	public override bool onBackPressed ()
	{
		if(gameObject.activeSelf)
		{
			if(null != gameObject.transform.parent)
			{		
	 			onPressedExit();
				return true;
			}	
		}
		return false;	
	}
	#endregion
	
	public void onStart()
	{
		SaveInfomation tempSaveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		vLeftLevel.text = @global.sFunction.onLabelLoadText(18);
		vLeftAttackSpeed.text = @global.sFunction.onLabelLoadText(19);
		vLeftAttackPower.text = @global.sFunction.onLabelLoadText(20);
		vLeftAttackOption.text = @global.sFunction.onLabelLoadText(21);
		vLevelUpText.text = @global.sFunction.onLabelLoadText(23);
		
		vFirstLevel.gameObject.SetActive(true);
		vSecondLevel.gameObject.SetActive(true);
		// Both level labels are shown and filled first, and each is hidden below if its level is
		// zero.
		vFirstLevel.text = @global.sFunction.toString("{0}",tempSaveInfo.homingfiringLevel);
		vSecondLevel.text = @global.sFunction.toString("{0}",tempSaveInfo.shotgunfiringLevel);
		
		if(0 == tempSaveInfo.homingfiringLevel)
		{
			vFirstLevel.gameObject.SetActive(false);
			vFirstIcon.GrayScale(1f);
		}
		
		if(0 == tempSaveInfo.shotgunfiringLevel)
		{
			vSecondLevel.gameObject.SetActive(false);
			vSecondIcon.GrayScale(1f);
		}
	}
	
	public void onFinish()
	{
		
	}
	
	public void onParser(ulong _unitIdx)
	{
		StaticDataInfomation tempStaticDataInfo = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);
		SaveInfomation tempSaveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		vUnitIdx = _unitIdx;
		// Units and unit types are both looked up with the same unit index.
		vUnits = tempStaticDataInfo.units.get(_unitIdx);
		vUnitType = tempStaticDataInfo.unitTypes.get(vUnitIdx);
		
		vNameText.text = vUnitType.name;
		vRightLevel.text = @global.sFunction.toString("{0}",Mathf.FloorToInt(tempSaveInfo.level));
		// Example: level 12 adds 0.4 to the base attack speed (see doAttackSpeedUp).
		vRightAttackSpeed.text = @global.sFunction.toString("{0:F1}",this.doAttackSpeedUp(tempSaveInfo.level,vUnits.attackSpeed));
		// Power grows by a tenth of its base for each level above 1; for example, base 50 at level
		// 4 gives 50 + 5 × 3 = 65.
		vRightAttackPower.text = @global.sFunction.toString("{0:F0}",vUnits.attackPower + ((vUnits.attackPower/10f)*((float)tempSaveInfo.level -1f)));
		vRightAttackOption.text = vUnits.desc;
		vGoldText.text = @global.sFunction.toString("{0:F0}",vUnits.cash);
	}
	
	public override void OnEnable ()
	{
	}
	
	public override void OnDisable ()
	{
	}
	
	private float doAttackSpeedUp(ulong _level, float _attackSpeed)
	{
		// This counts multiples of 5 strictly below the level and adds 0.2 for each. Level 12
		// counts 5 and 10, giving 0.4, and level 1 adds nothing. The cap of 2 is reached after ten
		// steps, from level 51 onward.
		int tempLevelInt = Mathf.FloorToInt(_level);
		float tempResulSpeed = 0f;
		
		for(int i=1; i<tempLevelInt;i++)
		{
			if(i%5 == 0)
			{
				tempResulSpeed += 0.2f;
			}
		}
		
		if(tempResulSpeed >= 2f)
		{
			tempResulSpeed = 2f;
		}
		
		return _attackSpeed +tempResulSpeed;
	}
	
	public void onPressedLevelUp()
	{
		SaveInfomation tempSaveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		// The unit price is cast to ulong so it can be compared with the saved cash.
		ulong tempCash =  (ulong)vUnits.cash;
		
		if(tempSaveInfo.cash < tempCash)
		{
			// The shortfall fills label 37; for example, a price of 300 with 120 cash shows 180.
			// OK routes to onCallCashShop.
			E_OkBox.create(string.Empty,@global.sFunction.toString(@global.sFunction.onLabelLoadText(37),tempCash-tempSaveInfo.cash),onCallCashShop);	
		}
		else
		{
			// The purchase itself happens only after confirmation, in onLevelUpReciver.
			E_YesOrNoBox.create(string.Empty , @global.sFunction.onLabelLoadText(29) , onLevelUpReciver);	
			SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
		}
	}
	
	public void onCallCashShop()
	{
		// This loads the "cashshopui" prefab from the "game" group.
		GameObject gg = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty,"game","cashshopui",false);
	}
	
	public void onLevelUpReciver(bool _value)
	{
		SaveInfomation tempSaveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		ulong tempCash = (ulong)vUnits.cash;
		
		if(_value)
		{
			// Cash is checked again when the answer arrives. Only then are the price deducted, the
			// new unit stored and selected, the save written and the dialog removed.
			if(tempSaveInfo.cash >= tempCash)
			{
				// 레벨을 올리자 !
				SaveInfomation.Unit tempUnit = tempSaveInfo.createUnit(vUnitIdx);
				
				tempSaveInfo.cash -= tempCash;
				tempSaveInfo.pushUnit(tempUnit);
				tempSaveInfo.selectUnit = tempUnit;
				tempSaveInfo.onSave();
			
				SingletonObject<LayerMgr>.instance.remove(this);
			}
			
			SingletonObject<SoundMgr>.instance.playEffectFromUI("MUSIC_EFFECT_Solo_Chip_C64_Positive_12_stereo");
		}
		else
		{
			
		}
	}
	
	public void onPressedExit()
	{
		SingletonObject<LayerMgr>.instance.remove(this);
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}
	
	#region LayerMgr
	public override void onUpdateFromLayer ()
	{
	}
	
	public override void onLateUpdateFromLayer ()
	{
	}
	#endregion
	
	#region GameDataMgr
	
	public void readFromDataInfomation(GameData _GameData)
	{
		GameDataType dataType = _GameData.p_DataType;
		// Only InGameInfomation is dispatched here; any other data type is ignored.
		switch(dataType)
		{
			case GameDataType.InGameInfomation :
				{
					InGameInfomation inGameInfomation = _GameData as InGameInfomation;
				}
				break;
		}
	}
	
	public void updateFromDataInfomation(GameData _GameData)
	{
		GameDataType dataType = _GameData.p_DataType;
		switch(dataType)
		{
			case GameDataType.InGameInfomation :
				{
					InGameInfomation inGameInfomation = _GameData as InGameInfomation;
				}
				break;
		}
	}
	#endregion
}
