/*
 * Defines row classes for the tables of a static game database, two generic loaders, and
 * StaticDataInfomation, which reads and fills every table. One loader keys rows by idx in a Map
 * and the other keeps them in read order in a Vector. loadDataBase queues a coroutine that reads
 * the compressed database from streaming assets through AssetsMgr.loadPathBuffer. The bytes go to
 * dbCopyWriteFolder, which decompresses them and writes a temporary .db file. loadStaticData then
 * connects the inherited vDataBase, loads each table, parses config rows into static fields and
 * calls GameDataMgr. It finally releases the connection and deletes the temporary file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using rennotia;

namespace staticData
{
    /// <summary>
    /// Key/value row; its value text is what loadStaticData parses into the static g-fields for a
    /// fixed set of idx values.
    /// </summary>
    public class Config : RootStataicData
    {
        /// <summary>
        /// Stored as text whatever the setting's real type, so each reader decides whether it is
        /// parsed as float or ulong.
        /// </summary>
        public string value = string.Empty;
    }
	
    /// <summary>
    /// Descriptive row; nothing in this file reads name or desc.
    /// </summary>
    public class UnitType : RootStataicData
    {
        /// <summary>
        /// Starts as string.Empty, never null, so a row that does not supply it still leaves a
        /// usable empty string.
        /// </summary>
        public string name		        = string.Empty;
        public string desc		        = string.Empty;
    }
	
    /// <summary>
    /// Pairs a monster type with two further indices; this file does not resolve them against any
    /// table.
    /// </summary>
    public class MonsterType : RootStataicData
    {
        /// <summary>
        /// Default 0 stays in place for a row that does not fill this field.
        /// </summary>
        public ulong skinIdx 			= 0;
        public ulong resourceIdx 		= 0;
    }
	
    /// <summary>
    /// Carries only the inherited idx, so its Map records which idx values exist and nothing more;
    /// the other empty subclasses below work the same way.
    /// </summary>
    public class FiringType : RootStataicData
    {
    }
	
    public class PositionType : RootStataicData
    {
    }
	
    public class BlowType : RootStataicData
    {
    }
	
    public class StartPositionType : RootStataicData
    {
    }
	
    public class PatternType : RootStataicData
    {
    }

    ///////////////////////////////////////////////////////////////////////////////////
    // game data

    public class Units : RootStataicData
    {
        /// <summary>
        /// The ulong fields here hold idx values of other tables, such as Guns for gunsIdx; this
        /// file only stores them and does no lookups.
        /// </summary>
        public ulong typeIdx = 0;
        public ulong positionType = 0;
        public ulong gunsIdx = 0;

        /// <summary>
        /// Numeric fields default to 0, so a unit whose row leaves one unset moves, attacks or
        /// costs as if the value were zero.
        /// </summary>
        public float moveSpeed = 0;
        public float attackSpeed = 0;

        public float attackPower = 0;
      
        /// <summary>
        /// The skill fields sit beside the regular gun fields and point to their own Guns idx.
        /// </summary>
        public ulong skillGunsIdx = 0;
        public ulong skillCount = 0;
        public float skillTime = 0;

        /// <summary>
        /// All float fields are single precision, so large totals lose exact integer values past
        /// 16,777,216.
        /// </summary>
        public float health = 0;
        public float cost = 0;
        public float cash = 0;
		
        public string desc = string.Empty;
    }

    /// <summary>
    /// Monster definition with the same link fields as Units but separate down and side speeds.
    /// </summary>
    public class Monsters : RootStataicData
    {
        public ulong typeIdx = 0;
        public ulong positionType = 0;
        public ulong gunsIdx = 0;

        public float moveDownSpeed = 0;
        public float moveSideSpeed = 0;
        public float attackSpeed = 0;
        public float attackPower = 0;
        public float damageKnockback = 0;
        public float health = 0;

        public float point = 0;

		/// <summary>
		/// The only int field among the row classes; the other counts use ulong.
		/// </summary>
		public int lifeCount = 0;
        /// <summary>
        /// size and colors stay raw strings; nothing in this file parses them into numbers or
        /// colours.
        /// </summary>
        public string size = string.Empty;
        public string colors = string.Empty;     
        public string desc = string.Empty;
    }

    /// <summary>
    /// Loaded into a Vector rather than a Map, so groups are read in the order the database returns
    /// them and share idx values freely.
    /// </summary>
    public class MonsterGroup : RootStataicData
    {
        /// <summary>
        /// Refer to Monsters, PatternType and StartPositionType rows by idx.
        /// </summary>
        public ulong monstersIdx = 0;
        public ulong patternTypeIdx = 0;
        public ulong startPositionTypeIdx = 0;

	    /// <summary>
	    /// Raw text; turning it into a position happens outside this file.
	    /// </summary>
	    public string startPositionOffset = string.Empty;	// xyz
        /// <summary>
        /// Like every float here, it is kept exactly as read and carries no unit in this file.
        /// </summary>
        public float createTime = 0;

    }

    /// <summary>
    /// A stage points to a boss MonsterGroup by idx and keeps a point value next to it.
    /// </summary>
    public class Stages : RootStataicData
    {
        /// <summary>
        /// A group idx; since monster groups are kept in a Vector rather than a Map, matching it to
        /// a group is left to the reader.
        /// </summary>
        public ulong bossMonsterGroupIdx = 0;
        public float bossCallPoint = 0;
    }

    /// <summary>
    /// Also kept in a Vector, so several rows can belong to one stage without clashing on a key.
    /// </summary>
    public class StageMonsterGroup : RootStataicData
    {
        /// <summary>
        /// Points to a MonsterGroup by idx.
        /// </summary>
        public ulong monsterGroupIdx = 0;

        /// <summary>
        /// The three timing and point fields are stored as read; scheduling from them happens
        /// elsewhere.
        /// </summary>
        public float startTime = 0;
        public float createTime = 0;

        public float createPoint = 0;

        /// <summary>
        /// Stored as read; this file adds it to nothing.
        /// </summary>
        public float allKilledBonusPoint = 0;
    }

    /// <summary>
    /// No fields beyond idx; Firings.guidedMissileTypeIdx refers to these rows.
    /// </summary>
    public class GuidedMissileType : RootStataicData
    {
    }

    /// <summary>
    /// A projectile definition linking to FiringType, BlowType and GuidedMissileType rows by idx.
    /// </summary>
    public class Firings : RootStataicData
    {
        public ulong firingTypeIdx = 0;
        public ulong blowTypeIdx = 0;
        public ulong guidedMissileTypeIdx = 0;

        /// <summary>
        /// Speeds, rate and size are floats kept as read; nothing here scales them.
        /// </summary>
        public float createTime = 0;
        public float xSpeed = 0;
        public float ySpeed = 0;

        public float rate = 0;

		public float size = 0;
        /// <summary>
        /// dirRotation and colors are raw strings parsed by their users, not here.
        /// </summary>
        public string dirRotation = string.Empty;
        public string colors = string.Empty; 
    }

    /// <summary>
    /// Nine firing-type slots, named for the cells of a 3x3 grid, plus a type idx.
    /// </summary>
    public class Guns : RootStataicData
    {
        /// <summary>
        /// A zero default marks a slot the row did not fill; this file treats 0 like any other
        /// index.
        /// </summary>
        public ulong typeIdx = 0;
        /// <summary>
        /// Each slot holds a Firings or FiringType idx; which table applies is not settled in this
        /// file.
        /// </summary>
        public ulong leftTopFiringTypeIdx = 0;
        public ulong topFiringTypeIdx = 0;
        public ulong rightTopFiringTypeIdx = 0;
        public ulong leftFiringTypeIdx = 0;
        public ulong centerFiringTypeIdx = 0;
        public ulong rightFiringTypeIdx = 0;
        public ulong leftBottomFiringTypeIdx = 0;
        public ulong bottomFiringTypeIdx = 0;
        public ulong rightBottomFiringTypeIdx = 0;
    }

    /// <summary>
    /// Nine string slots named after the same 3x3 grid as Guns, holding unparsed position text.
    /// </summary>
    public class MonsterGunPoint : RootStataicData
    {
        /// <summary>
        /// Stays string.Empty when the row gives no value for this cell.
        /// </summary>
        public string topLeft = string.Empty;
        public string top = string.Empty;
        public string topRight = string.Empty;
        public string left = string.Empty;
        public string center = string.Empty;
        public string right = string.Empty;
        public string bottomLeft = string.Empty;
        public string bottom = string.Empty;
        public string bottomRight = string.Empty;
    }

    /// <summary>
    /// Collider rows for units, monsters, firings and objects share the same two raw string fields.
    /// </summary>
    public class UnitCollider : RootStataicData
    {
        /// <summary>
        /// center and size are text; turning them into vectors happens outside this file.
        /// </summary>
        public string center = string.Empty;
        public string size = string.Empty;
    }

    /// <summary>
    /// Same layout as UnitCollider, loaded into its own Map.
    /// </summary>
    public class MonsterCollider : RootStataicData
    {
        public string center = string.Empty;
        public string size = string.Empty;
    }

    /// <summary>
    /// Same layout as UnitCollider, loaded into its own Map.
    /// </summary>
    public class FiringCollider : RootStataicData
    {
        public string center = string.Empty;
        public string size = string.Empty;
    }

    /// <summary>
    /// Same layout as UnitCollider, loaded into its own Map.
    /// </summary>
    public class ObjectCollider : RootStataicData
    {
        public string center = string.Empty;
        public string size = string.Empty;
    }

    /// <summary>
    /// No fields beyond idx; Items.typeIdx values point into it.
    /// </summary>
    public class ItemType : RootStataicData
    {
       
    }

    /// <summary>
    /// An item with a duration, a box object link and three generic value slots whose meaning
    /// depends on the item type.
    /// </summary>
    public class Items : RootStataicData
    {
        /// <summary>
        /// Index fields default to 0 like all others.
        /// </summary>
        public ulong typeIdx = 0;
        public float duration = 0;
        public ulong boxObjectIdx = 0;
        /// <summary>
        /// value1 to value3 have no fixed meaning in this file.
        /// </summary>
        public float value1 = 0;
        public float value2 = 0;
        public float value3 = 0;        
    }

    /// <summary>
    /// A placed object that may drop the Items row at itemsIdx with the given probability.
    /// </summary>
    public class Objects : RootStataicData
    {
        public ulong typeIdx = 0;
        public ulong positionType = 0;
        /// <summary>
        /// Refers to DestructionType by idx.
        /// </summary>
        public ulong destructionTypeIdx = 0;
		public ulong itemsIdx = 0;
		/// <summary>
		/// Stored as read; this file checks no range.
		/// </summary>
		public float probability = 0;
        public float health = 0;
    }

    /// <summary>
    /// No fields beyond idx; Objects.destructionTypeIdx refers to it.
    /// </summary>
    public class DestructionType : RootStataicData
    {

    }

    /// <summary>
    /// Shares the skinIdx and resourceIdx pair with MonsterType.
    /// </summary>
    public class ObjectType : RootStataicData
    {
        /// <summary>
        /// Index defaults to 0 when the row does not set it.
        /// </summary>
        public ulong skinIdx = 0;
        public ulong resourceIdx = 0;
    }
	
	/// <summary>
	/// Text keyed by idx; the value string is kept exactly as read.
	/// </summary>
	public class TextTranslation : RootStataicData
	{
        /// <summary>
        /// Stays empty when the row has no text.
        /// </summary>
        public string value = string.Empty;
	}
	
	/// <summary>
	/// Shop product row; productid and the price strings are kept as text, not parsed.
	/// </summary>
	public class cashShop : RootStataicData
	{
		public string productid = string.Empty;
        /// <summary>
        /// Prices are strings, so any arithmetic on them first needs a parse by the caller.
        /// </summary>
        public string krw = string.Empty;
        public string usd = string.Empty;

        public string name = string.Empty;
        /// <summary>
        /// value1 to value4 are generic slots whose meaning the shop code decides.
        /// </summary>
        public float value1  = 0;
        public float value2  = 0;
        public float value3  = 0;
        public float value4 = 0;
        public string desc = string.Empty;
	}

    /// <summary>
    /// A rewarded item with a cool time and four generic values.
    /// </summary>
    public class advertisingItem : RootStataicData
    {
        /// <summary>
        /// Stored as read; no unit is applied here.
        /// </summary>
        public float coolTime = 0;
        public float value1 = 0;
        public float value2 = 0;
        public float value3 = 0;
        public float value4 = 0;
        /// <summary>
        /// Raw icon string; nothing here loads it.
        /// </summary>
        public string icon = string.Empty;
        public string desc = string.Empty;
    }

    /// <summary>
    /// Like Stages but with four extra value slots and its own name and description.
    /// </summary>
    public class BossStages : RootStataicData
    {
        /// <summary>
        /// A MonsterGroup idx, matched by the reader.
        /// </summary>
        public ulong bossMonsterGroupIdx = 0;
        public float value1 = 0;
        public float value2 = 0;
        public float value3 = 0;
        public float value4 = 0;    
        /// <summary>
        /// Stored as read, alongside the same field in Stages.
        /// </summary>
        public float bossCallPoint = 0;
        public string name = string.Empty;
        public string desc = string.Empty;
    }

    /// <summary>
    /// An upgrade row whose starting value sits in the field spelled defalut.
    /// </summary>
    public class FiringUpgrade : RootStataicData
    {
        /// <summary>
        /// Default 0 stays when the row gives no value.
        /// </summary>
        public float defalut = 0;
        public float value1 = 0;
        public float value2 = 0;
        public float value3 = 0;
        public float value4 = 0;    
        public string name = string.Empty;
        public string desc = string.Empty;
    }

    /// <summary>
    /// Description-only row; Missions.typeIdx refers to it.
    /// </summary>
    public class MissionType : RootStataicData
    {
        public string desc = string.Empty;
    }

    /// <summary>
    /// Mission row linking to MissionType, MissionGoal and MissionGoalType by idx.
    /// </summary>
    public class Missions : RootStataicData
    {
        /// <summary>
        /// The three idx fields are stored here and not checked against their tables.
        /// </summary>
        public ulong typeIdx = 0;
        public ulong goalIdx = 0;
        public ulong goalTypeIdx = 0;

        /// <summary>
        /// grade and reward are whole numbers, unlike the float value slots.
        /// </summary>
        public ulong grade = 0;

        public ulong reward = 0;

        public float value1 = 0;
        public float value2 = 0;

        /// <summary>
        /// Raw text; nothing here splits it into separate targets.
        /// </summary>
        public string targets = string.Empty;
        
        /// <summary>
        /// icon is a number here, unlike advertisingItem.icon, which is a string.
        /// </summary>
        public ulong icon = 0;
        public string desc = string.Empty;
        public string announcement = string.Empty;
    }

    /// <summary>
    /// Description-only row; Missions.goalTypeIdx refers to it.
    /// </summary>
    public class MissionGoalType : RootStataicData
    {
        public string desc = string.Empty;
    }

    /// <summary>
    /// Same layout as advertisingItem except that it has a name and no icon.
    /// </summary>
    public class CooltimeItem : RootStataicData
    {
        /// <summary>
        /// Stored as read; no unit is applied here.
        /// </summary>
        public float coolTime = 0;
        public float value1 = 0;
        public float value2 = 0;
        public float value3 = 0;
        public float value4 = 0;
        public string name = string.Empty;
        public string desc = string.Empty;
    }

    /// <summary>
    /// Description-only row; Missions.goalIdx refers to it.
    /// </summary>
    public class MissionGoal : RootStataicData
    {
        public string desc = string.Empty;
    }

    /// <summary>
    /// Holds two store link strings and a description as raw text.
    /// </summary>
    public class linksite : RootStataicData
    {
        public string itunesStore = string.Empty;
        public string googleStore = string.Empty;
        public string desc = string.Empty;
    }

    /// <summary>
    /// Base of every row type; its idx is the key DataBaseLoaderToMap stores rows under.
    /// </summary>
    public class RootStataicData
    {
        /// <summary>
        /// Default 0 stays if a row does not set it, so several such rows would share key 0 in a
        /// Map.
        /// </summary>
        public ulong idx = 0;
    }

    // static data loader
    public class DataBaseLoaderToMap<T> where T : RootStataicData, new()
    {
        /// <summary>
        /// Created once with the loader and never replaced, so datas returns the same Map for the
        /// loader's whole lifetime.
        /// </summary>
        private Map<ulong, T> vDatas = new Map<ulong, T>();
        
        //===================================================================
        //===================================================================
        public Map<ulong, T> datas { get { return vDatas; } }
        //===================================================================
        //===================================================================

        public void load(ref SqliteProperty _sql)
        {
            // With no connection, load leaves vDatas as it was, empty if nothing was loaded
            // before.
            if (_sql == null)
            {
                return;
            }

            // A fresh list per call gathers the rows that SqliteProperty.load<T> reads for T.
            List<T> kList = new List<T>();
            _sql.load<T>(ref kList);

            // Each row goes in under its own idx, so a row with idx 7 is later reached through
            // datas.get(7).
            foreach (T item in kList)
            { 
                // vDatas is not cleared first, so a second load pushes into what the first one
                // left.
                vDatas.push(item.idx, item);
            }
        }
    }

    public class DataBaseLoaderToVector<T> where T : RootStataicData, new()
    {
        /// <summary>
        /// Created once and never replaced, so datas always returns this same Vector.
        /// </summary>
        private Vector<T> vDatas = new Vector<T>();

        //===================================================================
        //===================================================================
        public Vector<T> datas { get { return vDatas; } }
        //===================================================================
        //===================================================================

        public void load(ref SqliteProperty _sql)
        {
            // Without a connection the Vector keeps its current contents.
            if (_sql == null)
            { 
                return;
            }

            // The rows are pushed as one list, in the order the read returns them.
            List<T> kList = new List<T>();
            _sql.load<T>(ref kList);
            // Like the Map loader, this adds to vDatas without clearing it.
            vDatas.push(kList);
        }
    }
}

/// <summary>
/// Owns one loader per table and the static config values parsed after loading.
/// </summary>
public class StaticDataInfomation : GameData
{
    //-----------------------------------------------------------------------------------------
    //staticData
    private staticData.DataBaseLoaderToMap<staticData.Config> vConfigs     = new staticData.DataBaseLoaderToMap<staticData.Config>();
    /// <summary>
    /// Each property returns the loader's own container, so callers share the object loadStaticData
    /// fills; it is empty until that call succeeds.
    /// </summary>
    public  rennotia.Map<ulong, staticData.Config> configs                       { get{ return vConfigs.datas; } }
     
    /// <summary>
    /// Every Map-backed table below follows the same pattern of a private loader and a getter over
    /// its datas.
    /// </summary>
    private staticData.DataBaseLoaderToMap<staticData.UnitType> vUnitTypes = new staticData.DataBaseLoaderToMap<staticData.UnitType>();
    public  rennotia.Map<ulong, staticData.UnitType> unitTypes                   { get{ return vUnitTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.MonsterType> vMonsterTypes = new staticData.DataBaseLoaderToMap<staticData.MonsterType>();
    public rennotia.Map<ulong, staticData.MonsterType> monsterTypes 				{ get{ return vMonsterTypes.datas; } }
    
    private staticData.DataBaseLoaderToMap<staticData.PositionType> vPositionTypes = new staticData.DataBaseLoaderToMap<staticData.PositionType>();
    public rennotia.Map<ulong, staticData.PositionType> positionTypes				{ get{ return vPositionTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.FiringType> vFiringTypes = new staticData.DataBaseLoaderToMap<staticData.FiringType>();
    public rennotia.Map<ulong, staticData.FiringType> firingTypes                 { get{ return vFiringTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.BlowType> vBlowTypes = new staticData.DataBaseLoaderToMap<staticData.BlowType>();
    public rennotia.Map<ulong, staticData.BlowType> blowTypes				         	        { get{ return vBlowTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.StartPositionType> vStartPositionTypes = new staticData.DataBaseLoaderToMap<staticData.StartPositionType>();
    public rennotia.Map<ulong, staticData.StartPositionType> startPositionTypes   { get{ return vStartPositionTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.PatternType> vPatternTypes = new staticData.DataBaseLoaderToMap<staticData.PatternType>();
    public rennotia.Map<ulong, staticData.PatternType> patternTypes				            { get{ return vPatternTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.Units> vUnits = new staticData.DataBaseLoaderToMap<staticData.Units>();
    public rennotia.Map<ulong, staticData.Units> units							{ get{ return vUnits.datas; } }
    
    private staticData.DataBaseLoaderToMap<staticData.Monsters> vMonsters = new staticData.DataBaseLoaderToMap<staticData.Monsters>();
    public rennotia.Map<ulong, staticData.Monsters> monsters						            { get{ return vMonsters.datas; } }

    /// <summary>
    /// One of only two Vector-backed tables; its getter exposes rows in read order with no idx
    /// lookup.
    /// </summary>
    private staticData.DataBaseLoaderToVector<staticData.MonsterGroup> vMonsterGroups = new staticData.DataBaseLoaderToVector<staticData.MonsterGroup>();
    public rennotia.Vector<staticData.MonsterGroup> monsterGroup					       	{ get{ return vMonsterGroups.datas; } }
    
    private staticData.DataBaseLoaderToMap<staticData.Stages> vStages = new staticData.DataBaseLoaderToMap<staticData.Stages>();
    public rennotia.Map<ulong, staticData.Stages> stages                          { get{ return vStages.datas; } }

    /// <summary>
    /// The other Vector-backed table; several rows can share an idx here.
    /// </summary>
    private staticData.DataBaseLoaderToVector<staticData.StageMonsterGroup> vStageMonsterGroups = new staticData.DataBaseLoaderToVector<staticData.StageMonsterGroup>();
    public rennotia.Vector<staticData.StageMonsterGroup> stageMonsterGroups       { get{ return vStageMonsterGroups.datas; } }
    
    private staticData.DataBaseLoaderToMap<staticData.GuidedMissileType> vGuidedMissileTypes = new staticData.DataBaseLoaderToMap<staticData.GuidedMissileType>();
    public rennotia.Map<ulong, staticData.GuidedMissileType> guidedMissileTypes   { get{ return vGuidedMissileTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.Firings> vFirings = new staticData.DataBaseLoaderToMap<staticData.Firings>();
    public rennotia.Map<ulong, staticData.Firings> firings                        { get{ return vFirings.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.Guns> vGuns = new staticData.DataBaseLoaderToMap<staticData.Guns>();
    public rennotia.Map<ulong, staticData.Guns> guns						        { get{ return vGuns.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.UnitCollider> vUnitColliders = new staticData.DataBaseLoaderToMap<staticData.UnitCollider>();
    public rennotia.Map<ulong, staticData.UnitCollider> unitColliders				{ get{ return vUnitColliders.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.MonsterCollider> vMonsterColliders = new staticData.DataBaseLoaderToMap<staticData.MonsterCollider>();
    public rennotia.Map<ulong, staticData.MonsterCollider> monsterColliders		{ get{ return vMonsterColliders.datas; } }   
    
    private staticData.DataBaseLoaderToMap<staticData.FiringCollider> vFiringColliders = new staticData.DataBaseLoaderToMap<staticData.FiringCollider>();
    public rennotia.Map<ulong, staticData.FiringCollider> firingColliders		    { get{ return vFiringColliders.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.MonsterGunPoint> vMonsterGunPoints = new staticData.DataBaseLoaderToMap<staticData.MonsterGunPoint>();
    public rennotia.Map<ulong, staticData.MonsterGunPoint> monsterGunPoints       { get{ return vMonsterGunPoints.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.ObjectCollider> vObjectColliders = new staticData.DataBaseLoaderToMap<staticData.ObjectCollider>();
    public rennotia.Map<ulong, staticData.ObjectCollider> objectColliders         { get{ return vObjectColliders.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.Items> vItems = new staticData.DataBaseLoaderToMap<staticData.Items>();
    public rennotia.Map<ulong, staticData.Items> items                            { get{ return vItems.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.Objects> vObjects = new staticData.DataBaseLoaderToMap<staticData.Objects>();
    public rennotia.Map<ulong, staticData.Objects> objects                        { get{ return vObjects.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.DestructionType> vDestructionTypes = new staticData.DataBaseLoaderToMap<staticData.DestructionType>();
    public rennotia.Map<ulong, staticData.DestructionType> destructionTypes       { get{ return vDestructionTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.ObjectType> vObjectTypes = new staticData.DataBaseLoaderToMap<staticData.ObjectType>();
    public rennotia.Map<ulong, staticData.ObjectType> objectTypes                 { get{ return vObjectTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.ItemType> vItemTypes = new staticData.DataBaseLoaderToMap<staticData.ItemType>();
    public rennotia.Map<ulong, staticData.ItemType> itemTypes                     { get{ return vItemTypes.datas; } }

    /// <summary>
    /// Map of translated text keyed by idx.
    /// </summary>
    private staticData.DataBaseLoaderToMap<staticData.TextTranslation> vTextTranslations = new staticData.DataBaseLoaderToMap<staticData.TextTranslation>();
    public rennotia.Map<ulong, staticData.TextTranslation> textTranslations 				{ get{ return vTextTranslations.datas; } }
	

	/// <summary>
	/// Shop rows keyed by idx; the price text inside is not parsed here.
	/// </summary>
	private staticData.DataBaseLoaderToMap<staticData.cashShop> vCashShops = new staticData.DataBaseLoaderToMap<staticData.cashShop>();
	public rennotia.Map<ulong, staticData.cashShop> cashShops		{ get{ return vCashShops.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.advertisingItem> vAdvertisingItems = new staticData.DataBaseLoaderToMap<staticData.advertisingItem>();
    public rennotia.Map<ulong, staticData.advertisingItem> advertisingItems       { get{ return vAdvertisingItems.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.BossStages> vBossStages = new staticData.DataBaseLoaderToMap<staticData.BossStages>();
    public rennotia.Map<ulong, staticData.BossStages> bossStages                  { get { return vBossStages.datas; } }

     private staticData.DataBaseLoaderToMap<staticData.FiringUpgrade> vFiringUpgrades = new staticData.DataBaseLoaderToMap<staticData.FiringUpgrade>();
     public rennotia.Map<ulong, staticData.FiringUpgrade> firingUpgrades             { get { return vFiringUpgrades.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.MissionType> vMissionTypes = new staticData.DataBaseLoaderToMap<staticData.MissionType>();
    public rennotia.Map<ulong, staticData.MissionType> missionType              { get { return vMissionTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.Missions> vMissions = new staticData.DataBaseLoaderToMap<staticData.Missions>();
    public rennotia.Map<ulong, staticData.Missions> missions                    { get { return vMissions.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.MissionGoalType> vMissionGoalTypes = new staticData.DataBaseLoaderToMap<staticData.MissionGoalType>();
    public rennotia.Map<ulong, staticData.MissionGoalType> misstionGoalTypes    { get { return vMissionGoalTypes.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.CooltimeItem> vCooltimeItems = new staticData.DataBaseLoaderToMap<staticData.CooltimeItem>();
    public rennotia.Map<ulong, staticData.CooltimeItem> cooltimeItems             { get { return vCooltimeItems.datas; } }

    private staticData.DataBaseLoaderToMap<staticData.MissionGoal> vMissionGoals = new staticData.DataBaseLoaderToMap<staticData.MissionGoal>();
    public rennotia.Map<ulong, staticData.MissionGoal> misstionGoals              { get { return vMissionGoals.datas; } }
    
    /// <summary>
    /// The last loader; loadStaticData also loads it last.
    /// </summary>
    private staticData.DataBaseLoaderToMap<staticData.linksite> vlinksite = new staticData.DataBaseLoaderToMap<staticData.linksite>();
    public rennotia.Map<ulong, staticData.linksite> linksites                     { get { return vlinksite.datas; } }

    //-----------------------------------------------------------------------------------------
    public static float gPointMonsterKill = 0.0f;
    /// <summary>
    /// This field and the others in the block stay 0 until loadStaticData parses config rows 2 to
    /// 12 into them, with 1 for gPointTime; being static, they are shared by every instance.
    /// </summary>
    public static float gPointMonsterReturn = 0.0f;
    public static ulong gFreeUnit = 0;
    public static ulong gFreeGold = 0;
    public static ulong gLevelUpGold = 0;
    public static float gGetInGameGold = 0.0f;
    public static float gMonsterHpPer = 0.0f;
    public static float gMonsterHpPerAfter = 0.0f;
    public static ulong gHighGold = 0;
    public static ulong gMiddleGold = 0;
    public static ulong gLowGold = 0;
	
	/// <summary>
	/// Config rows 13 to 22, except 15, fill the fields below.
	/// </summary>
	public static ulong gSkillFiringCount = 0;  // config idx = 13
	public static ulong gSkillFiringPoint = 0;  // config idx = 14
	public static float gPointTime = 0;         // config idx = 1
	
	public static ulong gBossModeCooltime = 0;	// config idx = 16
	
	public static ulong gBasicsTicket = 0;		// config idx = 17
	public static ulong gTicketCooltime = 0;	// config idx = 18
	
	public static float gHomingDefalutCooltime = 0.0f; // Config idx = 19
	public static float gHomingCooltimePer = 0.0f; // Config idx = 20
	
	public static float gShotGunDefalutCooltime = 0.0f; // Config idx = 21
	public static float gShotGunCooltimePer = 0.0f; // Config idx = 22
    //
    //-----------------------------------------------------------------------------------------
    //
    public StaticDataInfomation() { }

    //-----------------------------------------------------------------------------------------
    //

    // initialize
    public override void init()
    {
        // Base setup runs first, then the data type is set so the object reports itself as static
        // data.
        base.init();

        vDataType = define.GameDataType.StaticDataInfomation;
    }

    public override void destroy()
    {
        // Adds nothing to the base teardown; the loaded containers are left as they are.
        base.destroy();
    }

    public override void gameDataUpDate()
    {
        // Adds nothing per update; static data is only read once, in loadStaticData.
        base.gameDataUpDate();
    }

    public override void loadDataBase()
    {
        // Queues the load as a coroutine event and returns at once, before any table is read.
        string kFromPath = @global.sFunction.getWriteFolder(@global.sValue.p_gStaticData);

        EventActionMgr.eventPush(EventAction.createCoroutine(loadDataBaseInCoroutine(), null));
    }

    public IEnumerator loadDataBaseInCoroutine()
    {
        // Yields once first, so the work starts on a later frame rather than inside the call that
        // queued it.
        yield return null;

        // The streaming-assets path in the form loadPathBuffer expects, for the same static data
        // file name used above.
        string kFromPath    = @global.sFunction.getStreamingAssetsFromWWW(@global.sValue.p_gStaticData);

        // dbCopyWriteFolder is passed as the method group of its string overload and becomes the
        // callback that receives the loaded path.
        IEnumerator kItor = AssetsMgr.loadPathBuffer(kFromPath, dbCopyWriteFolder);

        // Steps the inner iterator by hand, one step per frame, and drops whatever it yields; the
        // loop ends when loadPathBuffer finishes.
        while (kItor.MoveNext())
        {
            yield return null;
        }
    }

    /// <summary>
    /// As an iterator, none of this body runs until whoever receives it calls MoveNext; its last
    /// step hands off to the byte[] overload.
    /// </summary>
    IEnumerator dbCopyWriteFolder(string _path)
    {
        // A missing file shows an error box wired to goGameOut and ends the iterator without
        // loading anything.
        if (!utillity.StreamIO.isExistFile(_path))
        {
            // 로딩할 데이터베이스가 없습니다.
            // 에러박스를 생성후 종료 합니다.
		    E_OkBox.create(string.Empty, "do not loaded database!!", @global.sValue.gInstallObject.goGameOut);
		    yield break;
        }

        // Waits one more frame before reading the whole file into memory.
        yield return null;

        // The byte[] argument selects the other overload, which runs to completion at once on this
        // step.
        dbCopyWriteFolder(utillity.StreamIO.getBuffer(_path));
    }

    void dbCopyWriteFolder(byte[] _Buffer)
    {
        // A null or empty buffer gets the same error box as a missing file, and nothing is
        // written.
        if (_Buffer == null || _Buffer.Length == 0)
        {
            // 로딩할 데이터베이스가 없습니다.
            // 에러박스를 생성후 종료 합니다.
		    E_OkBox.create(string.Empty, "do not loaded database!!", @global.sValue.gInstallObject.goGameOut);
		    return;
        }

        // The stored file is compressed, so the SQLite connection can only open the decompressed
        // bytes.
        _Buffer = utillity.Compress.unCompression(_Buffer);

        string kToPath      = string.Empty;

        // A random name ending in .db inside the write folder avoids a fixed file name for the
        // temporary copy.
        kToPath     = @global.sFunction.getWriteFolder(@global.sFunction.toString("{0}.db", utillity.Random.getAllInclusion(10, true)));

        // Any file already at that path is removed before the new bytes are written.
        utillity.StreamIO.removeFile(kToPath);
        utillity.StreamIO.writeBuffer(kToPath, _Buffer);

        // Loads at once on this frame; the file written above is the one loadStaticData later
        // deletes.
        loadStaticData(kToPath);
    }

    public void loadStaticData(string _path)
    {
        // Without a connection object nothing is loaded, and no error box is shown.
        if (vDataBase == null)
        { 
            return;
        }

        // A null Error means the connection opened; anything else goes to the else branch.
        SqliteBase.Error kError = vDataBase.connect(_path);

        // On success each table loads first, then the config values are parsed from the loaded
        // Config map.
        if (kError == null)
        {
			// Each loader reads its table on its own; only Config has to be filled before the
			// parsing below, and it is loaded first.
			vConfigs.load(ref vDataBase);
			vUnitTypes.load(ref vDataBase);
			vMonsterTypes.load(ref vDataBase);
			vPositionTypes.load(ref vDataBase);
			vFiringTypes.load(ref vDataBase);
			vBlowTypes.load(ref vDataBase);
			vStartPositionTypes.load(ref vDataBase);
			vPatternTypes.load(ref vDataBase);
			vUnits.load(ref vDataBase);
			vMonsters.load(ref vDataBase);
			vMonsterGroups.load(ref vDataBase);
			vStages.load(ref vDataBase);
			vStageMonsterGroups.load(ref vDataBase);
			vGuidedMissileTypes.load(ref vDataBase);
			vFirings.load(ref vDataBase);
			vGuns.load(ref vDataBase);
			vUnitColliders.load(ref vDataBase);
			vMonsterColliders.load(ref vDataBase);
			vFiringColliders.load(ref vDataBase);
			vMonsterGunPoints.load(ref vDataBase);
			vObjectColliders.load(ref vDataBase);
			vObjects.load(ref vDataBase);
			vObjectTypes.load(ref vDataBase);
			vDestructionTypes.load(ref vDataBase);
			vItems.load(ref vDataBase);
			vItemTypes.load(ref vDataBase);
			vTextTranslations.load(ref vDataBase);
			vCashShops.load(ref vDataBase);
			vAdvertisingItems.load(ref vDataBase);
			vBossStages.load(ref vDataBase);
			vFiringUpgrades.load(ref vDataBase);
			vMissionTypes.load(ref vDataBase);
			vMissions.load(ref vDataBase);
			vMissionGoalTypes.load(ref vDataBase);
			vCooltimeItems.load(ref vDataBase);
			vMissionGoals.load(ref vDataBase);
            vlinksite.load(ref vDataBase);

            // InvariantCulture makes a value like 0.25 parse as 0.25 even where the device culture
            // uses a comma as decimal separator.
            gPointTime              = float.Parse(vConfigs.datas.get(1).value, CultureInfo.InvariantCulture);
			gPointMonsterKill       = float.Parse(vConfigs.datas.get(2).value, CultureInfo.InvariantCulture);
			gPointMonsterReturn     = float.Parse(vConfigs.datas.get(3).value, CultureInfo.InvariantCulture);
            // ulong.Parse throws on text like -1 or 1.5, so every whole-number config row must
            // hold a plain non-negative integer.
            gFreeUnit               = ulong.Parse(vConfigs.datas.get(4).value);
            gFreeGold               = ulong.Parse(vConfigs.datas.get(5).value);
            gLevelUpGold            = ulong.Parse(vConfigs.datas.get(6).value);
            gGetInGameGold          = float.Parse(vConfigs.datas.get(7).value, CultureInfo.InvariantCulture);
            gMonsterHpPer           = float.Parse(vConfigs.datas.get(8).value, CultureInfo.InvariantCulture);
            gMonsterHpPerAfter      = float.Parse(vConfigs.datas.get(9).value, CultureInfo.InvariantCulture);
            gHighGold               = ulong.Parse(vConfigs.datas.get(10).value);
            gMiddleGold             = ulong.Parse(vConfigs.datas.get(11).value);
			gLowGold                = ulong.Parse(vConfigs.datas.get(12).value);
			
			// Row 13 goes to gSkillFiringCount and row 14 to gSkillFiringPoint.
			gSkillFiringCount       = ulong.Parse(vConfigs.datas.get(13).value);
			gSkillFiringPoint       = ulong.Parse(vConfigs.datas.get(14).value);
			
			// Row 15 is skipped; the next value read is row 16.
			gBossModeCooltime       = ulong.Parse(vConfigs.datas.get(16).value);
			
			gBasicsTicket           = ulong.Parse(vConfigs.datas.get(17).value);
			gTicketCooltime         = ulong.Parse(vConfigs.datas.get(18).value);
			
            // Rows 19 to 22 are parsed as floats with InvariantCulture, like the other float
            // settings.
            gHomingDefalutCooltime  = float.Parse(vConfigs.datas.get(19).value, CultureInfo.InvariantCulture);
            gHomingCooltimePer      = float.Parse(vConfigs.datas.get(20).value, CultureInfo.InvariantCulture);
            
            gShotGunDefalutCooltime = float.Parse(vConfigs.datas.get(21).value, CultureInfo.InvariantCulture);
            gShotGunCooltimePer     = float.Parse(vConfigs.datas.get(22).value, CultureInfo.InvariantCulture);

            // GameDataMgr loads its own data only after every table and static value here is
            // filled, and only when the connection succeeded.
            SingletonObject<GameDataMgr>.instance.loadFromDatabase();
        }

        else
        {
            // 로딩할 데이터베이스가 없습니다.
            // 에러박스를 생성후 종료 합니다.
		    E_OkBox.create(string.Empty, "do not loaded database!!", @global.sValue.gInstallObject.goGameOut);
        }

        // Runs after success and after failure alike; with vDataBase null, any later
        // loadStaticData call returns at once.
        vDataBase.destroy();
        vDataBase = null;

        // The decompressed copy exists only for the load and is removed once the tables are in
        // memory.
        if (System.IO.File.Exists(_path))
        {
            System.IO.File.Delete(_path);
        }
    }
}

namespace InApp
{
    /// <summary>
    /// Product details kept as strings, with the source object kept untyped in vOrigin.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// Holds whatever source object the product came from, typed only as object.
        /// </summary>
        public object vOrigin = null;
        public string vProductId = string.Empty;
        public string vType = string.Empty;
        public string vPrice = string.Empty;
        /// <summary>
        /// The price fields are strings; this class converts none of them.
        /// </summary>
        public string vPrice_Amount_Micros = string.Empty;
        public string vPrice_Currency_Code = string.Empty; 
        public string vTitle = string.Empty;
        public string vDescription = string.Empty;
    }

    /// <summary>
    /// Pairs a ProductInfo with the untyped source object of the consume result.
    /// </summary>
    public class ConsumInfo
    {
        /// <summary>
        /// Null until a ProductInfo is assigned.
        /// </summary>
        public ProductInfo vProductInfo = null;
        public object vOrigin = null;
    }
}
