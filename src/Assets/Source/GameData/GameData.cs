//----------------------------------------------------------------------------------------------------
// one kind of game data kept by GameDataMgr; write() tells the entities connected to it
//----------------------------------------------------------------------------------------------------
public class GameData
{
    protected define.GameDataType vDataType;
    protected SqliteProperty vDataBase = null;

    public define.GameDataType p_DataType { get { return vDataType; } }

    public virtual void init()
    {
        vDataBase = new SqliteProperty();
    }

    public virtual void destroy()
    {
        if (null != vDataBase)
        {
            vDataBase.destroy();
            vDataBase = null;
        }
    }

    public virtual void gameDataUpDate() { }
    public virtual void onPause(bool _value) { }
    public virtual void onResume(bool _value) { }
    public virtual void loadDataBase() { }
    public virtual void loadFromDatabase(GameDataMgr _gameDataMgr) { }

    protected virtual void writeData() { }

    public void write()
    {
        writeData();
        GameDataMgr.instance.updateGameData(this);
    }
}

//----------------------------------------------------------------------------------------------------
// an entity that reads a game data when it connects and again each time it is written
//----------------------------------------------------------------------------------------------------
public interface IDataInfomation
{
    void readFromDataInfomation(GameData _data);
    void updateFromDataInfomation(GameData _data);
}
