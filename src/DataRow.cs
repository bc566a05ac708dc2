/*
 * Row type keyed by column name whose indexer hides the Dictionary one: reading a missing column
 * yields null instead of throwing, and writing adds or replaces the entry.
 */
using System;
using System.Collections.Generic;

//A subset of System.Data.DataRow using a .Net Dictionary
//http://msdn.microsoft.com/en-us/library/system.data.datarow.aspx

public class DataRow : Dictionary<String,Object>
{
    public DataRow()
    {
    }

    public new Object this[string column]
    {
        get{
            if(base.ContainsKey(column))
                return base[column];
            return null;
        }
        set{
            if(base.ContainsKey(column))
                     base[column] = value;
            else base.Add(column, value);
        }
    }
}
