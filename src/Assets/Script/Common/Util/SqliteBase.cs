/*
 * Opens one SQLite database file and runs statements on it, holding at most one connection and one
 * open reader at a time. connect drops any earlier connection first, so calling it again switches
 * databases. openReader closes the reader it handed out before, so a caller must finish reading
 * rows before it sends the next query. A failure comes back as an Error from connect, or as null
 * from openReader with a warning in the log.
 */
using System;
using Mono.Data.Sqlite;

//----------------------------------------------------------------------------------------------------
// one SQLite connection: connect gives null when it opened, else the error
//----------------------------------------------------------------------------------------------------
public class SqliteBase
{
    /// <summary>
    /// Carries the message of the exception that stopped connect; ToString gives that message back.
    /// </summary>
    public class Error
    {
        public string vMessage = string.Empty;
        public Error(string _message) { vMessage = _message; }
        public override string ToString() { return vMessage; }
    }

    private SqliteConnection vConnection = null;
    private SqliteDataReader vReader = null;

    public Error connect(string _path)
    {
        disconnect();
        try
        {
            vConnection = new SqliteConnection("URI=file:" + _path);
            vConnection.Open();
            return null;
        }
        catch (Exception e)
        {
            // Cleared so that isConnected reports false after a failed open.
            vConnection = null;
            return new Error(e.Message);
        }
    }

    public bool isConnected()
    {
        return null != vConnection;
    }

    public void disconnect()
    {
        closeReader();
        if (null != vConnection)
        {
            vConnection.Close();
            vConnection.Dispose();
            vConnection = null;
        }
    }

    // runs the statement; the reader of its rows, or null when it failed
    public SqliteDataReader openReader(string _sql)
    {
        if (!isConnected())
            return null;
        // A reader from an earlier call is closed here, so a caller still holding it finds it
        // closed.
        closeReader();
        try
        {
            SqliteCommand kCommand = vConnection.CreateCommand();
            kCommand.CommandText = _sql;
            vReader = kCommand.ExecuteReader();
            return vReader;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning("sqlite: " + e.Message + " in " + _sql);
            return null;
        }
    }

    void closeReader()
    {
        if (null != vReader && !vReader.IsClosed)
            vReader.Close();
        vReader = null;
    }
}
