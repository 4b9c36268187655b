/*
 * Tracks the state of one game run and moves its results into the save data. onStart resets the
 * run and spends advertising buff charges. During play the onPush* methods add to running totals
 * and also record each amount. Save sums those records into SaveInfomation and saves it. When a
 * network is available outside boss stages, it then submits score, stage and killed-monster
 * leaderboards one after another through callbacks. onClear wipes the run afterwards.
 */
using System.Security.Policy;

using UnityEngine;
using GameCenter;



public class InGameInfomation : GameData
{
	public static bool gIsViewAD = true;
	public static float gGoldDrop = 1.0f;
	public static float gAttackPoint = 1.0f;

	private staticData.Stages vCurrentStage;
	private staticData.Units vCurrentUnit;

	private double vPoint;
	private double vBossHp;
	private double vBossHpMax;

	private ulong vMonsterKill;
	private ulong vScore;
	private ulong vInGameGold;
	/// <summary>
	/// Best score from the save data, copied in onStart and read by isHighScore. onClear zeroes it.
	/// </summary>
	private float vHighScore;
	private int vSkillFiringPoint;
	private ulong vBossStageIdx;
	private int vGetCashCount;
	public bool vIsMagnet;
	public bool vIsThrough;
	public bool vIsJump;
	public bool vIsGoldDouble;

	private bool vIsResurrection;
	private bool vIsGemResurrection;
	private int vSoulStoneCount;

	private ulong vResurrectionCount;

	private float vBossModeTime;

	/// <summary>
	/// Hold the stage and killed-monster values for later steps of the leaderboard chain, because
	/// each step's callback receives only a bool.
	/// </summary>
	private int vRequestScore;
	private int vRequestStage;
	private int vRequestKilledMonster;

	private string vBossStageName = string.Empty;
	private ulong vAddSkillFiringPower = 1ul;

	private int vJumpStage = 1;

	/// <summary>
	/// Each push adds one entry here as well as to its running total. The origin* getters rebuild
	/// totals from these entries, and Save reports those totals.
	/// </summary>
	private rennotia.Vector<ulong> vScores = new rennotia.Vector<ulong>(0x7fff);
	private rennotia.Vector<ulong> vGolds = new rennotia.Vector<ulong>(0x7fff);
	private rennotia.Vector<int> vCashs = new rennotia.Vector<int>(0x7fff);

	private rennotia.Vector<staticData.Monsters> vKilledMonsters = new rennotia.Vector<staticData.Monsters>(0x7fff);
	private rennotia.Vector<staticData.Items> vDestoryItems = new rennotia.Vector<staticData.Items>(0x7fff);
	private rennotia.Vector<ulong> vActionSkills = new rennotia.Vector<ulong>(0x7fff);

	public InGameInfomation()
	{
	}

	public override void init ()
	{
		base.init ();
		vDataType = define.GameDataType.InGameInfomation;
	}

	public override void destroy ()
	{
		base.destroy ();
	}

	public override void gameDataUpDate ()
	{
		base.gameDataUpDate ();
	}

	public override void onPause(bool _value)
	{
	}

	public override void onResume(bool _value)
	{
	}

	protected override void writeData ()
	{
		base.writeData ();
	}
				

	public staticData.Stages currentStage
	{
		get
		{
			return vCurrentStage;
		}
		set
		{
			vCurrentStage = value;
		}
	}

	public staticData.Units currentUnit
	{
		get
		{
			return vCurrentUnit;
		}
		set
		{
			vCurrentUnit = value;
		}
	}

	public double point
	{
		get
		{
			return vPoint;
		}
		set
		{
			vPoint = value;
			write ();
		}
	}

	public double bossHp
	{
		get
		{
			return vBossHp;
		}
		set
		{
			vBossHp = value;
			write ();
		}
	}

	public float bossGuage
	{
		get
		{
			// Returns 0 instead of dividing when either value is 0. Otherwise it is current over
			// max, so 250 of 1000 gives 0.25.
			if ( vBossHpMax == 0 || vBossHp == 0)
				return 0f;

			return (float)vBossHp / (float)vBossHpMax;
		}
	}

	public double bossHpMax
	{
		get
		{
			return vBossHpMax;
		}
		set
		{
			vBossHpMax = value;
			write ();
		}
	}

	public ulong monsterKill
	{
		get
		{
			return vMonsterKill;
		}
		set
		{
			vMonsterKill = value;
			write ();
		}
	}

	public ulong score
	{
		get
		{
			return vScore;
		}
		set
		{
			vScore = value;
			write ();
		}
	}

	public ulong inGameGold
	{
		get
		{
			return vInGameGold;
		}
		set
		{
			vInGameGold = value;
			write ();
		}
	}

	public bool isHighScore
	{
		get
		{
			// Compares against the best score saved before this run, so a saved 500 and a current
			// 501 reads true.
			return vHighScore < (float)score;
		}
	}

	public int skillfiringpoint
	{
		get
		{
			return vSkillFiringPoint;
		}
		set
		{
			vSkillFiringPoint = value;
			write ();
		}
	}

	public string bossStageName
	{
		get
		{
			return vBossStageName;
		}
		set
		{
			vBossStageName = value;
			write ();
		}
	}

	public ulong bossStageIdx
	{
		get
		{
			return vBossStageIdx;
		}
		set
		{
			vBossStageIdx = value;
			write ();
		}
	}

	public bool isSkillFiringReady
	{
		get
		{
			// Starts at 1 and is reset to 1 by onStart and onClear, so it reads true unless the
			// value is set to 0.
			return vAddSkillFiringPower >= 1ul;
		}
	}

	public int getcashcount
	{
		get
		{
			return vGetCashCount;
		}
		set
		{
			vGetCashCount = value;
			write ();
		}
	}

	public ulong addskillfiringpower
	{
		get
		{
			return vAddSkillFiringPower;
		}
		set
		{
			vAddSkillFiringPower = value;
			write ();
		}
	}

	public bool isMagnet{ get{ return vIsMagnet; } }
	public bool isThrough{ get{ return vIsThrough; } }
	public bool isJump{ get{ return vIsJump; } } 
	public bool isGoldDouble{ get{ return vIsGoldDouble; } }

	/// <summary>
	/// Unlike most setters here, this one and isGemResurrection don't call write().
	/// </summary>
	public bool isResurrection
	{
		get
		{
			return vIsResurrection;
		}
		set
		{
			vIsResurrection = value;
		}
	}

	public bool isGemResurrection
	{
		get
		{
			return vIsGemResurrection;
		}
		set
		{
			vIsGemResurrection = value;
		}
	}

	public int jumpStage
	{
		get
		{
			return vJumpStage;
		}
	}

	public int soulstonecount
	{
		get
		{
			return vSoulStoneCount;
		}
		set
		{
			vSoulStoneCount = value;
		}
	}
	#region "Score Save"

	public void onPushScore( ulong _value)
	{
		// Zero is ignored, so no empty entries are recorded. The score setter below also calls
		// write().
		if ( _value == 0ul)
			return;
					
		score += _value;
		vScores.push( _value);
	}

	/// <summary>
	/// Sums the recorded entries, so pushes of 100 and 250 give 350. Save uses this sum rather than
	/// score, so values assigned to score directly are not saved.
	/// </summary>
	public ulong originScore
	{
		get
		{
			ulong resultValue = 0ul;
			for ( int i = 0; i < vScores.count; i++)
			{
				resultValue += vScores.get(i);
			}
			return resultValue;
		}
	}

	#endregion

	#region "Gold Save"

	public void onPushGold( ulong _value)
	{
		if ( _value == 0ul)
			return;

		inGameGold += _value;
		vGolds.push (_value);
	}

	/// <summary>
	/// Same rule as originScore: only amounts that went through onPushGold count.
	/// </summary>
	public ulong originGold
	{
		get
		{
			ulong resultValue = 0ul;
			for ( int i = 0; i < vGolds.count; i++)
			{
				resultValue += vGolds.get(i);
			}
			return resultValue;
		}
	}

	#endregion

	#region "Cash Save"

	public void onPushCash( int _value)
	{
		if ( _value == 0)
			return;

		getcashcount += _value;
		vCashs.push (_value);
	}

	public int originCash
	{
		get
		{
			int resultValue = 0;
			for ( int i = 0; i < vCashs.count; i++)
			{
				resultValue += vCashs.get(i);
			}
			return resultValue;
		}

	}

	#endregion

	#region "KilledMonster Save"

	public void onPushKilledMonster( staticData.Monsters _monster)
	{
		if ( _monster == null)
			return;

		vKilledMonsters.push (_monster);
	}

	/// <summary>
	/// Returns the number of recorded kills, one per non-null push, not a sum of any monster value.
	/// </summary>
	public int originKilledMonster
	{
		get
		{
			int resultValue = 0;
			for ( int i = 0; i < vKilledMonsters.count; i++)
			{
				resultValue++;
			}
			return resultValue;
		}

	}

	public rennotia.Vector<staticData.Monsters> getKilledMonsters
	{
		get
		{
			return vKilledMonsters;
		}
	}

	#endregion

	#region "DestoryItem Save"

	public void onPushDestoryItem( staticData.Items _item)
	{
		if ( _item == null)
			return;

		vDestoryItems.push (_item);
	}

	/// <summary>
	/// Counts recorded items, one per non-null push.
	/// </summary>
	public int originDestoryItem
	{
		get
		{
			int resultValue = 0;
			for ( int i = 0; i < vDestoryItems.count; i++)
			{
				resultValue++;
			}
			return resultValue;
		}

	}

	public rennotia.Vector<staticData.Items> getDestoryItems
	{
		get
		{
			return vDestoryItems;
		}
	}

	#endregion

	#region "ActionSkill Save"

	public void onPushActionSkill( ulong _SkillIdx)
	{
		if ( _SkillIdx == 0ul)
			return;

		vActionSkills.push (_SkillIdx);
	}

	public ulong originActionSkill
	{
		get
		{
			// Counts pushed skill entries, and skill index 0 is never recorded.
			ulong resultValue = 0ul;
			for ( int i = 0; i < vActionSkills.count; i++)
			{
				resultValue++;
			}
			return resultValue;
		}

	}

	public rennotia.Vector<ulong> getActionSkills
	{
		get
		{
			return vActionSkills;
		}
	}

	#endregion

	public ulong resurrectionCount { get { return vResurrectionCount; } set { vResurrectionCount = value; } }

	public float bossModeTime { get { return vBossModeTime; } set{ vBossModeTime = value; } }
	//-----------
	//Game Start
	public void onStart()
	{
		// Runs at the start of a run. It reads the saved best score, zeroes the run counters and
		// entry lists, and turns on each advertising buff only if its saved item has charges,
		// using one charge per buff. A missing item or a zero count leaves that buff off.
		SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
		vHighScore = (float)saveInfo.score;

		vPoint = 0;
		vScore = 0;
		vInGameGold = 0ul;
		vMonsterKill = 0;

		vBossHp = 0;
		vBossHpMax = 0;

		vSkillFiringPoint = 0;
		vGetCashCount = 0;
		vAddSkillFiringPower = 1ul;

		vIsResurrection = false;
		vSoulStoneCount = 0;
		vResurrectionCount = 0ul;
		vBossModeTime = 0f;

		vScores.allRemove();
		vCashs.allRemove();
		vGolds.allRemove();
		vKilledMonsters.allRemove();
		vDestoryItems.allRemove();
		vActionSkills.allRemove();

		//광고버프.
		SaveInfomation.AdvertisingItem item = saveInfo.getAdvertisingItem(2ul); //Magnet
		if (item != null)
		{
			if (item.count > 0)
			{
				vIsMagnet = true;
				item.count--;
			}
			else
				vIsMagnet = false;
		}
		else
			vIsMagnet = false;

		item = saveInfo.getAdvertisingItem(3ul); //Through
		if (item != null)
		{
			if (item.count > 0)
			{
				vIsThrough = true;
				item.count--;
			}
			else
				vIsThrough = false;
		}
		else
			vIsThrough = false;

		item = saveInfo.getAdvertisingItem(4ul); //Jump
		if (item != null)
		{
			if (item.count > 0)
			{
				vIsJump = true;
				// The jump buff starts from the saved highest stage, and the check further down
				// raises any value under 1 to 1.
				vJumpStage = saveInfo.highStage;
				item.count--;
			}
			else
				vIsJump = false;
		}
		else
			vIsJump = false;

		item = saveInfo.getAdvertisingItem(5ul); //GoldDouble
		if (item != null)
		{
			if (item.count > 0)
			{
				vIsGoldDouble = true;
				item.count--;
			}
			else
				vIsGoldDouble = false;
		}
		else
			vIsGoldDouble = false;

		if (vJumpStage < 1)
			vJumpStage = 1;


		write ();

	}

	//Game Over
	public void onClear()
	{
		// Resets everything onStart resets, plus the buff flags, the best score and the current
		// stage. Save reads vCurrentStage outside boss stages, so it has to run before this.
		vHighScore = 0;
		vPoint = 0;
		vScore = 0ul;
		vInGameGold = 0ul;
		vMonsterKill = 0;

		vBossHp = 0;
		vBossHpMax = 0;

		vSkillFiringPoint = 0;
		vGetCashCount = 0;
		vAddSkillFiringPower = 1ul;

		vIsResurrection = false;
		vSoulStoneCount = 0;
		vResurrectionCount = 0ul;
		vBossModeTime = 0f;

		vIsMagnet = false;
		vIsJump = false;
		vIsResurrection = false;
		vIsThrough = false;
		vIsGoldDouble = false;

		vCurrentStage = null;

		vScores.allRemove();
		vCashs.allRemove();
		vGolds.allRemove();
		vKilledMonsters.allRemove();
		vDestoryItems.allRemove();
		vActionSkills.allRemove();
	}

	public void Save()
	{
		// Totals come from the recorded entries rather than from the running counters.
		ulong iScore 	= originScore;
		ulong iGold 	= originGold;
		int iCash 		= originCash;
		int iMonsters	= originKilledMonster;

		SaveInfomation infomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
		// The saved score is replaced, while gold, cash, kills and soul stones are added to the
		// saved values.
		infomation.score 			= iScore;
		infomation.gold 			+= iGold;
		infomation.cash 			+= (ulong)iCash;
		// Skipped on boss stages. Otherwise vCurrentStage must already be set through onSetStage
		// or currentStage.
		if ( E_StageMgr.gStageMgr.stagetype != StageType.boss)
			infomation.highStage 		= Mathf.FloorToInt( (float)vCurrentStage.idx);
				
		infomation.killedMonsters 	+= (ulong)iMonsters;
		infomation.soulstone 		+= (ulong)soulstonecount;

		infomation.onSave ();


		// The local save above happens either way; offline, only the leaderboard submission is
		// replaced by a message box.
		if ( sFunction.isAvailableNetwork == true)
		{
			vRequestScore = Mathf.CeilToInt( (float)iScore);
			vRequestStage = infomation.highStage;
			vRequestKilledMonster = (int)infomation.killedMonsters;

			// Starts the chain score, then stage, then killed monsters. Each next request is sent
			// from the previous one's callback.
			if ( E_StageMgr.gStageMgr.stagetype != StageType.boss)
				onRequestScore( Mathf.CeilToInt( (float)iScore));
		}
		else
			E_OkBox.create(string.Empty, sFunction.onLabelLoadText(17), new E_OkBox.closeAction(doRemoveLayer));
	}

	public void onSetStage( staticData.Stages _Stages)
	{
		// Boss HP is reset without write(), so bossGuage reads 0 until bossHp is set again.
		vCurrentStage = _Stages;
		vBossHp = 0;
	}

	private void doRemoveLayer()
	{

	}

	private void onRequestScore( int _value)
	{
		// GameCenter keeps one submit callback, so another submission before this response arrives
		// replaces onReciveScore and ends the chain. When not logged in the call returns without
		// calling back, so the chain never starts.
		GameCenter.GameCenter.requestLeaderboardSocre( GameCenter.GameCenter.gScoreRank, "int", sFunction.toString("{0}", _value), onReciveScore);
	}

	private void onReciveScore( bool _value)
	{
		// Uses the stored stage value because the callback carries only the success flag. The
		// chain goes on whether or not the score submission succeeded.
		onRequestStage( vRequestStage);
	}

	private void onRequestStage( int _value)
	{
		GameCenter.GameCenter.requestLeaderboardSocre( GameCenter.GameCenter.gStageRank, "int", sFunction.toString("{0}", _value), onReciveStage);
	}

	private void onRequestBossModeStage( int _bossModeIndex, int _Socre)
	{
		string iRank = string.Empty;
		switch ( _bossModeIndex)
		{
		case 1001: { iRank = GameCenter.GameCenter.gBossMode01ScoreRank;	}	break;
		case 1002: { iRank = GameCenter.GameCenter.gBossMode02ScoreRank;	}	break;
		case 1003: { iRank = GameCenter.GameCenter.gBossMode03ScoreRank;	}	break;
		case 1004: { iRank = GameCenter.GameCenter.gBossMode04ScoreRank;	}	break;
		case 1005: { iRank = GameCenter.GameCenter.gBossMode05ScoreRank;	}	break;
		case 1006: { iRank = GameCenter.GameCenter.gBossMode06ScoreRank;	}	break;
		case 1007: { iRank = GameCenter.GameCenter.gBossMode07ScoreRank;	}	break;
		case 1008: { iRank = GameCenter.GameCenter.gBossMode08ScoreRank;	}	break;
		case 1009: { iRank = GameCenter.GameCenter.gBossMode09ScoreRank;	}	break;
		case 1010: { iRank = GameCenter.GameCenter.gBossMode10ScoreRank;	}	break;
		case 1011: { iRank = GameCenter.GameCenter.gBossMode11ScoreRank;	}	break;
		case 1012: { iRank = GameCenter.GameCenter.gBossMode12ScoreRank;	}	break;
		case 1013: { iRank = GameCenter.GameCenter.gBossMode13ScoreRank;	}	break;
		case 1014: { iRank = GameCenter.GameCenter.gBossMode14ScoreRank;	}	break;
		case 1015: { iRank = GameCenter.GameCenter.gBossMode15ScoreRank;	}	break;
		}

		GameCenter.GameCenter.requestLeaderboardSocre( iRank , "int", sFunction.toString("{0}", _Socre), onReciveStage);
	}

	private void onReciveStage( bool _value)
	{
		// Last step of the chain: submits the saved total of killed monsters stored by Save.
		onRequestKilledMonsters( vRequestKilledMonster);
	}

	private void onRequestKilledMonsters( int _value)
	{
		GameCenter.GameCenter.requestLeaderboardSocre( GameCenter.GameCenter.gKilledMonstersRank, "int", sFunction.toString("{0}", _value), onReciveKilledMonsters);
	}

	private void onReciveKilledMonsters( bool _value)
	{
		
	}
}//end
