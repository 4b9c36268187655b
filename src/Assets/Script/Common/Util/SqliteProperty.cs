/*
 * Stores plain C# objects in SQLite tables using reflection. The table name is the object's
 * ToString result cut to its last segment, and the columns are the object's simple-valued fields.
 * Saving runs tableCheck, which fills the vFieldContain field cache through loadField and then
 * creates or reshapes the table. updateData then inserts or updates one row and reads the newest
 * row back into the object. Loading checks the table, refills the cache and copies each row's
 * columns into objects, parsing stored text back into field types where the reader's type differs.
 * A static counter hands out SqliteData ids and is pushed past every primaryid read from the
 * database.
 */
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Utilities;
using System;
using System.Reflection;
using System.Text;
using UnityEngine;
using System.Data;
 
public class SqliteProperty : SqliteBase
{
    /// <summary>
    /// Base for row types that keep their own key. The primaryid value lets updateData choose
    /// between inserting and updating, and tableCheck keeps an existing table for these types
    /// instead of dropping it.
    /// </summary>
    public class SqliteData
    {
        /// <summary>
        /// The initializer draws the next counter value whenever an instance is constructed,
        /// including throwaway instances made with Activator inside save and load. The field is
        /// private, but loadField also collects non-public instance fields, so insert read-back and
        /// the loaders overwrite it from the primaryid column.
        /// </summary>
        private long primaryid = SqliteProperty.identity;

        public long p_primaryid
        {
            get
            {
                return this.primaryid;
            }
        }
    }

    /// <summary>
    /// Shared by all SqliteData instances across every SqliteProperty object; starting at -1 makes
    /// the first id handed out 0.
    /// </summary>
    private static long gIdentity = -1L;
    /// <summary>
    /// Cache of the current type's storable fields, keyed by field name. Its names become column
    /// names for create, insert and update, and the readers look up result columns in it to find
    /// the field to set.
    /// </summary>
    private rennotia.MapSafe<string, FieldInfo> vFieldContain;

    /// <summary>
    /// Increments before returning, so with gIdentity at -1 the first read yields 0 and the next
    /// yields 1.
    /// </summary>
    private static long identity
    {
        get
        {
            return SqliteProperty.gIdentity = SqliteProperty.gIdentity + 1L;
        }
    }

    /// <summary>
    /// Moves the counter forward only. Example: gIdentity 3 and value 10 give gIdentity 11, so the
    /// next id is 12; value 2 leaves gIdentity at 3.
    /// </summary>
    private static long updateIdentity
    {
        set
        {
            if (SqliteProperty.gIdentity < value)
            {
                SqliteProperty.gIdentity = value + 1L;
            }
        }
    }

    public SqliteProperty()
    {
        init();
    }

    public void init()
    {
        this.vFieldContain = new rennotia.MapSafe<string, FieldInfo>();
    }

    /// <summary>
    /// Leaves vFieldContain null, so init must run again before any save, load or other call that
    /// touches the cache.
    /// </summary>
    public void destroy()
    {
        disconnect();

        this.vFieldContain.allRemove();
        this.vFieldContain = null;
    }

    /// <summary>
    /// Swaps in a fresh empty cache so that fields of an earlier type do not carry over into the
    /// next table's columns.
    /// </summary>
    private void resetTargetObject()
    {
        this.vFieldContain.allRemove();
        this.vFieldContain = null;
        this.vFieldContain = new rennotia.MapSafe<string, FieldInfo>();
    }

    /// <summary>
    /// Turns a type name from ToString into a bare table name by cutting everything up to the last
    /// '+' and then up to the last '.'. Example: "Game.Save+Slot" becomes "Slot", and "Game.Hero"
    /// becomes "Hero". A type that overrides ToString gets its table name from that override
    /// instead.
    /// </summary>
    private string getTableName(string _value)
    {
        int num = _value.LastIndexOf("+");
        while (num != -1)
        {        
            _value = _value.Remove(0, num + 1);
            num = _value.LastIndexOf("+");
        }
        num = _value.LastIndexOf(".");
        while (num != -1)
        {
            _value = _value.Remove(0, num + 1);
            num = _value.LastIndexOf(".");
        }
        return _value;
    }

    /// <summary>
    /// Prepares the table for OUT's runtime type before writing. loadField must run first, because
    /// createTable and columCheck read the field cache it fills. Returns false at the first step
    /// that fails.
    /// </summary>
    public bool tableCheck<OUT>(OUT _Data) where OUT : class, new()
    {
        if (!this.loadField<OUT>(_Data))
        {
            return false;
        }
        if (!this.isTable<OUT>(_Data))
        {
            if (!this.createTable<OUT>(_Data))
            {
                return false;
            }
        }
        else
        {
            // Only SqliteData types keep an existing table. For any other type the table is
            // dropped and recreated empty, so rows saved earlier for that type are cleared on each
            // call.
            if (!(_Data is SqliteData))
            {
                if (!this.deleteTable<OUT>(_Data))
                {
                    return false;
                }
                if (!this.createTable<OUT>(_Data))
                {
                    return false;
                }
            }
        }

        // Runs for new and kept tables alike. It adds columns for new fields and rebuilds the
        // table when some columns no longer match a field.
        if (!this.columCheck<OUT>(_Data))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Prepares the table for the object's type, then inserts or updates one row and reads it back
    /// into the object.
    /// </summary>
    public void save<OUT>(OUT _Data) where OUT : class, new()
    {
        if (!this.tableCheck<OUT>(_Data))
        {
            return;
        }
        this.updateData<OUT>(_Data);
    }

    /// <summary>
    /// The table is prepared once, from a fresh OUT instance, before the loop, so the items are
    /// written without repeating the schema steps.
    /// </summary>
    public void save<OUT>(ref System.Collections.Generic.List<OUT> _list) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return;
        }
        if (_list == null)
        {
            return;
        }
        // For a SqliteData type, this throwaway instance also takes an id from the static counter.
        OUT data = Activator.CreateInstance<OUT>();
        if (!this.tableCheck<OUT>(data))
        {
            return;
        }
        data = (OUT)((object)null);
        // The empty-list return comes after tableCheck, so for a non-SqliteData type the table has
        // still been dropped and recreated empty.
        if (_list.Count == 0)
        {
            return;
        }

        // Items are written one at a time through updateData, so each insert reads its newest row
        // back into that item.
        System.Collections.Generic.List<OUT>.Enumerator enumertor = _list.GetEnumerator();
        while (enumertor.MoveNext())
        {
            this.updateData<OUT>(enumertor.Current);
        }
        return;
    }

    /// <summary>
    /// Same flow as the List overload, but iterating the vector's vContainPtr list.
    /// </summary>
    public void save<OUT>(ref rennotia.Vector<OUT> _list) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return;
        }
        if (_list == null)
        {
            return;
        }
        OUT data = Activator.CreateInstance<OUT>();
        if (!this.tableCheck<OUT>(data))
        {
            return;
        }
        data = (OUT)((object)null);
        if (_list.count == 0)
        {
            return;
        }

        System.Collections.Generic.List<OUT>.Enumerator enumertor = _list.vContainPtr.GetEnumerator();
        while (enumertor.MoveNext())
        {
            this.updateData<OUT>(enumertor.Current);
        }
        return;
    }

    /// <summary>
    /// Appends one new OUT per table row to _list; the list is not cleared first. If the object is
    /// disconnected or the table is missing, the method returns with the list untouched.
    /// </summary>
    public void load<OUT>(ref System.Collections.Generic.List<OUT> _list) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return;
        }
        if (_list == null)
        {
            return;
        }
        // loadField clears the cache again; this earlier reset leaves it empty when the table
        // check fails.
        this.resetTargetObject();
        OUT data = Activator.CreateInstance<OUT>();
        // The table is checked before loadField, so nothing is cached for a type that has no
        // table.
        if (!this.isTable<OUT>(data))
        {
            data = (OUT)((object)null);
            return;
        }
        if (!this.loadField<OUT>(data))
        {
            data = (OUT)((object)null);
            return;
        }
        data = (OUT)((object)null);
        if (!this.loadColum<OUT>(ref _list))
        {
            return;
        }
    }

    /// <summary>
    /// Same flow as the List overload; rows are added to the List object returned by vContainPtr.
    /// </summary>
    public void load<OUT>(ref rennotia.Vector<OUT> _list) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return;
        }
        if (_list == null)
        {
            return;
        }
       
        this.resetTargetObject();
        OUT data = Activator.CreateInstance<OUT>();
        if (!this.isTable<OUT>(data))
        {
            data = (OUT)((object)null);
            return;
        }
        if (!this.loadField<OUT>(data))
        {
            data = (OUT)((object)null);
            return;
        }
        data = (OUT)((object)null);
        // vList refers to the same List object, so rows appended through the ref call land in the
        // vector's list.
        System.Collections.Generic.List<OUT> vList = _list.vContainPtr;
        if (!this.loadColum<OUT>(ref vList))
        {
            return;
        }
    }

    /// <summary>
    /// Fills the given object from the table's newest row, not from a row matching the object: the
    /// highest primaryid for SqliteData types, the highest rowid otherwise.
    /// </summary>
    public void load<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return;
        }
        if (_Object == null)
        {
            return;
        }
        if (!this.isTable<OUT>(_Object))
        {
            return;
        }
        if (!this.loadField<OUT>(_Object))
        {
            return;
        }
        this.loadColum<OUT>(_Object);
    }
   
    /// <summary>
    /// Writes one object using the field cache from an earlier tableCheck or loadField for the same
    /// type. SqliteData objects are inserted when no row has their primaryid and updated otherwise;
    /// any other object gets a new row. A caught exception disconnects and logs it, and the method
    /// then returns true.
    /// </summary>
    public bool updateData<OUT>(OUT _Object) where OUT : class, new()
	{    
        try
        {
            if (!this.isConnected())
            {
                return false;
            }

            SqliteData vData = _Object as SqliteData;
            if (vData != null)
            {
                // The id is compared as a quoted literal, for example primaryid = '7'.
                if (!this.isExist(this.getTableName(vData.ToString()), "primaryid", vData.p_primaryid.ToString()))
                {
                    // Insert leaves primaryid out so SQLite assigns the key. The read-back then
                    // replaces the counter value in the object with that key.
                    return this.insertColum<SqliteData>(vData);
                }
                else
                {
                    return this.updateColum<SqliteData>(vData);
                }
            }

            return this.insertColum<OUT>(_Object);
        }
        catch (System.Exception exceptionObj)
        {
            this.disconnect();
            UnityEngine.Debug.Log(exceptionObj);
        }
        return true;
    }

    /// <summary>
    /// Does no table or field preparation of its own, so the cache must already hold OUT's fields.
    /// </summary>
    public void updateData<OUT>(ref System.Collections.Generic.List<OUT> _list) where OUT : class, new()
    {
        for (int data = 0; data < _list.Count; ++data)
        {
            OUT var = _list[data];
            this.updateData<OUT>(var);
        }
    }

    private bool isTable<OUT>(OUT _Object) where OUT : class, new()
    {
        // The name comes from the object's ToString, the same source used by insert, update and
        // the readers.
        string vTableName = this.getTableName(_Object.ToString());
        return this.isTable(vTableName);
    }

    /// <summary>
    /// Counts schema entries in sqlite_master with this name, after trimming it like a type name.
    /// Returns false when the reader cannot be opened, returns no row, or the count is 0.
    /// </summary>
    private bool isTable(string _tableName)
    {
        if (!this.isConnected())
        {
            return false;
        }
        _tableName = this.getTableName(_tableName);
        string vQueryString = string.Format("select count(*) from sqlite_master where name = '{0}'", (object)_tableName);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return false;
        }
        if (!vReader.Read())
        {
            vReader.Close();
            return false;
        }
        // SQLite names the result column after the expression text, so the value is fetched as
        // "count(*)".
        int vValue = int.Parse(vReader["count(*)"].ToString());
        if (vValue == 0)
        {
            vReader.Close();
            return false;
        }
        vReader.Close();
        return true;
    }

    /// <summary>
    /// A substring match: the column name is searched for anywhere in the table's stored CREATE
    /// statement.
    /// </summary>
    private bool isExist(string _table, string _colum)
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (!this.isTable(_table))
        {
            return false;
        }
        string vQueryString = string.Format("SELECT sql FROM sqlite_master WHERE name='{0}' AND sql LIKE '%{1}%'",  (object)_table,  (object)_colum);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return false;
        }
        vReader.Close();
        return true;
    }

    /// <summary>
    /// Checks the table, then the column, then whether any row holds the value. HasRows decides, so
    /// no row is actually read.
    /// </summary>
    private bool isExist(string _table, string _colum, string _value)
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (!this.isTable(_table))
        {
            return false;
        }
        if (!this.isExist(_table, _colum))
        {
            return false;
        }
        // Example: table "Slot", column "primaryid" and value "7" give select primaryid from Slot
        // where primaryid = '7'.
        string vQueryString = string.Format("select {1} from {0} where {1} = '{2}'", (object)_table, (object)_colum, (object)_value);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return false;
        }
        if (!vReader.HasRows)
        {
            vReader.Close();
            return false;
        }
        vReader.Close();
        return true;
    }
   
    /// <summary>
    /// Rebuilds the cache from the object's runtime type. The reflection helper also returns
    /// properties; casting them to FieldInfo yields null, which isAllowField rejects, so only
    /// fields are cached. The binding flags also include static fields.
    /// </summary>
    private bool loadField<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        this.resetTargetObject();

        System.Collections.Generic.List<MemberInfo> vMemberList = ReflectionUtils.GetFieldsAndProperties(_Object.GetType(), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
        System.Collections.Generic.List<MemberInfo>.Enumerator enumertor = vMemberList.GetEnumerator();
        while (enumertor.MoveNext())
        {
            FieldInfo vFieldinfo = enumertor.Current as FieldInfo;
            if (this.isAllowField<OUT>(vFieldinfo, _Object))
            {
                this.vFieldContain.push(vFieldinfo.Name, vFieldinfo);
            }
        }
        return true;
    }

    /// <summary>
    /// Decides first by the field's current value and then by its declared type. Values that are
    /// bool, string, int, uint, float, double, short or long pass. Otherwise, class-typed fields
    /// other than string are refused and every other field passes. Example: a string field holding
    /// null passes at the last check, a List field is refused, and a struct or enum field passes.
    /// </summary>
    private bool isAllowField<OUT>(FieldInfo _fieldInfo, OUT _Object) where OUT : class, new()
    {
        if (_fieldInfo == null)
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        if (_fieldInfo.GetValue(_Object) is bool)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is string)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is string)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is int)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is uint)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is float)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is double)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is short)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is int)
        {
            return true;
        }
        if (_fieldInfo.GetValue(_Object) is long)
        {
            return true;
        }
        // Reached when the value is null or of a type not listed above.
        if (_fieldInfo.FieldType.IsClass && _fieldInfo.FieldType != typeof(string))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Collects the cached field names except primaryid, which createTable(string, ...) adds itself
    /// as the key column.
    /// </summary>
    private bool createTable<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        System.Collections.Generic.List<string> vColumlist = new System.Collections.Generic.List<string>();
        System.Collections.Generic.Dictionary<string, FieldInfo>.ValueCollection.Enumerator enumertor = this.vFieldContain.vContainPtr.Values.GetEnumerator();
        while (enumertor.MoveNext())
        {
            FieldInfo vField = enumertor.Current;
            if (vField.Name.CompareTo("primaryid") != 0)
            {
                vColumlist.Add(vField.Name);
            }
        }      
        string vTableName = getTableName(_Object.ToString());
        int vIndex = vTableName.ToString().LastIndexOf("+");
        if (vIndex != -1)
        {
            vTableName = vTableName.Remove(0, vIndex + 1);
        }
        // The table name is the object's trimmed ToString result, the same name used when rows are
        // written.
        return this.createTable(vTableName, vColumlist.ToArray());
    }

    /// <summary>
    /// Public; drops the table named after the object's type without first checking that it exists.
    /// </summary>
    public bool deleteTable<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        string vTableName = this.getTableName(_Object.ToString());
        return this.deleteTable(vTableName);
    }

    /// <summary>
    /// Drops the named table only if isTable finds it. The name is trimmed like a type name, so
    /// "Game.Hero" drops "Hero".
    /// </summary>
    public void removeTable(string _table)
    {
        if (!this.isConnected())
        {
            return;
        }
        if (string.IsNullOrEmpty(_table))
        {
            return;
        }
        string vTableName = this.getTableName(_table);
        if (!this.isTable(_table))
        {
            return;
        }
        this.deleteTable(vTableName);
    }

    /// <summary>
    /// Returns true whenever openReader returns a reader for the DROP statement.
    /// </summary>
    private bool deleteTable(string _tableName)
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (null == _tableName)
        {
            return false;
        }
        string vQueryString = string.Format("DROP TABLE {0};", (object)_tableName);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return false;
        }
        vReader.Close();
        return true;
    }

    /// <summary>
    /// Every field column is declared TEXT whatever the field's type, so values are stored as text
    /// and read back through systemTypeFromDataBaseType. Example: fields hp and name give CREATE
    /// TABLE Slot(primaryid INTEGER PRIMARY KEY AUTOINCREMENT,hp TEXT,name TEXT);
    /// </summary>
    private bool createTable(string _tableName, string[] _colomList)
    {
        if (!this.isConnected())
        {
            return false;
        }
        _tableName = this.getTableName(_tableName);
        // AUTOINCREMENT stops SQLite from reusing the keys of deleted rows. The highest primaryid
        // is therefore the newest inserted row, which lastLoadColum reads back after an insert.
        string vQueryString = string.Format("CREATE TABLE {0}(primaryid INTEGER PRIMARY KEY AUTOINCREMENT", (object)_tableName);
        for (int index1 = 0; index1 < _colomList.Length; ++index1)
        {
            vQueryString += string.Format(",{0} TEXT", (object)_colomList[index1]);
        }
        vQueryString += ");";
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return true;
        }

        vReader.Close();
        return true;
    }

    /// <summary>
    /// Brings the table's columns in line with the cached fields. Example: a table with primaryid,
    /// hp and name, and fields primaryid, hp and level, give a new column level and a leftover
    /// column name. level is added with ALTER TABLE, then the table is rebuilt with primaryid, hp
    /// and level, which drops name but keeps the rows.
    /// </summary>
    private bool columCheck<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if ((object)_Object == null)
        {
            return false;
        }
        string vTableName = this.getTableName(_Object.ToString());
        // The reader reports column names through FieldCount and GetName whether or not this
        // filter matches any row.
        string vQueryString = string.Format("SELECT * FROM {0} WHERE rowid = '0';",  (object)vTableName);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return false;
        }

        System.Collections.Generic.List<string> relateColomlist = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> newColomlist = new System.Collections.Generic.List<string>();
        // The do-while reads the names once before the first Read call, then again after each row
        // that Read returns.
        do
        {
            for (int index = 0; index < vReader.FieldCount; ++index)
            {
                string vName = vReader.GetName(index);
                // Names that contain "null" or "primaryid" anywhere, such as "nullable", are left
                // out, as are empty names.
                if (vName.IndexOf("null") != -1 || vName.IndexOf("primaryid") != -1 || vName.Length == 0)
                {
                    continue;
                }
                relateColomlist.Add(vName);
            }
        }
        while (vReader.Read());
        vReader.Close();
        
        System.Collections.Generic.List<string> vTotalList = new System.Collections.Generic.List<string>();
        System.Collections.Generic.Dictionary<string, FieldInfo>.ValueCollection.Enumerator enumertor = this.vFieldContain.vValues.GetEnumerator();
        while (enumertor.MoveNext())
        {
            FieldInfo updateField = enumertor.Current;
            // A field whose column exists is removed from relateColomlist, so after the loop it
            // holds only columns with no matching field.
            int num = relateColomlist.IndexOf(updateField.Name);
            if (num != -1)
            {
                relateColomlist.RemoveAt(num);
            }
            else
            {
                // primaryid and the other filtered names skip vTotalList here, so the rebuild list
                // never repeats the key column.
                if (updateField.Name.IndexOf("null") != -1 || updateField.Name.IndexOf("primaryid") != -1 || updateField.Name.Length == 0)
                {
                    continue;
                }
                newColomlist.Add(updateField.Name);
            }

            vTotalList.Add(updateField.Name);
        }

        // New columns are added before any rebuild, so that every name in vTotalList exists when
        // resetColums copies rows with SELECT.
        if (newColomlist.Count != 0)
        {
            System.Collections.Generic.List<string>.Enumerator textEnumertor = newColomlist.GetEnumerator();
            while (textEnumertor.MoveNext())
            {
                this.addColums<OUT>(textEnumertor.Current, _Object);
            }
        }
        if (relateColomlist.Count != 0)
        {
            this.resetColums<OUT>(vTotalList.ToArray(), _Object);
        }

        return true;
    }

    /// <summary>
    /// Deletes the row keyed by the object's primaryid; the table name is trimmed like a type name.
    /// </summary>
    public void removeRow(string _table, SqliteData _data)
    {
        if (!this.isConnected())
        {
            return;
        }
        if (_data == null || string.IsNullOrEmpty(_table))
        {
            return;
        }
        if (!this.isTable(_table))
        {
            return;
        }
        string vTableName = this.getTableName(_table);
        string vQueryString = string.Format("delete from {0} where primaryid = {1};", (object)vTableName, (object)_data.p_primaryid);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return;
        }
        vReader.Close();
    }

    /// <summary>
    /// Deletes by SQLite's rowid. For tables built by createTable, the INTEGER PRIMARY KEY
    /// primaryid is the same value as rowid.
    /// </summary>
    public void removeRow(string _table, long _row)
    {
        if (!this.isConnected())
        {
            return;
        }
        if (string.IsNullOrEmpty(_table))
        {
            return;
        }
        if (!this.isTable(_table))
        {
            return;
        }
        string vTableName = this.getTableName(_table);
        string vQueryString = string.Format("delete from {0} where rowid = {1};", (object)vTableName, (object)_row);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return;
        }

        vReader.Close();
    }

    /// <summary>
    /// _value goes into the SQL unquoted, so text values must carry their own quotes, for example
    /// "'abc'", while numbers can be passed as "5".
    /// </summary>
    public void removeRow(string _table, string _colum, string _value)
    {
        if (!this.isConnected())
        {
            return;
        }
        if (string.IsNullOrEmpty(_table) || string.IsNullOrEmpty(_colum) || string.IsNullOrEmpty(_value))
        {
            return;
        }
        if (!this.isTable(_table))
        {
            return;
        }
        string vTableName = this.getTableName(_table);
        string vQueryString = string.Format("delete from {0} where {1} = {2};", (object)vTableName, (object)_colum, (object)_value);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return;
        }
        vReader.Close();
    }

    /// <summary>
    /// Returns -1 when disconnected, when an argument is empty, when the table is missing, or when
    /// the table has no rows, because max over no rows yields NULL.
    /// </summary>
    public long getRowMaxIndex(string _table, string _colum)
    {
        if (!this.isConnected())
        {
            return -1L;
        }
        if (string.IsNullOrEmpty(_table) || string.IsNullOrEmpty(_colum))
        {
            return -1L;
        }
        if (!this.isTable(_table))
        {
            return -1L;
        }
        string vTableName = this.getTableName(_table);
        string vQueryString = string.Format("SELECT max({1}) FROM {0};", (object)vTableName, (object)_colum);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return -1L;
        }

        // The caller cannot tell a stored -1 from this failure result.
        long ReturnValue = (vReader.Read() && !vReader.IsDBNull(0)) ? vReader.GetInt64(0) : -1L;
        vReader.Close();

        return ReturnValue;
    }

    public long getRowMinIndex(string _table, string _colum)
    {
        if (!this.isConnected())
        {
            return -1L;
        }
        if (string.IsNullOrEmpty(_table) || string.IsNullOrEmpty(_colum))
        {
            return -1L;
        }
        if (!this.isTable(_table))
        {
            return -1L;
        }
        string vTableName = this.getTableName(_table);
        string vQueryString = string.Format("SELECT min({1}) FROM {0};", (object)vTableName, (object)_colum);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return -1L;
        }

        long ReturnValue = (vReader.Read() && !vReader.IsDBNull(0)) ? vReader.GetInt64(0) : -1L;
        vReader.Close();

        return ReturnValue;
    }

    /// <summary>
    /// _value is a complete WHERE condition. Example: column "primaryid" and value "level &gt; 3"
    /// give SELECT max(primaryid) FROM Slot where level &gt; 3;
    /// </summary>
    public long getRowMaxIndex(string _table, string _colum, string _value)
    {
        if (!this.isConnected())
        {
            return -1L;
        }
        if (string.IsNullOrEmpty(_table) || string.IsNullOrEmpty(_colum) || string.IsNullOrEmpty(_value))
        {
            return -1L;
        }

        if (!this.isTable(_table))
        {
            return -1L;
        }
        string vTableName = this.getTableName(_table);
        string vQueryString = string.Format("SELECT max({1}) FROM {0} where {2};", (object)vTableName, (object)_colum, (object)_value);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return -1L;
        }

        long ReturnValue = (vReader.Read() && !vReader.IsDBNull(0)) ? vReader.GetInt64(0) : -1L;
        vReader.Close();

        return ReturnValue;
    }

    public long getRowMinIndex(string _table, string _colum, string _value)
    {
        if (!this.isConnected())
        {
            return -1L;
        }
        if (string.IsNullOrEmpty(_table) || string.IsNullOrEmpty(_colum) || string.IsNullOrEmpty(_value))
        {
            return -1L;
        }
        if (!this.isTable(_table))
        {
            return -1L;
        }
        string vTableName = this.getTableName(_table);
        // Mirrors the max form with min; -1 also covers the case where no row matches the
        // condition.
        string vQueryString = string.Format("SELECT min({1}) FROM {0} where {2};", (object)vTableName, (object)_colum, (object)_value);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return -1L;
        }

        long ReturnValue = (vReader.Read() && !vReader.IsDBNull(0)) ? vReader.GetInt64(0) : -1L;
        vReader.Close();

        return ReturnValue;
    }

    /// <summary>
    /// Appends one TEXT column. primaryid is refused because createTable and resetColums always
    /// build that key column.
    /// </summary>
    private bool addColums<OUT>(string _colom, OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_colom.CompareTo("primaryid") == 0)
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        string vTableName = this.getTableName(_Object.ToString());
        string vQueryString = string.Format("ALTER TABLE {0} ADD COLUMN {1} TEXT;", (object)vTableName, (object)_colom);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return false;
        }

        if (vReader.Read())
        {
            UnityEngine.Debug.Log(vReader[0]);
        }

        vReader.Close();
        return true;
    }

    /// <summary>
    /// Drops columns by rebuilding the table in one transaction. It copies primaryid plus _colums
    /// into a temporary table, drops the original, recreates it with primaryid as the key, and
    /// copies the rows back. Every name in _colums must already exist in the table for the first
    /// copy to work.
    /// </summary>
    private bool resetColums<OUT>(string[] _colums, OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        string vTableName = this.getTableName(_Object.ToString());
        string vTableName1 = vTableName;
        // colums1 declares the key. The other columns of the rebuilt table get no declared type,
        // unlike the TEXT columns that createTable makes.
        string colums1 = "primaryid INTEGER PRIMARY KEY AUTOINCREMENT";
        string colums2 = "primaryid";
        for (int index = 0; index < _colums.Length; ++index)
        {
            colums2 += string.Format(",{0}", (object)_colums[index]);
            colums1 += string.Format(",{0}", (object)_colums[index]);
        }
        // Example with hp and level: CREATE TEMPORARY TABLE t1_backup(primaryid,hp,level); INSERT
        // INTO t1_backup SELECT primaryid,hp,level FROM Slot; DROP TABLE Slot; CREATE TABLE
        // Slot(primaryid INTEGER PRIMARY KEY AUTOINCREMENT,hp,level); then copy back and drop the
        // backup.
        string vQueryString = string.Format("BEGIN TRANSACTION;CREATE TEMPORARY TABLE t1_backup({0});INSERT INTO t1_backup SELECT {1} FROM {7};DROP TABLE {2};CREATE TABLE {3}({4});INSERT INTO {5} SELECT {6} FROM t1_backup;DROP TABLE t1_backup;COMMIT;", (object)colums2, (object)colums2, (object)vTableName1, (object)vTableName1, (object)colums1, (object)vTableName1, (object)colums2, (object)vTableName1);
        SqliteDataReader vReader = this.openReader(vQueryString);
        if (vReader == null)
        {
            return false;
        }
        if (vReader.Read())
        {
            UnityEngine.Debug.Log(vReader[0]);
        }
        vReader.Close();
        return true;
    }

    /// <summary>
    /// Inserts one row from the cached fields, then reads the newest row back into the object. The
    /// column list and the value list are built in the same loop, so their order matches.
    /// </summary>
    private bool insertColum<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        string vTableName = this.getTableName(_Object.ToString());
        string vQueryString1 = vTableName;
        string str1 = string.Empty;
        string str2 = string.Empty;
        System.Collections.Generic.Dictionary<string, FieldInfo>.ValueCollection.Enumerator enumertor = this.vFieldContain.vValues.GetEnumerator();
        while (enumertor.MoveNext())
        {
            FieldInfo vField = enumertor.Current;
            // primaryid is left out so SQLite assigns the key. Names containing "null" and empty
            // names are left out as well.
            if (vField.Name.IndexOf("null") != -1 || vField.Name.IndexOf("primaryid") != -1 || vField.Name.Length == 0)
            {
                continue;
            }

            str1 += string.Format("{0},", (object)vField.Name);
            // Values go in as quoted text with single quotes doubled. Example: name "O'Neil" and
            // hp 5 give INSERT INTO Slot(name,hp) VALUES('O''Neil','5');
            str2 += string.Format("'{0}',", (object)Convert.ToString(vField.GetValue((object)_Object)).Replace("'", "''"));
        }
        if (str1.Length != 0)
        {
            // Drops the trailing comma that the loop leaves behind.
            str1 = str1.Remove(str1.Length - 1);
        }
        if (str2.Length != 0)
        {
            str2 = str2.Remove(str2.Length - 1);
        }
        string vQueryString2 = string.Format("INSERT INTO {0}({1}) VALUES({2});",  (object)vQueryString1,  (object)str1,  (object)str2);
        SqliteDataReader vReader = this.openReader(vQueryString2);
        if (vReader == null)
        {
            return false;
        }
        if (vReader.Read())
        {
            UnityEngine.Debug.Log(vReader[0]);
        }
        vReader.Close();
        // The read-back sets primaryid on SqliteData objects and moves the static counter past it.
        this.lastLoadColum<OUT>(_Object);
        return true;
    }

    /// <summary>
    /// Writes every cached field back over an existing row.
    /// </summary>
    private bool updateColum<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        string vTableName = this.getTableName(_Object.ToString());
        string vQueryString1 = vTableName;
        string str = string.Empty;
        System.Collections.Generic.Dictionary<string, FieldInfo>.ValueCollection.Enumerator FieldEnumertor = this.vFieldContain.vValues.GetEnumerator();
        while (FieldEnumertor.MoveNext())
        {
            FieldInfo vField = FieldEnumertor.Current;
            // Unlike insert, no names are filtered here, so primaryid is in the SET list and is
            // set to the object's own value.
            str += string.Format("{0}='{1}',", (object)vField.Name, (object)Convert.ToString(vField.GetValue((object)_Object)).Replace("'", "''"));
        }
        if (str.Length != 0)
        {
            str = str.Remove(str.Length - 1);
        }
        string empty = string.Empty;

        // SqliteData rows are matched by primaryid; any other object overwrites the row with the
        // highest rowid.
        SqliteData vData = _Object as SqliteData;
        if (vData != null)
        {
            empty = string.Format("UPDATE {0} SET {1} WHERE primaryid={2};", (object)vQueryString1, (object)str, (object)vData.p_primaryid);
        }
        else
        {
            empty = string.Format("UPDATE {0} SET {1} WHERE rowid=(SELECT MAX(rowid)  FROM {2});", (object)vQueryString1, (object)str, (object)vQueryString1);
        }

        SqliteDataReader vReader = this.openReader(empty);
        if (vReader == null)
        {
            return false;
        }
        if (vReader.Read())
        {
            UnityEngine.Debug.Log(vReader[0]);
        }
        vReader.Close();
        return true;
    }

    /// <summary>
    /// Hands off to lastLoadColum, which reads the newest row rather than a row matching the
    /// object.
    /// </summary>
    private bool loadColum<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        if (!this.lastLoadColum<OUT>(_Object))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads every row of OUT's table into new OUT instances appended to _list, using the field
    /// cache that loadField filled. Columns with no cached field are skipped.
    /// </summary>
    private bool loadColum<OUT>(ref System.Collections.Generic.List<OUT> _list) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_list == null)
        {
            return false;
        }
        // This instance is created only to get the table name; for SqliteData types it also takes
        // a counter id.
        OUT data = Activator.CreateInstance<OUT>();
        string vTableName = this.getTableName(data.ToString());
        string QueryString = string.Format("SELECT * FROM {0}", (object)vTableName);
        data = (OUT)((object)null);
        SqliteDataReader reader = this.openReader(QueryString);
        try
        {
            while (reader.Read())
            {
                OUT local = Activator.CreateInstance<OUT>();
                for (int index = 0; index < reader.FieldCount; ++index)
                {
                    string nameString = reader.GetName(index);
                    // A null entry means no cached field has this column's name.
                    System.Reflection.FieldInfo fieldInfo = this.vFieldContain[nameString];
                    if (fieldInfo == null)
                    {
                        continue;
                    }
                    System.Type fieldType = reader.GetFieldType(index);
                    object obj = this.getValue(reader, index);
                    // Columns made by createTable are TEXT, so a string field takes the value
                    // directly, while numeric and bool fields go through text parsing.
                    if (fieldType.Equals(fieldInfo.FieldType))
                    {
                        fieldInfo.SetValue((object)local, obj);                
                    }
                    else
                    {
                        // Example: "12" in an hp column becomes int 12 in an int field. Field
                        // types that systemTypeFromDataBaseType does not handle keep their default
                        // value.
                        this.systemTypeFromDataBaseType<OUT>(local, fieldInfo, obj.ToString());
                    }
                    if (nameString.Equals("primaryid"))
                    {
                        // Keeps later counter ids above every loaded key, so new SqliteData
                        // objects draw larger ids than the rows read here.
                        SqliteProperty.updateIdentity = long.Parse(obj.ToString());
                    }
                }
                _list.Add(local);
            }
        }
        catch (Exception ex)
        {
            // A failure ends the loop; rows added before it stay in _list and the method still
            // returns true.
            UnityEngine.Debug.LogError((object)ex.ToString());
            reader.Close();
        }
        reader.Close();
        return true;
    }

    /// <summary>
    /// Copies the newest row's columns into the object through the cache. Matching types are set
    /// directly, short and float values are set as read, text is parsed into the field's type, and
    /// other mismatches leave the field unchanged.
    /// </summary>
    private bool lastLoadColum<OUT>(OUT _Object) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return false;
        }
        if (_Object == null)
        {
            return false;
        }
        string tableName = this.getTableName(_Object.ToString());

        string vQueryString = null;

        SqliteData vData = _Object as SqliteData;
        if (vData != null)
        {
            vQueryString = string.Format("SELECT * FROM {0} ORDER BY {1} DESC LIMIT 1;", (object)tableName, (object)"primaryid");
        }
        else
        {
            // For non-SqliteData tables this reads the row with the highest rowid, which is where
            // the last insert went.
            vQueryString = string.Format("SELECT * FROM {0} where rowid=(SELECT MAX(rowid)  FROM {1});", (object)tableName, (object)tableName);
        }
        SqliteDataReader reader = this.openReader(vQueryString);
        if (reader == null)
        {
            return false;
        }
        try
        {
            if (reader.Read())
            {
                for (int index = 0; index < reader.FieldCount; ++index)
                {
                    string vName = reader.GetName(index);
                    FieldInfo vField = this.vFieldContain[vName];
                    if (vField == null)
                    {
                        continue;
                    }

                    Type vSqliteType = reader.GetFieldType(index);
                    object valueObj = this.getValue(reader, index);
                    if (vSqliteType.Equals(vField.FieldType))
                    {
                        vField.SetValue(_Object, valueObj);
                    }
                    else if (vSqliteType.Equals(typeof(short)))
                    {
                        vField.SetValue(_Object, valueObj);
                    }
                    else if (vSqliteType.Equals(typeof(float)))
                    {
                         vField.SetValue(_Object, valueObj);
                    }
                    else if (vSqliteType.Equals(typeof(string)))
                    {                  
                        this.systemTypeFromDataBaseType<OUT>(_Object, vField, valueObj as string);
                    }

                    if (vName.Equals("primaryid"))
                    {
                        // Same counter update as the list loader, so future ids stay above this
                        // key.
                        SqliteProperty.updateIdentity = long.Parse(valueObj.ToString());
                    }
                }
            }
        }
        catch (Exception ex)
        {
            reader.Close();
            // A parse or set failure is logged and ends the copy; fields already set keep their
            // new values.
            UnityEngine.Debug.LogError((object)ex.ToString());
        }
        reader.Close();
        return true;
    }

    /// <summary>
    /// Checks its arguments, then sets the field to null through reflection. _Type, _OriginalValue
    /// and _Value are only checked for null.
    /// </summary>
    private void setFieldValue<OUT>(OUT _Object, Type _Type, FieldInfo _Field, object _OriginalValue, string _Value) where OUT : class, new()
    {
        if (!this.isConnected())
        {
            return;
        }
        if(_Object == null)
        {
            return;
        }
        if (_Field == null || _OriginalValue == null || _Value == null)
        {
            return;
        }

         _Field.SetValue((object)_Object, null);
    }

    /// <summary>
    /// Reads a column with the getter that matches the type the reader reports for it. A short
    /// column is read with GetInt32, so the boxed value is an int; reported types not in the list
    /// give null.
    /// </summary>
    private object getValue(SqliteDataReader _Reader, int _index)
    {
        if (_Reader == null)
        {
            return null;
        }

        object obj = null;
        Type fieldType = _Reader.GetFieldType(_index);
        if (fieldType.Equals(typeof(bool)))
        {
            obj = _Reader.GetBoolean(_index);
        }
        else if (fieldType.Equals(typeof(bool)))
        {
            obj = "INTEGER";
        }
        else if (fieldType.Equals(typeof(string)))
        {
            obj = _Reader.GetString(_index);
        }
        else if (fieldType.Equals(typeof(string)))
        {
            obj = _Reader.GetString(_index);
        }
        else if (fieldType.Equals(typeof(int)))
        {
            obj = _Reader.GetInt32(_index);
        }
        else if (fieldType.Equals(typeof(uint)))
        {
            obj = _Reader.GetInt32(_index);
        }
        else if (fieldType.Equals(typeof(long)))
        {
            obj = _Reader.GetInt64(_index);
        }
        else if (fieldType.Equals(typeof(ulong)))
        {
            obj = _Reader.GetInt64(_index);
        }
        else if (fieldType.Equals(typeof(float)))
        {
            obj = _Reader.GetFloat(_index);
        }
        else if (fieldType.Equals(typeof(double)))
        {
            obj = _Reader.GetDouble(_index);
        }
        else if (fieldType.Equals(typeof(float)))
        {
            obj = _Reader.GetDouble(_index);
        }
        else if (fieldType.Equals(typeof(short)))
        {
            obj = int.Parse(string.Format("{0}", (object)_Reader.GetInt32(_index)));
        }
        else if (fieldType.Equals(typeof(int)))
        {
            obj = _Reader.GetInt32(_index);
        }
        else if (fieldType.Equals(typeof(long)))
        {
            obj = _Reader.GetInt64(_index);
        }
        return obj;
    }
  
    /// <summary>
    /// Maps a CLR type to a SQLite column type name. bool and the integer types give INTEGER, float
    /// and double give REAL, and anything else, for example decimal, gives TEXT.
    /// </summary>
    private string getSystemTypeToDataBaseType(Type _Type)
    {
        string str = "TEXT";
        if (_Type.Equals(typeof(bool)))
        {
            str = "INTEGER";
        }
        else if (_Type.Equals(typeof(bool)))
        {
            str = "INTEGER";
        }
        else if (_Type.Equals(typeof(string)))
        {
            str = "TEXT";
        }
        else if (_Type.Equals(typeof(string)))
        {
            str = "TEXT";
        }
        else if (_Type.Equals(typeof(int)))
        {
            str = "INTEGER";
        }
        else if (_Type.Equals(typeof(uint)))
        {
            str = "INTEGER";
        }
        else if (_Type.Equals(typeof(long)))
        {
            str = "INTEGER";
        }
        else if (_Type.Equals(typeof(ulong)))
        {
            str = "INTEGER";
        }
        else if (_Type.Equals(typeof(float)))
        {
            str = "REAL";
        }
        else if (_Type.Equals(typeof(double)))
        {
            str = "REAL";
        }
        else if (_Type.Equals(typeof(float)))
        {
            str = "REAL";
        }
        else if (_Type.Equals(typeof(short)))
        {
            str = "INTEGER";
        }
        else if (_Type.Equals(typeof(int)))
        {
            str = "INTEGER";
        }
        else if (_Type.Equals(typeof(long)))
        {
            str = "INTEGER";
        }
        return str;
    }

    /// <summary>
    /// Parses stored text into the field's declared type and sets it. A bool saved by
    /// Convert.ToString as "True" or "False" round-trips through bool.Parse. Text that does not
    /// parse throws, which the loaders catch and log; field types not listed are left unchanged.
    /// </summary>
    private void systemTypeFromDataBaseType<OUT>(OUT _Object, FieldInfo _Field, string _Value) where OUT : class, new()
    {
        System.Type fieldType = _Field.FieldType;
        if (fieldType.Equals(typeof(bool)))
        {
            bool flag = bool.Parse(_Value);
            _Field.SetValue((object)_Object, (object)flag);
        }
        else if (fieldType.Equals(typeof(bool)))
        {
            bool flag = bool.Parse(_Value);
            _Field.SetValue((object)_Object, (object)flag);
        }
        else if (fieldType.Equals(typeof(int)))
        {
            int num2 = int.Parse(_Value);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(uint)))
        {
            uint num2 = uint.Parse(_Value);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(long)))
        {
            long num2 = long.Parse(_Value);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(ulong)))
        {
            ulong num2 = ulong.Parse(_Value);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(float)))
        {
            // With InvariantCulture, "1.5" parses with a dot as the decimal separator whatever the
            // device's culture.
            float num2 = float.Parse(_Value, System.Globalization.CultureInfo.InvariantCulture);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(double)))
        {
            double num2 = double.Parse(_Value, System.Globalization.CultureInfo.InvariantCulture);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(float)))
        {
            float num2 = float.Parse(_Value, System.Globalization.CultureInfo.InvariantCulture);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(short)))
        {
            // A short field gets its own parse, because boxing an int would not match the field's
            // type in SetValue.
            short num2 = short.Parse(_Value);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(int)))
        {
            int num2 = int.Parse(_Value);
            _Field.SetValue((object)_Object, (object)num2);
        }
        else if (fieldType.Equals(typeof(long)))
        {
            long num2 = long.Parse(_Value);
            _Field.SetValue((object)_Object, (object)num2);
        }
    }   
}
