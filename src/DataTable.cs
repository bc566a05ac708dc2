using System.Collections.Generic;

/// <summary>
/// The rows a query returned, each a DataRow keyed by column name.
/// </summary>
public class DataTable
{

	public List<DataRow> Rows = new List<DataRow> ();
}
