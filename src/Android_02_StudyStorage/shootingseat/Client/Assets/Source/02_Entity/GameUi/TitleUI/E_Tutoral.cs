/*
 * A paged tutorial panel over an array of TutorialView pages set in the inspector. Entering the
 * layer resets to page 0 and loads the button labels. Each Next press moves the index forward, and
 * doParserTutorialView hides the previous page and fills the current one. Once the index passes
 * the last page the panel removes itself, and on a first run outside option mode it also starts
 * the game through E_GamestartUI and grants 10 cash. Exit or back asks for confirmation unless
 * openOption is set, and outLayer clears that flag and the indices.
 */
using UnityEngine;
using staticData;
using rennotia;
using define;

public class E_Tutorial : Entity
{
	[SerializeField]private TutorialView[] vTutorialView;
	
	private int vCurrentTutorialViewIdx;
	
	private int vPrevTutorialViewIdx;
	
	[SerializeField]private UILabel vStopTutorialLabel;
	
	[SerializeField]private UILabel vNextLabel;
	
	private E_GamestartUI vGamestartUI;
	
	private bool isOpenOption;
	
	#region Override
	public override void init ()
	{
		base.init ();
		vType = EntityType.tutorialui;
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
		
		onFinish();
	}
	
	public override void setLayer ()
	{
		base.setLayer ();
	}

	public override bool onBackPressed ()
	{
		// Back is handled only while the panel is active and parented, and returning true reports
		// the press as consumed.
		if(gameObject.activeSelf && null != gameObject.transform.parent)
		{
			onPressedExit();
			return true;
		}
		return false;
	}
	#endregion
	
	private E_GamestartUI gamestartui
	{
		get
		{
			// The lookup runs once and is cached; it takes the first gamestartui entity in
			// LayerMgr.
			if(null == vGamestartUI)
			{
				Vector<Entity> tempList = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.gamestartui);
				vGamestartUI = tempList.get(0) as E_GamestartUI;
			}	
			return vGamestartUI;
		}
	}
	
	public bool openOption
	{
		get
		{
			return isOpenOption;
		}
		set
		{
			isOpenOption = value;
		}
	}
	
	public void onStart()
	{
		// Prev equal to current means the hide step is skipped for the first page.
		vCurrentTutorialViewIdx =0;
		vPrevTutorialViewIdx = 0;
		doParserTutorialView();
		vStopTutorialLabel.text = @global.sFunction.onLabelLoadText(49);
		vNextLabel.text = @global.sFunction.onLabelLoadText(50);
	}
	
	public void onFinish()
	{
		// clear
		vCurrentTutorialViewIdx =0;
		vPrevTutorialViewIdx = 0;
		// The flag is reset here, so a later opening behaves as a first run unless the caller sets
		// openOption again.
		openOption = false;
	}
	
	public override void OnEnable ()
	{
	}
	
	public override void OnDisable ()
	{
	}
	
	private void doParserTutorialView()
	{
		// 이전화면 얼이기
		if(vPrevTutorialViewIdx < vCurrentTutorialViewIdx)
		{
			vTutorialView[vPrevTutorialViewIdx].gameObject.SetActive(false);
		}
		
		// 마지막라인일경우 
		
		if((vTutorialView.Length -1) == vCurrentTutorialViewIdx)
		{
			if(!isOpenOption)
			{
				vNextLabel.text = @global.sFunction.onLabelLoadText(55);
			}
			else
			{
				vNextLabel.text = @global.sFunction.onLabelLoadText(26);	
			}
		}
		
		// An index past the end, for example 5 of 5, means the tutorial is finished.
		if(vTutorialView.Length -1 < vCurrentTutorialViewIdx)
		{
			SaveInfomation tempSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
			
			// isFirstLoad is set before the game starts, so this launch and the 10 cash happen
			// once per save.
			if(!isOpenOption && !tempSaveInfomation.isFirstLoad)
			{
				tempSaveInfomation.isFirstLoad = true;
				gamestartui.onPressedGameStart();	
				tempSaveInfomation.cash += 10;
			}
			
			SingletonObject<LayerMgr>.instance.remove(this);
		}		
		else
		{
			vTutorialView[vCurrentTutorialViewIdx].gameObject.SetActive(true);
			// Only indices 0 to 4 pair a title label with a body label.
			switch(vCurrentTutorialViewIdx)
			{
				case 0:
					vTutorialView[vCurrentTutorialViewIdx].onParser(@global.sFunction.onLabelLoadText(40),@global.sFunction.onLabelLoadText(44));		
					break;
				case 1:
					vTutorialView[vCurrentTutorialViewIdx].onParser(@global.sFunction.onLabelLoadText(41),@global.sFunction.onLabelLoadText(45));			
					break;
				case 2:
					vTutorialView[vCurrentTutorialViewIdx].onParser(@global.sFunction.onLabelLoadText(42),@global.sFunction.onLabelLoadText(46));			
					break;
				case 3:
					vTutorialView[vCurrentTutorialViewIdx].onParser(@global.sFunction.onLabelLoadText(43),@global.sFunction.onLabelLoadText(47));			
					break;
				case 4:
					vTutorialView[vCurrentTutorialViewIdx].onParser(@global.sFunction.onLabelLoadText(59),@global.sFunction.onLabelLoadText(60));			
					break;
			}
		}
	}
	
	public void onPressedNextTutorial()
	{
		// The old index is stored first so doParserTutorialView can hide that page.
		vPrevTutorialViewIdx = vCurrentTutorialViewIdx;
		vCurrentTutorialViewIdx++;
		doParserTutorialView();
		
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}
	
	public void onPressedExit()
	{
		if(!isOpenOption)
		{		
			// The yes or no answer arrives in doGameStart.
			E_YesOrNoBox.create(string.Empty , @global.sFunction.onLabelLoadText(52),doGameStart);
		}
		else
		{
			SingletonObject<LayerMgr>.instance.remove(this);	
		}
		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}
	
	private void doGameStart(bool _isYesOrNo)
	{
		SaveInfomation tempSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
		
		// The game starts only on a yes during the first load, but either answer closes the
		// tutorial.
		if(!tempSaveInfomation.isFirstLoad && _isYesOrNo)
		{
			tempSaveInfomation.isFirstLoad = true;
			gamestartui.onPressedGameStart();	
		}
		
		SingletonObject<LayerMgr>.instance.remove(this);
		
	}
	
	#region LayerMgr
	public override void onUpdateFromLayer ()
	{
	}
	
	public override void onLateUpdateFromLayer ()
	{
	
	}
	#endregion
}
