/*
 * Owns one GameData of each kind and links entities to them. Awake creates and initialises the
 * four kinds and starts the static data's database load. loadFromDatabase then has each kind read
 * its data and marks the load done. An entity that connects to a kind gets one first read once its
 * GameObject is active. After that it hears each write, which Update finds through onWrite and
 * hands to updateGameData.
 */
using System.Collections.Generic;
using rennotia;

//----------------------------------------------------------------------------------------------------
// keeps the game data: loads the static database, then each game data from it and the save database
//----------------------------------------------------------------------------------------------------
public class GameDataMgr : SingletonObject<GameDataMgr>
{
    private Map<define.GameDataType, GameData> vGameDatas = new Map<define.GameDataType, GameData>();
    /// <summary>
    /// Listeners per data type; a list is made on the first connect, and each listener appears in
    /// it once.
    /// </summary>
    private Map<define.GameDataType, Vector<IDataInfomation>> vConnects = new Map<define.GameDataType, Vector<IDataInfomation>>();
    // new connections: each reads its game data on the first update that finds its entity active (entered its layer)
    private List<KeyValuePair<define.GameDataType, Entity>> vFirstReads = new List<KeyValuePair<define.GameDataType, Entity>>();
    private bool vIsDataBaseLoad = false;

    public bool isIsDataBaseLoad { get { return vIsDataBaseLoad; } }

    void Awake()
    {
        push(new StaticDataInfomation());
        push(new SaveInfomation());
        push(new InGameInfomation());
        push(new AccountInformation());
        vGameDatas.get(define.GameDataType.StaticDataInfomation).loadDataBase();
    }

    void push(GameData _data)
    {
        _data.init();
        vGameDatas.push(_data.p_DataType, _data);
    }

    void Update()
    {
        // Loops over a copy, since entries are removed during the loop. An entry whose listener
        // has disconnected is dropped unread, and one whose object is still inactive waits for a
        // later frame.
        foreach (KeyValuePair<define.GameDataType, Entity> kRead in vFirstReads.ToArray())
        {
            IDataInfomation kInfo = kRead.Value as IDataInfomation;
            // The list exists, because conectGameData made it before it queued this read.
            if (!vConnects.get(kRead.Key).vContainPtr.Contains(kInfo))
                vFirstReads.Remove(kRead);
            else if (kRead.Value.gameObject.activeInHierarchy)
            {
                vFirstReads.Remove(kRead);
                kInfo.readFromDataInfomation(vGameDatas.get(kRead.Key));
            }
        }
        // First reads run before this frame's writes are handed on, so a new listener reads the
        // data and then also hears any write made this frame.
        foreach (GameData kData in vGameDatas.vValuesArray)
        {
            kData.gameDataUpDate();
            if (kData.onWrite())
                updateGameData(kData);
        }
    }

    void OnApplicationPause(bool _pause)
    {
        foreach (GameData kData in vGameDatas.vValuesArray)
        {
            if (_pause) kData.onPause(true);
            else kData.onResume(true);
        }
    }

    void OnDestroy()
    {
        foreach (GameData kData in vGameDatas.vValuesArray)
            kData.destroy();
        vGameDatas.allRemove();
    }

    public T getGameData<T>(define.GameDataType _type) where T : GameData
    {
        return vGameDatas.get(_type) as T;
    }

    // the static database is in: each game data loads from it
    public void loadFromDatabase()
    {
        foreach (GameData kData in vGameDatas.vValuesArray)
            kData.loadFromDatabase(this);
        vIsDataBaseLoad = true;
    }

    public void conectGameData(define.GameDataType _type, Entity _entity)
    {
        IDataInfomation kInfo = _entity as IDataInfomation;
        GameData kData = vGameDatas.get(_type);
        // Nothing happens when the entity does not implement IDataInfomation or the type was never
        // pushed.
        if (null == kInfo || null == kData)
            return;

        Vector<IDataInfomation> kConnects = vConnects.get(_type);
        if (null == kConnects)
            kConnects = vConnects.push(_type, new Vector<IDataInfomation>());
        if (!kConnects.vContainPtr.Contains(kInfo))
            kConnects.push(kInfo);
        // Queued on every call, even when the entity is already connected, so connecting twice
        // gives two first reads.
        vFirstReads.Add(new KeyValuePair<define.GameDataType, Entity>(_type, _entity));
    }

    public void disconectGameData(define.GameDataType _type, Entity _entity)
    {
        Vector<IDataInfomation> kConnects = vConnects.get(_type);
        IDataInfomation kInfo = _entity as IDataInfomation;
        if (null != kConnects && null != kInfo)
            kConnects.remove(kInfo);
    }

    public void updateGameData(GameData _data)
    {
        Vector<IDataInfomation> kConnects = vConnects.get(_data.p_DataType);
        if (null == kConnects)
            return;
        // Iterates over a copy, so a listener may disconnect itself during its call; listeners are
        // told whether or not their object is active.
        foreach (IDataInfomation kInfo in kConnects.vValuesArray)
            kInfo.updateFromDataInfomation(_data);
    }
}
