/*
 * Minimal in-memory table: a list of column names and a list of rows, where each row maps a column
 * name to its value.
 */
using System;
using System.Collections.Generic;

public class DataTable
{
    public DataTable()
    {
        Columns = new List<string>();
        Rows = new List<DataRow>();
    }

    public List<string> Columns { get; set; }
    public List<DataRow> Rows { get; set; }
    public DataRow this[int row] { get { return Rows[row]; } }

    public void AddRow(Object[] values)
    {
        // Values are matched to columns by position, so a row of 3 values needs exactly 3 columns.
        // A mismatch throws before anything is added.
        if (values.Length != Columns.Count)
        {
            throw new IndexOutOfRangeException("The number of values in the row must match the number of column");
        }
        var dataRow = new DataRow();
        for (int i = 0; i < values.Length; i++)
        {
            dataRow[Columns[i]] = values[i];
        }
        Rows.Add(dataRow);
    }
}

public class DataRow : Dictionary<string, Object>
{
    public DataRow()
    {
    }

    public object this[string column]
    {
        // Reading a column the row lacks returns null instead of throwing, and writing either adds
        // or replaces the entry.
        get { return ContainsKey(column) ? base[column] : null; }

        set
        {
            if (ContainsKey(column))
                base[column] = value;
            else
                Add(column, value);
        }
    }
}
