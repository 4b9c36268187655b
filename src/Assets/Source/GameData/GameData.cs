//----------------------------------------------------------------------------------------------------
// one kind of game data kept by GameDataMgr; write() marks it, and GameDataMgr tells the connected entities
// once in its next update (a listener that writes while it reads does not call itself again)
//----------------------------------------------------------------------------------------------------
public class GameData
{
    protected define.GameDataType vDataType;
    protected SqliteProperty vDataBase = null;
    private bool vIsWrite = false;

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
        vIsWrite = true;
    }

    // true once after a write: the written data is handed on
    public bool onWrite()
    {
        if (!vIsWrite)
            return false;
        vIsWrite = false;
        writeData();
        return true;
    }
}

//----------------------------------------------------------------------------------------------------
// an entity that reads a game data once it is active after connecting, and again each time it is written
//----------------------------------------------------------------------------------------------------
public interface IDataInfomation
{
    void readFromDataInfomation(GameData _data);
    void updateFromDataInfomation(GameData _data);
}
