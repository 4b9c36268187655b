/*
 * Keeps the player's whole save state in one in-memory SaveData object and moves it between
 * memory, a local SQLite table and a remote game-center save slot. On load, loadFromDatabase reads
 * the stored string into vSaveStream, streamToSaveData decompresses and parses it as JSON into
 * vSaveData, and onFirstLoad then seeds starting gold, a free unit, boss stages and the first
 * mission where they are absent. Gameplay code reads and changes the state through the properties
 * and the push, get and remove methods, and most of these call write() after a change. On save,
 * saveDataToStream applies the daily boss reset, moves the connect timestamps forward, then
 * serializes and compresses vSaveData, and saveDataBase stores the result; destroy and onSave both
 * run this path.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using rennotia;

using js;
using simplejson;

using global;
using define;
using utillity;
using staticData;

using Mono.Data.Sqlite;

/// <summary>
/// Game-data module registered as GameDataType.SaveInfomation; vSaveData holds the live state, and
/// the nested classes are the shapes serialized inside it.
/// </summary>
public class SaveInfomation : GameData
{
	//====================================================================================
	//
	//			property
	//
	//====================================================================================
	//
	// meta
	//
	public class User
	{
		/// <summary>
		/// These defaults are what a player has when no save exists, until onFirstLoad overwrites
		/// gold and the selected unit.
		/// </summary>
		public UInt64 gold = 0;
		public UInt64 cash = 0;

		public UInt64 score = 0;
		public UInt64 removeAd = 0;

		public UInt64 level = 1;

		public UInt64 selectUnitIdx = 1;

		public UInt64 addSkillFiringCount = 0;

		public UInt64 killedMonsters = 0;

		public bool isFirstLoad = false;

		public bool isReviewView = false;
		public bool isReviewFacebook = false;

		public UInt64 soulStone = 0;

		public UInt64 ticketcount = 0;

		/// <summary>
		/// Starts at 1, and the highStage setter never lets it fall below 1.
		/// </summary>
		public int highStage = 1;

		public UInt64 homingfiringLevel = 0;
		public UInt64 shotgunfiringLevel = 0;

		public UInt64 homingfiringPay = 0;
		public UInt64 shotgunfiringPay = 0;

		/// <summary>
		/// Starts at 5; the admissionticket setter caps it at ticketcount plus
		/// StaticDataInfomation.gBasicsTicket.
		/// </summary>
		public UInt64 admissionTicket = 5;

		public UInt64 configidx = 0;
	}

	public class Unit
	{
		public UInt64 unitIdx;
	}

	public class AdvertisingItem
	{
		public UInt64 advertisingItemIdx;
		public bool isUsed = false;
		public int count = 0;

		/// <summary>
		/// MinValue marks an entry that has never been started; pushAdvertisingItem sets real
		/// times.
		/// </summary>
		public DateTime start = DateTime.MinValue;
		public DateTime end = DateTime.MinValue;
	}

	public class Option
	{
		public bool sound = true;
		public bool vibator = true;
	}

	public class BossStage
	{
		public UInt64 idx;
		public double bossHp;
		public bool isOpen;
		public bool isClear;
	}

	public class CooltimeItem
	{
		public ulong cooltimeItemIdx;
		public bool isUsed = false;
		public int count = 0;

		/// <summary>
		/// MinValue until pushCooltimeItem starts a cooldown.
		/// </summary>
		public DateTime cooltimeStart = DateTime.MinValue;
		public DateTime cooltimeEnd = DateTime.MinValue;
	}
	public class Mission
	{
		public UInt64 missionidx;
		public UInt64 value;
		public bool iscomplete;
	}
	//
	// stream
	//
	public class SaveStream : SqliteProperty.SqliteData
	{
		/// <summary>
		/// Holds the compressed JSON of the whole SaveData; an empty string means nothing has been
		/// stored yet, and streamToSaveData then keeps the defaults.
		/// </summary>
		public string vStream = string.Empty;
	}

	 

	//
	// savedata
	//
	public class SaveData
	{
		/// <summary>
		/// Stays false on a new or empty save, which makes onFirstLoad seed the starting gold and
		/// unit once.
		/// </summary>
		public bool firstLoad = false;

		public DateTime lastConnect = DateTime.MinValue;
		public DateTime lastLocalConnect = DateTime.MinValue;

		public User user = new User();

		public List<Unit> units = new List<Unit>();

		public List<AdvertisingItem> advertisingItems = new List<AdvertisingItem>();

		public List<BossStage> bossstages = new List<BossStage>();

		public Option option = new Option();

		public List<CooltimeItem> cooltimeItems = new List<CooltimeItem>();

		public List<Mission> missions = new List<Mission>();
	}

	//
	// local buffer
	//
	private Vector<AdvertisingItem> vTempAdvertisingItem = new Vector<AdvertisingItem>();
	/// <summary>
	/// Scratch buffers for the remove methods; each call empties its buffer first, so no state
	/// carries over between calls.
	/// </summary>
	private Vector<CooltimeItem> vTempCooltimeItem = new Vector<CooltimeItem>();

	//
	// database
	//
	private SaveData vSaveData = new SaveData();
	/// <summary>
	/// The row exchanged with SQLite; its vStream is filled by saveDataToStream and read by
	/// streamToSaveData.
	/// </summary>
	private SaveStream vSaveStream = new SaveStream();

	//
	// buyunit car index
	//
	private static UInt64 gBuyIndex = 0;
	/// <summary>
	/// Pre-increment, so the first call returns 1 and 0 is never issued; the counter is static and
	/// is not part of SaveData.
	/// </summary>
	public  static UInt64 createBuyIndex { get { return ++gBuyIndex; } }
	/// <summary>
	/// Only raises the counter: with gBuyIndex at 7, assigning 5 leaves 7 and assigning 9 makes it
	/// 9.
	/// </summary>
	private static UInt64 updateBuyIndex { set { if (gBuyIndex < value) { gBuyIndex = value; } } }

	//====================================================================================
	//
	//	method
	//
	//====================================================================================
	//
	// gamedata
	//
	public override void init()
	{
		base.init();

		// Set after base.init so the manager can identify this module by its type.
		vDataType = GameDataType.SaveInfomation;
	}

	public override void destroy()
	{
		base.destroy();

		// Persists the state when the module is torn down, after base.destroy has run.
		saveDataBase();
	}

	public override void gameDataUpDate()
	{
		base.gameDataUpDate();
	}

	public override void onPause(bool _value)
	{
	}

	public override void onResume(bool _value)
	{
	}

	protected override void writeData()
	{
		base.writeData();
	}

	//
	// database io
	//
	public override void loadDataBase()
	{
	}

	protected void saveDataBase()
	{
		// The same path is used by loadFromDatabase, so load and save hit the same database file.
		string path = @global.sFunction.getWriteFolder( sValue.gLocalData );
		SqliteProperty sqliteProperty = new SqliteProperty();

		SqliteBase.Error error = sqliteProperty.connect(path);
		// Serializes and stores only when the connection succeeds; on failure nothing is written
		// and the previous saved copy stays.
		if( error == null )
		{
			saveDataToStream();
			sqliteProperty.save<SaveStream>(vSaveStream);
		}
		// Disconnect and destroy run whether or not connect succeeded.
		sqliteProperty.disconnect();
		sqliteProperty.destroy();
	}

	public override void loadFromDatabase(GameDataMgr _gameDataMgr)
	{
		// Static data is fetched up front because onFirstLoad needs it after the database work is
		// done.
		StaticDataInfomation staticDataInfomation = _gameDataMgr.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);

		string path = @global.sFunction.getWriteFolder(sValue.gLocalData);
		SqliteProperty sqliteProperty = new SqliteProperty();

		SqliteBase.Error error = sqliteProperty.connect(path);
		if (error == null)
		{
			// When connect fails, vSaveStream keeps its in-memory value, so the state is rebuilt
			// from that value or stays at its defaults.
			sqliteProperty.load<SaveStream>(vSaveStream);
		}
		sqliteProperty.disconnect();
		sqliteProperty.destroy();

		// Parsing must come before onFirstLoad, which decides from the loaded flags and lists what
		// still needs seeding.
		streamToSaveData();
		onFirstLoad( staticDataInfomation );
	}

	public void onSave()
	{
		saveDataBase();
	}

	public void onFirstLoad( StaticDataInfomation _staticDataInfomation )
	{
		if (vSaveData.firstLoad == false)
		{
			// The flag is set before saveDataBase so the stored copy already carries it and the
			// seeding is not repeated on a later load.
			vSaveData.firstLoad = true;

			user.gold = StaticDataInfomation.gFreeGold;
			Unit unit = createUnit(StaticDataInfomation.gFreeUnit);
			// The unit is pushed before selectUnitIdx is set, because that setter accepts only an
			// index that getUnit can find.
			pushUnit(unit);
			selectUnitIdx = StaticDataInfomation.gFreeUnit;

			saveDataBase();
		}

		// An empty boss list means the save predates boss stages or is new; the stages are built
		// from static data and mission 1 is added.
		if (vSaveData.bossstages.Count == 0)
		{
			createBossStage();
			setMissions(1 );
		}

		// A lastConnect in the future is pulled back to now, because cooldown starts use the later
		// of now and lastConnect and would otherwise be pushed forward.
		if( vSaveData.lastConnect > DateTime.UtcNow )
		{
			vSaveData.lastConnect = DateTime.UtcNow;
		}

		// Applies the stored sound setting to the sound manager once the data is in place.
		onLoadOption();
	}

	//
	// user
	//
	public User user { get { return vSaveData.user; } }

	public UInt64 level
	{
		get { return vSaveData.user.level; }
		set 
		{
			vSaveData.user.level = value;
			write();
		} 
	}

	public UInt64 gold
	{
		get { return vSaveData.user.gold; }
		set
		{
			vSaveData.user.gold = value;
			write();
		}
	}

	public UInt64 cash
	{
		get { return vSaveData.user.cash; }
		set
		{
			vSaveData.user.cash = value;
			write();
		}
	}

	public UInt64 score
	{
		get { return vSaveData.user.score; }
		set
		{
			// The score only rises: stored 500 and assigned 300 stays 500. write() runs either
			// way.
			if( vSaveData.user.score < value )
			{ 
				vSaveData.user.score = value;
			}
			write();
		}
	}

	public UInt64 removeAd
	{ 
		get { return vSaveData.user.removeAd; }
		set
		{
			// Same rule as score: removeAd only moves upward.
			if( vSaveData.user.removeAd < value )
			{ 
				vSaveData.user.removeAd = value;
			}
			write();
		}
	}

	public Unit selectUnit
	{
		get 
		{
			Unit unit = getUnit(vSaveData.user.selectUnitIdx);
			return unit; 
		}
		set 
		{
			// A null assignment is ignored without calling write().
			if( value == null )
			{ 
				return;
			}

			//
			// check unit
			//
			Unit unit = getUnit(value.unitIdx);
			// An index the player does not own leaves the selection unchanged, but write() still
			// runs.
			if (unit != null)
			{ 
				vSaveData.user.selectUnitIdx = value.unitIdx;
			}
			write();
		}
	}

	public UInt64 selectUnitIdx
	{
		get { return vSaveData.user.selectUnitIdx; }
		set
		{
			//
			// check select unit
			//
			Unit unit = getUnit(value);
			if (unit != null)
			{
				vSaveData.user.selectUnitIdx = value;
			}
			write();
		}
	}

	public UInt64 addSkillFiringCount
	{
		get { return vSaveData.user.addSkillFiringCount; }
		set 
		{
			vSaveData.user.addSkillFiringCount = value;

			// Capped at 10: assigning 15 stores 10.
			if( vSaveData.user.addSkillFiringCount > 10 )
			{ 
				vSaveData.user.addSkillFiringCount = 10;
			}

			write();
		}
	}

	public int highStage
	{
		get { return vSaveData.user.highStage; }
		set
		{
			// This setter does not call write(). If the stored value is below 1 it becomes 1 and
			// the assigned value is ignored on this call; otherwise the value only rises, so
			// stored 4 and assigned 3 stays 4.
			if (vSaveData.user.highStage < 1)
			{
				vSaveData.user.highStage = 1;
			}
			else if (vSaveData.user.highStage < value )
			{
				vSaveData.user.highStage = value;
			}
		}
	}

	public UInt64 killedMonsters
	{
		get { return vSaveData.user.killedMonsters; }
		set
		{
			// This setter and the ones after it up to isFirstLoad store the value without calling
			// write().
			vSaveData.user.killedMonsters = value;
		} 
	}

	public bool isReviewView
	{
		get { return vSaveData.user.isReviewView; }
		set
		{
			vSaveData.user.isReviewView = value;
		}
	}

	public bool isReviewFacebook
	{
		get { return vSaveData.user.isReviewFacebook; }
		set
		{
			vSaveData.user.isReviewFacebook = value;
		}
	}

	#region 영혼석 시스템 만들기
	public bool isFirstLoad
	{
		get { return vSaveData.user.isFirstLoad; }
		set
		{
			vSaveData.user.isFirstLoad = value;
		}
	}

	public UInt64 soulstone
	{
		get { return vSaveData.user.soulStone; }
		set
		{
			vSaveData.user.soulStone = value;
			write();
		}
	}

	public UInt64 admissionticket
	{
		get
        {
            return vSaveData.user.admissionTicket;
        }
		set
		{
			vSaveData.user.admissionTicket = value;

			// The cap moves with ticketcount: with ticketcount 2 and gBasicsTicket 5, assigning 10
			// stores 7.
			if( vSaveData.user.admissionTicket > vSaveData.user.ticketcount + StaticDataInfomation.gBasicsTicket )
            {
				vSaveData.user.admissionTicket = vSaveData.user.ticketcount + StaticDataInfomation.gBasicsTicket;
            }

			if(vSaveData.user.admissionTicket < 0 )
            {
				vSaveData.user.admissionTicket = 0 ;
            }

			write();
		}
	}

	public UInt64 ticketcount
	{
		get { return vSaveData.user.ticketcount; }
		set
		{
			vSaveData.user.ticketcount = value;
			write();
		}
	}

	public UInt64 homingfiringLevel
	{
		get { return vSaveData.user.homingfiringLevel; }
		set
		{
			vSaveData.user.homingfiringLevel = value;

			// Capped at 20; the shotgun level below uses the same cap.
			if( vSaveData.user.homingfiringLevel > 20)
            {
				vSaveData.user.homingfiringLevel = 20;
            }

			write();
		}
	}

	public UInt64 shotgunfiringLevel
	{
		get { return vSaveData.user.shotgunfiringLevel; }
		set
		{
			vSaveData.user.shotgunfiringLevel = value;

			if (vSaveData.user.shotgunfiringLevel > 20)
			{
				vSaveData.user.shotgunfiringLevel = 20;
			}

			write();
		}
	}

	public UInt64 shotgunfiringPay
	{
		get { return vSaveData.user.shotgunfiringPay; }
		set
		{
			vSaveData.user.shotgunfiringPay = value;

			write();
		}
	}

	public UInt64 homingfiringPay
	{
		get { return vSaveData.user.homingfiringPay; }
		set
		{
			vSaveData.user.homingfiringPay = value;

			write();
		}
	}

	#endregion

	//
	// unit
	//
	public List<Unit> units { get { return vSaveData.units; } }

	public void pushUnit(Unit _unit)
	{
		if (_unit == null)
		{
			return;
		}

		// There is no duplicate check, so the same unit index can be added twice; getUnit then
		// returns the first one.
		units.Add(_unit);
		write();
	}

	public Unit getUnit(UInt64 _unitIdx)
	{
		Unit isUnit = null;
		// Linear scan that returns the first unit with a matching index, or null if none matches.
		for (int i = 0; i < units.Count; i++)
		{
			Unit buyUnit = units[i];

			if (buyUnit.unitIdx == _unitIdx)
			{
				isUnit = buyUnit;
				break;
			}
		}

		return isUnit;
	}

	public bool isBuyUnit(UInt64 _unitIdx)
	{
		if (getUnit(_unitIdx) == null)
		{
			return false;
		}

		return true;
	}

	public Unit createUnit(UInt64 _unitIdx)
	{
		Unit unit = new Unit();
		// Only builds the object; the caller must pass it to pushUnit for the player to own it.
		unit.unitIdx = _unitIdx;

		return unit;
	}

	//
	// advertising
	//	
	public List<AdvertisingItem> advertisingItems { get { return vSaveData.advertisingItems; } }

	public AdvertisingItem pushAdvertisingItem( advertisingItem _advertisingItem )
	{
		if (_advertisingItem == null)
		{
			return null;
		}
		// Index 0 is rejected here and in the matching get and remove methods.
		if (_advertisingItem.idx == 0)
		{
			return null;
		}

		AdvertisingItem advertisingItem = null;

		// An existing entry is taken out of the list so it can be re-appended at the end with its
		// count kept.
		for (int i = 0; i < advertisingItems.Count; i++)
		{
			AdvertisingItem item = advertisingItems[i];

			if (item.advertisingItemIdx == _advertisingItem.idx)
			{
				advertisingItem = item;

				advertisingItems.RemoveAt(i);
				break;
			}
		}

		if (advertisingItem == null) 
		{
			advertisingItem = new AdvertisingItem();
		}

		advertisingItem.advertisingItemIdx = _advertisingItem.idx;
		// The cooldown starts at the later of now (UTC) and lastConnect.
		if( lastConnect < DateTime.UtcNow )
		{
			advertisingItem.start = DateTime.UtcNow;
		}
		else
		{
			advertisingItem.start = lastConnect;
		}
		// For example, a start of 12:00:00 and a coolTime of 300 give an end of 12:05:00.
		advertisingItem.end = advertisingItem.start + TimeSpan.FromSeconds(_advertisingItem.coolTime);
		advertisingItem.isUsed = true;
		// count grows on every push for the same index, because the reused entry keeps its old
		// value.
		advertisingItem.count++;

		advertisingItems.Add(advertisingItem);
		write();

		return advertisingItem;
	}

	public void removeAdvertisingItem(advertisingItem _advertisingItem)
	{
		if (_advertisingItem == null)
		{
			return;
		}
		if (_advertisingItem.idx == 0)
		{
			return;
		}

		// Rebuilds the list from a copy, dropping every entry with the given index, not only the
		// first.
		vTempAdvertisingItem.allRemove();
		vTempAdvertisingItem.push(advertisingItems);

		advertisingItems.Clear();

		AdvertisingItem remainEffect = vTempAdvertisingItem.frontPop();
		while (remainEffect != null)
		{
			if (remainEffect.advertisingItemIdx != _advertisingItem.idx)
			{
				advertisingItems.Add(remainEffect);
			}
			remainEffect = vTempAdvertisingItem.frontPop();
		}

		write();
	}

	public AdvertisingItem getAdvertisingItem(UInt64 _advertisingItemIdx)
	{
		if (_advertisingItemIdx == 0)
		{
			return null;
		}

		AdvertisingItem item = null;
		for (int i = 0; i < advertisingItems.Count; i++)
		{
			AdvertisingItem advertisingItem = advertisingItems[i];
			if (advertisingItem.advertisingItemIdx == _advertisingItemIdx)
			{
				item = advertisingItem;
				break;
			}
		}

		return item;
	}

	//
	// option
	//

    public bool sound
    {
        get { return vSaveData.option.sound; }
        set
        {
			vSaveData.option.sound = value;

			write();
        }
    }

    public bool vibator
    {
        get { return vSaveData.option.vibator; }
        set
        {
			vSaveData.option.vibator = value;

			write();
        }
    }

	public void onLoadOption()
	{
		// The single sound flag switches all four channels together; vibator is not applied here.
		SingletonObject<SoundMgr>.instance.enableWorldBGM( sound );
		SingletonObject<SoundMgr>.instance.enableUIBGM( sound );
		SingletonObject<SoundMgr>.instance.enableWorldEffect( sound );
		SingletonObject<SoundMgr>.instance.enableUIEffect( sound );
	}

	//
	//bossstage
	//
	public List<BossStage> bossstages { get { return vSaveData.bossstages; } }

	public void pushBossStage(BossStage _bossStage)
	{
		if (_bossStage == null)
		{
			return;
		}
		bossstages.Add(_bossStage);
		write();
	}

	public BossStage getBossStage(UInt64 _bossStageIdx)
	{
		BossStage isBossStage = null;
		for (int i = 0; i < bossstages.Count; i++)
		{
			BossStage BossStages = bossstages[i];

			if (BossStages.idx == _bossStageIdx)
			{
				isBossStage = BossStages;
				break;
			}
		}

		return isBossStage;
	}

	public BossStage getNextBossStage(UInt64 _bossStageIdx)
	{
		BossStage isBossStage = null;
		for (int i = 0; i < bossstages.Count; i++)
		{
			BossStage BossStages = bossstages[i];

			if ( BossStages.idx == _bossStageIdx +1 )
			{
				isBossStage = BossStages;
				break;
			}
		}

		return isBossStage;
	}

	public void createBossStage()
	{
		StaticDataInfomation gameData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);

		var stageEnumerator = gameData.stages.enumerator;
		while( stageEnumerator.MoveNext() )
        {
			var item = stageEnumerator.Current;
			// Only static stages with an index above 100 become boss stages.
			if( item.Value.idx > 100)
            {
				BossStage temp = new BossStage();

				temp.idx = item.Value.idx - 100;

				// For example, static stage 101 gives boss stage 1 and looks up monster group 186;
				// ClearBossStage and onDateUpdate use idx + 100 + 85, which is the same group.
				int copynum = Mathf.FloorToInt((float)(item.Value.idx + 85));

				MonsterGroup group = gameData.monsterGroup.get(copynum);

				// The health passes through ulong, so any fractional part is dropped before it is
				// stored as a double.
				temp.bossHp = (ulong)gameData.monsters.get(group.monstersIdx).health;

                // Only the boss stage built from static stage 101 starts open.
                if ( item.Value.idx==101)
                {
					temp.isOpen = true;
                }
                else
                {
					temp.isOpen = false;
				}
				temp.isClear = false;
				pushBossStage(temp);
            }
        }
    }

	public void ClearBossStage()
	{
		// Resets boss health and clear flags only when the last local connect fell on an earlier
		// calendar day.
		if( vSaveData.lastLocalConnect.Date < DateTime.Now.Date)
        {
			StaticDataInfomation gameData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);

			for (int i = 0; i < bossstages.Count; i++)
			{
				int copynum = Mathf.FloorToInt((float)(bossstages[i].idx + 100 + 85));

				MonsterGroup group = gameData.monsterGroup.get(copynum);

				bossstages[i].bossHp = gameData.monsters.get(group.monstersIdx).health;

				bossstages[i].isClear = false;
			}
		}
		// The timestamps are moved forward whether or not a reset happened, so a second call on
		// the same day resets nothing.
		onUpdateDate();
	}

	//
	// cooltimeitem
	//	
	public List<CooltimeItem> cooltimeItems { get { return vSaveData.cooltimeItems; } }

	public CooltimeItem pushCooltimeItem(staticData.CooltimeItem _cooltimeItem)
	{
		if (_cooltimeItem == null)
		{
			return null;
		}
		if (_cooltimeItem.idx == 0)
		{
			return null;
		}

		CooltimeItem cooltimeItems = null;

		for (int i = 0; i < this.cooltimeItems.Count; i++)
		{
			CooltimeItem item = this.cooltimeItems[i];

			if (item.cooltimeItemIdx == _cooltimeItem.idx)
			{
				cooltimeItems = item;

				this.cooltimeItems.RemoveAt(i);
				break;
			}
		}

		if (cooltimeItems == null)
		{
			cooltimeItems = new CooltimeItem();
		}

		cooltimeItems.cooltimeItemIdx = _cooltimeItem.idx;
		// Same start rule as advertising items, but no use count is kept here.
		if (lastConnect < DateTime.UtcNow)
		{
			cooltimeItems.cooltimeStart = DateTime.UtcNow;
		}
		else
		{
			cooltimeItems.cooltimeStart = lastConnect;
		}
		cooltimeItems.cooltimeEnd = cooltimeItems.cooltimeStart + TimeSpan.FromSeconds(_cooltimeItem.coolTime);
		cooltimeItems.isUsed = true;

		this.cooltimeItems.Add(cooltimeItems);
		write();

		return cooltimeItems;
	}

	public void removeCooltimeItem(staticData.CooltimeItem _cooltimeItem)
	{
		if (_cooltimeItem == null)
		{
			return;
		}
		if (_cooltimeItem.idx == 0)
		{
			return;
		}

		vTempCooltimeItem.allRemove();
		vTempCooltimeItem.push(cooltimeItems);

		// Every entry with the given index is dropped while the rest are put back.
		cooltimeItems.Clear();

		CooltimeItem remainEffect = vTempCooltimeItem.frontPop();
		while (remainEffect != null)
		{
			if (remainEffect.cooltimeItemIdx != _cooltimeItem.idx)
			{
				cooltimeItems.Add(remainEffect);
			}
			remainEffect = vTempCooltimeItem.frontPop();
		}

		write();
	}

	public CooltimeItem getCooltimeItem(UInt64 _cooltimeItemIdx)
	{
		if (_cooltimeItemIdx == 0)
		{
			return null;
		}

		CooltimeItem item = null;
		for (int i = 0; i < cooltimeItems.Count; i++)
		{
			CooltimeItem cooltimeItem = cooltimeItems[i];
			if (cooltimeItem.cooltimeItemIdx == _cooltimeItemIdx)
			{
				item = cooltimeItem;
				break;
			}
		}

		return item;
	}

	//
	// Mission
	//	

	public List<Mission> missions { get { return vSaveData.missions; } }
	public Mission getMissions(UInt64 _missionidx)
	{
		// Index 0 always gives null.
		if(_missionidx == 0 )
        {
			return null;
        }

		Mission getmissions = null;
        for (int i=0; i<missions.Count;i++)
        {
			Mission curmissions = missions[i];
			if ( curmissions.missionidx == _missionidx)
            {
				getmissions = curmissions;
				break;
            }
        }
		return getmissions;
	}
	public void setMissions(UInt64 _MissionIdx)
    {
		StaticDataInfomation gameData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);

		var missionEnumerator = gameData.missions.enumerator;
		while (missionEnumerator.MoveNext())
		{
			var item = missionEnumerator.Current;
			// Appends a new, incomplete mission with value 0 for each static mission whose idx
			// matches, without checking whether that mission is already held.
			if (item.Value.idx == _MissionIdx)
			{
				Mission _omissions = new Mission();
				_omissions.missionidx = item.Value.idx;
				_omissions.iscomplete = false;
				_omissions.value = 0;

				missions.Add(_omissions);
			}
		}
	}

	public void setMissions(int _Idx , UInt64 _MissionIdx)
	{
		StaticDataInfomation gameData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);

		var missionEnumerator = gameData.missions.enumerator;
		while (missionEnumerator.MoveNext())
		{
			var item = missionEnumerator.Current;
			if (item.Value.idx == _MissionIdx)
			{

				// Replaces the mission in slot _Idx: the old entry is removed if the slot exists,
				// then the new one is inserted at the same position.
				if (missions.Count > _Idx)
				{
					missions.RemoveAt(_Idx);
				}
				
				Mission _omissions = new Mission();
				_omissions.missionidx = item.Value.idx;
				_omissions.iscomplete = false;
				_omissions.value = 0;

				// _Idx must be no larger than missions.Count: equal to Count appends, and larger
				// makes List.Insert throw ArgumentOutOfRangeException.
				missions.Insert(_Idx, _omissions);
			}
		}
	}
	public void getRandomMission(UInt64 _Idx)
    {
		int Idx = Mathf.FloorToInt((float)_Idx);

		float rnd = 0;

		// The int overload of Random.Range excludes its upper bound, so the pool is 1–44 below
		// level 10, 1–89 below level 20, and 1–135 from level 20.
		if (vSaveData.user.level < 10)
        {
			rnd = UnityEngine.Random.Range(1, 45);

			// Draws again until the id is not already in the mission list.
			while (onCheckMission(rnd))
			{
				rnd = UnityEngine.Random.Range(1, 45);
			}
		}
		else if( vSaveData.user.level < 20 )
        {
			rnd = UnityEngine.Random.Range(1, 90);

			while (onCheckMission(rnd))
			{
				rnd = UnityEngine.Random.Range(1, 90);
			}
		}
        else
        {
			rnd = UnityEngine.Random.Range(1, 136);

			while (onCheckMission( rnd))
			{
				rnd = UnityEngine.Random.Range(1, 136);
			}
		}

		// The drawn value is a whole number stored in a float, so the cast back to UInt64 is
		// exact.
		setMissions(Idx, (UInt64)rnd );

	}
	public bool onCheckMission(float _MissionIdx)
    {
		for (int i=0; i<vSaveData.missions.Count;i++)
        {
            // Compares the float id with each stored mission index.
            if (_MissionIdx == vSaveData.missions[i].missionidx)
            {
				return true;
            }
        }
			
		return false;
    }

	public void removeClearMission()
    {
		for (int i=0; i<vSaveData.missions.Count;i++)
        {
            // Null entries are skipped and stay in the list.
            if (vSaveData.missions[i] == null)
            {
				continue;
            }
            if (vSaveData.missions[i].iscomplete)
            {

				vSaveData.missions.RemoveAt(i);
				// Steps back after RemoveAt because the next mission has shifted into index i.
				i--;

			}
		}
    }


	//
	// datetime
	//
	public DateTime lastConnect
	{
		get { return vSaveData.lastConnect; }
	}

	public DateTime lastLocalConnect
	{
		get { return vSaveData.lastLocalConnect; }
	}

	public TimeSpan todayRate
	{
		get 
		{
			TimeSpan todayRate = TimeSpan.Zero;
			// Time from the last local connect to the next local midnight: a last connect at 22:00
			// today gives 2 hours, and one at 22:00 yesterday gives 26 hours.
			if( vSaveData.lastLocalConnect < DateTime.Now )
			{				 
				DateTime newTime = DateTime.Today.AddDays(1);
				todayRate = newTime - vSaveData.lastLocalConnect;
			}

			return todayRate;
		}
	}

	public void onDateUpdate(int _daySpan )
	{
		// Any positive day gap restores every boss to full health and clears its flag; a gap of 0
		// or less changes nothing.
		if( 0 < _daySpan )
		{
			StaticDataInfomation gameData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(GameDataType.StaticDataInfomation);

			for(int i =0;i<bossstages.Count; i++ )
			{
				int copynum = Mathf.FloorToInt((float)(bossstages[i].idx + 100 + 85));

				MonsterGroup group = gameData.monsterGroup.get( copynum );

				bossstages[i].bossHp = gameData.monsters.get( group.monstersIdx ).health;

				bossstages[i].isClear = false;
			}
		}
	}

	public void onUpdateDate()
	{
		// Both timestamps only move forward; a stored time later than now is kept.
		if (vSaveData.lastConnect < DateTime.UtcNow)
		{
			vSaveData.lastConnect = DateTime.UtcNow;
		}
		if (vSaveData.lastLocalConnect < DateTime.Now)
		{
			vSaveData.lastLocalConnect = DateTime.Now;
		}
	}

	private void saveDataToStream()
	{
		// The day gap is measured before the timestamps are moved forward, so the first save on a
		// new local day resets the bosses.
		onDateUpdate((DateTime.Now.Date - vSaveData.lastLocalConnect.Date).Days);

		// local
		if (vSaveData.lastConnect < DateTime.UtcNow)
		{
			vSaveData.lastConnect = DateTime.UtcNow;
		}
		if (vSaveData.lastLocalConnect < DateTime.Now)
		{
			vSaveData.lastLocalConnect = DateTime.Now;
		}

		// The whole SaveData becomes one JSON string, which is compressed into the single stream
		// field.
		string json = utillity.sFunction.objectToJson(vSaveData);
		vSaveStream.vStream = Compress.compressionFromString(json);
	}

	private void streamToSaveData()
	{
		// An empty stream leaves vSaveData at its current value, which on a fresh install is the
		// default object.
		if (string.IsNullOrEmpty(vSaveStream.vStream) == false)
		{
			string json = Compress.decompressionFromString(vSaveStream.vStream);
			vSaveData = utillity.sFunction.jsonToClass<SaveData>(json);
		}
	}

	//====================================================================================
	//
	//	appstores
	//
	//====================================================================================
	public void onRequestGameDataSave()
	{
		string json = utillity.sFunction.objectToJson(vSaveData);
		json = Compress.compressionFromString(json);

		DateTime curTime = DateTime.Now;
		// The save description carries the current local time.
		string Des = @global.sFunction.toString( "TurnUndead {0}" , curTime.ToString() );

		// The result arrives asynchronously in onReciverGameDataSave.
		GameCenter.GameCenter.requestSave(true, "TurnUndead", "TurnUndead", Des , json, string.Empty, onReciverGameDataSave);
	}

	private void onReciverGameDataSave(DevicePluginStream.ResponesStream _origin, bool _value)
	{
		// Only shows a message box with the outcome; the local state is not changed.
		if (_value == true)
		{
			E_OkBox.create(string.Empty, "Save Success", null);
		}
		else
		{
			E_OkBox.create(string.Empty, "Save Failed", null);
		}
	}

	public void onRequestGameDataLoad()
	{
		string json = utillity.sFunction.objectToJson(vSaveData);
		json = Compress.compressionFromString(json);

		GameCenter.GameCenter.requestLoad(true, "TurnUndead", "TurnUndead", onReciverGameDataLoad);
	}

	private void onReciverGameDataLoad(string _value)
	{
		// An empty payload counts as failure, and the current state is kept.
		if (string.IsNullOrEmpty(_value) == true)
		{
			E_OkBox.create(string.Empty, "Load Failed", null);
		}
		else
		{
			E_OkBox.create(string.Empty, "Load Success", null);
			string json = Compress.decompressionFromString(_value);

			// The remote copy replaces the whole in-memory state, and write() is called
			// afterwards.
			vSaveData = utillity.sFunction.jsonToClass<SaveData>(json);
			write();
		}
	}
}
