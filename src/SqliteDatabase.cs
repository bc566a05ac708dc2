using System;
using Microsoft.Data.Sqlite;

/// <summary>
/// Runs queries on an existing SQLite file. Each query opens and closes its own connection; the file
/// is never created, so a missing file fails. INTEGER comes back as int, REAL as double, TEXT as
/// string, BLOB as byte[] and NULL as null. Every failure is thrown as SqliteException.
/// </summary>
public class SqliteDatabase
{

	private string connectionString;

	public SqliteDatabase (string dbPath)
	{
		SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder ();
		builder.DataSource = dbPath;
		builder.Mode = SqliteOpenMode.ReadWrite;
		builder.Pooling = false;
		connectionString = builder.ToString ();
	}

	public DataTable ExecuteQuery (string query)
	{
		DataTable table = new DataTable ();
		try {
			using (SqliteConnection connection = new SqliteConnection (connectionString)) {
				connection.Open ();
				using (SqliteCommand command = connection.CreateCommand ()) {
					command.CommandText = query;
					using (SqliteDataReader reader = command.ExecuteReader ()) {
						while (reader.Read ()) {
							DataRow row = new DataRow ();
							for (int i = 0; i < reader.FieldCount; i++) {
								object value = reader.IsDBNull (i) ? null : reader.GetValue (i);
								if (value is long) {
									value = checked((int)(long)value);
								}
								row [reader.GetName (i)] = value;
							}
							table.Rows.Add (row);
						}
					}
				}
			}
		} catch (Exception ex) {
			throw new SqliteException (ex.Message);
		}
		return table;
	}
}
