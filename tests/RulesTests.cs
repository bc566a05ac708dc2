// The rules the jobs rest on: drawing questions, shuffling answers, translations, coins and the SQLite wrapper.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests
{
	/// <summary>
	/// getPreguntaActual returns the drawn question as a semicolon record. Field 1 is the text,
	/// fields 2–5 are the answers, and field 6 is the index, 0–3, of the right one among them.
	/// </summary>
	private static string[] Draw (int nivell)
	{
		DataBaseAccess.GetQuestion (nivell);
		return DataBaseAccess.getPreguntaActual ().Split (';');
	}

	[Fact]
	public void EnglishMapsSixCoursesToThreeDifficultiesAndOthersKeepThem ()
	{
		using (Play p = new Play ()) {
			for (int mode = 1; mode <= 6; mode++) {
				GamePref.saveGameMode (mode);
				// In English, (mode + 1) / 2 pairs the six modes into difficulties: modes 1 and 2
				// give 1, and modes 5 and 6 give 3.
				Assert.Equal (((mode + 1) / 2).ToString (), Draw (1) [0]);
			}
			Idioma.saveIdioma ("ru");
			// In Russian the mode is the difficulty itself: mode 6, left by the loop, draws
			// difficulty 6.
			Assert.Equal ("6", Draw (1) [0]);
			Assert.StartsWith ("Сколько", Draw (1) [1]);
		}
	}

	[Fact]
	public void ARoundNeverRepeatsASolution ()
	{
		using (Play p = new Play ()) {
			GamePref.saveGameMode (1);
			HashSet<string> solutions = new HashSet<string> ();
			for (int nivell = 1; nivell <= 30; nivell++) {
				string[] q = Draw (nivell);
				// The solution sits at field 2 plus the index, since the answers start at field 2.
				// Thirty levels in one round must give thirty distinct solutions.
				Assert.True (solutions.Add (q [2 + int.Parse (q [6])]));
			}
			string[] again = Draw (1);
			// Back at level 1 the draw repeats a solution already seen in the thirty.
			Assert.Contains (again [2 + int.Parse (again [6])], solutions);
		}
	}

	[Fact]
	public void ShuffleKeepsTheIndexOfTheRightAnswer ()
	{
		using (Play p = new Play ()) {
			// Drawing once first lets the test open EN.rar from the save folder.
			Draw (1);
			SqliteDatabase db = new SqliteDatabase (Application.persistentDataPath + "/EN.rar");
			foreach (DataRow row in db.ExecuteQuery ("select * from preguntes").Rows) {
				preguntes q = new preguntes ((int)row ["dificultat"], (string)row ["pregunta"], (string)row ["solucio"], (string)row ["resposta1"], (string)row ["resposta2"], (string)row ["resposta3"]);
				q.shufleQuestion ();
				string[] s = q.shufledQuestion.Split (';');
				// solucio and pregunta are compared after getDecode, the wrong answers as stored.
				// The shuffle must keep the same four answers and point field 6 at the solution.
				Assert.Equal (q.getDecode (q.solucio), s [2 + int.Parse (s [6])]);
				Assert.Equal (q.getDecode (q.pregunta), s [1]);
				Assert.Equal (new[] { q.getDecode (q.solucio), q.resposta1, q.resposta2, q.resposta3 }.OrderBy (x => x), new[] { s [2], s [3], s [4], s [5] }.OrderBy (x => x));
			}
		}
	}

	[Fact]
	public void IdiomaReadsTheLanguageColumnAndFallsBack ()
	{
		using (Play p = new Play ()) {
			Idioma.saveIdioma ("DE");
			// getTextUp is getText in upper case. An unknown language falls back to English, an
			// unknown tag comes back unchanged, and "<br>" becomes a newline.
			Assert.Equal ("Teilen", Idioma.getText ("share"));
			Assert.Equal ("TEILEN", Idioma.getTextUp ("share"));
			Idioma.saveIdioma ("xx");
			Assert.Equal ("Share", Idioma.getText ("share"));
			Assert.Equal ("no_such_tag", Idioma.getText ("no_such_tag"));
			Assert.Equal ("one\ntwo", Idioma.getText ("one<br>two"));
		}
	}

	[Fact]
	public void CoinsIgnoreAmountsThatAreNotPositive ()
	{
		using (Play p = new Play ()) {
			CoinsHelper.saveCoins (30);
			// upCoins ignores zero and negative amounts. downCoins does not stop at zero: 30 − 40
			// leaves −10.
			CoinsHelper.upCoins (0);
			CoinsHelper.upCoins (-5);
			Assert.Equal (30, CoinsHelper.getCoins ());
			CoinsHelper.downCoins (40);
			Assert.Equal (-10, CoinsHelper.getCoins ());
			Assert.False (CoinsHelper.haveCoins (1));
		}
	}

	[Fact]
	public void SqliteDatabaseTypesValuesAndThrowsItsOwnException ()
	{
		string path = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ("N") + ".db");
		// With Pooling=False, disposing closes the file, so the wrapper and File.Delete can use
		// it.
		using (Microsoft.Data.Sqlite.SqliteConnection c = new Microsoft.Data.Sqlite.SqliteConnection ("Data Source=" + path + ";Pooling=False")) {
			c.Open ();
			Microsoft.Data.Sqlite.SqliteCommand create = c.CreateCommand ();
			create.CommandText = "create table t (i INTEGER, r REAL, s TEXT, n TEXT)";
			create.ExecuteNonQuery ();
			Microsoft.Data.Sqlite.SqliteCommand insert = c.CreateCommand ();
			insert.CommandText = "insert into t values ($i, $r, $s, NULL)";
			insert.Parameters.AddWithValue ("$i", 7);
			insert.Parameters.AddWithValue ("$r", 1.5);
			insert.Parameters.AddWithValue ("$s", "x");
			insert.ExecuteNonQuery ();
		}
		DataRow row = new SqliteDatabase (path).ExecuteQuery ("select * from t").Rows [0];
		// The wrapper returns INTEGER as int, REAL as double, TEXT as string and NULL as null.
		Assert.Equal (7, (int)row ["i"]);
		Assert.Equal (1.5, (double)row ["r"]);
		Assert.Equal ("x", (string)row ["s"]);
		Assert.Null (row ["n"]);
		// A missing table and a missing file both raise the wrapper's SqliteException. Querying
		// the deleted path does not create the file again.
		Assert.Throws<SqliteException> (() => new SqliteDatabase (path).ExecuteQuery ("select * from missing"));
		File.Delete (path);
		Assert.Throws<SqliteException> (() => new SqliteDatabase (path).ExecuteQuery ("select * from t"));
		Assert.False (File.Exists (path));
	}
}
