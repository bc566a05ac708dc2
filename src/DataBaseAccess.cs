/*
 * Draws random quiz questions from a per-language SQLite file and stores the chosen one in
 * PlayerPrefs. GetQuestion opens the database through getConnection. That call may first remove
 * the installed file once (deleteDB), then extracts the file from a zip bundled with the app into
 * the persistent data folder if it is missing. A row is picked at random for the current
 * difficulty, shuffled by preguntes and saved as the current question, with the previous one kept
 * under a second key. A static list of correct answers, shared across calls, makes repeated
 * answers trigger a new draw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DataBaseAccess
{
    static String TAULA = "preguntes";
    const String QUESTION = "QUESTION_ACTUAL";

    /// <summary>
    /// Solutions already served since the last reset at level 1 or below; being static, it lasts
    /// for the whole process.
    /// </summary>
    static List<String> respostes = new List<String>();

    public DataBaseAccess()
    {

    }

    public static SqliteDatabase getConnection()
    {
        // Runs before the existence checks so that a file deleted here is re-extracted fresh in
        // the same call.
        deleteDB();

        try
        {
            if (Application.isEditor)
            {
                // In the editor the zip is read straight from the project's StreamingAssets
                // folder, with no temporary copy.
                if (!File.Exists(getDBInstallPath()))
                    ZipUtil.Unzip(String.Format("Assets/StreamingAssets/{0}",getDBNameZip()), Application.persistentDataPath);
            }
            else
            {
                if (!File.Exists(getDBInstallPath()))
                {
                    Debug.Log("Database not in Persistent path");
                    // if it doesn't ->
                    // open StreamingAssets directory and load the db -> 
                    // then save to Application.persistentDataPath

                    WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + getDBNameZip());

                    // Blocks the calling thread until the archive inside the app package has been
                    // read, because its bytes must be complete before they are written out.
                    while (!loadDB.isDone) { }

                        File.WriteAllBytes(getDBInstallPathZip(), loadDB.bytes);

                    Debug.Log("Database written");

                    ZipUtil.Unzip(getDBInstallPathZip(), Application.persistentDataPath);

                    // Removes the temporary zip after extraction, leaving only the database file
                    // in the persistent folder.
                    if (File.Exists(getDBInstallPathZip()))
                        File.Delete(getDBInstallPathZip());
                }
            }

        }
        catch (Exception ex)
        {
            savePreguntaActual(ex.Message);
        }

        return new SqliteDatabase(getDBInstallPath());

    }

    public static void deleteDB()
    {
        // True while the stored flag is unset or 0; the delete then stores 1, so the file is
        // removed at most once until the flag is set back to 0.
        if (isDeleteBDD())
        {
            String path = getDBInstallPath();
            try
            {
                if (File.Exists(path))
                    File.Delete(path);

                saveDeleteDBB(true);
            }
            catch (Exception ex)
            {
                Logs.error(ex.Message);
            }
        }
    }

    public static void saveDeleteDBB(Boolean isDelete)
    {
        PlayerPrefs.SetInt(AppParams.deleteDBB, (isDelete ? 1 : 0));
    }

    public static Boolean isDeleteBDD()
    {
        return PlayerPrefs.GetInt(AppParams.deleteDBB, 0) == 0;
    }


    static String getDBInstallPath()
    {
        return String.Format("{0}/{1}", Application.persistentDataPath, getDBName());
    }

    static String getDBInstallPathZip()
    {
        return String.Format("{0}/{1}", Application.persistentDataPath, getDBNameZip());
    }

    /// <summary>
    /// Only a level of 1 or below resets the history, e.g. 0 or 1 starts fresh while 2 keeps
    /// earlier answers.
    /// </summary>
    public static void clearRespostes(int nivell)
    {
        //restore history list of questions
        if (nivell <= 1)
            respostes.Clear();
    }

    public static void GetQuestion(int nivell)
	{
        clearRespostes(nivell);

        SqliteDatabase sqlDB = getConnection();
        int dif = GamePref.getGameMode();

        // English files use three difficulty levels, so game modes pair up: 1 and 2 become 1, 3
        // and 4 become 2, 5 and 6 become 3 (mode 4 gives 2); other languages use the mode as is.
        if (Idioma.getIdioma().Equals("en"))
        {
            if (dif == 1 || dif == 2)
                dif = 1;
            if (dif == 3 || dif == 4)
                dif = 2;
            if (dif == 5 || dif == 6)
                dif = 3;
        }

        String cond = " where dificultat = "+dif;

        String text = "select * from "+TAULA+ cond+" ORDER BY RANDOM() LIMIT 1;";//condicio quant a la dificultat

         Logs.info(text);

        try
        {
            DataTable datatable = sqlDB.ExecuteQuery(text);

            // Rows[0] throws when no row matches this difficulty; the catch below logs it and no
            // new question is saved.
            String corr = (String)datatable.Rows[0]["solucio"];
            preguntes q = new preguntes((int)datatable.Rows[0]["dificultat"], (String)datatable.Rows[0]["pregunta"], corr, (String)datatable.Rows[0]["resposta1"], (String)datatable.Rows[0]["resposta2"], (String)datatable.Rows[0]["resposta3"]);
            q.shufleQuestion();
            savePreguntaActual(q.shufledQuestion);

            // Repeats are detected on the raw solution column; a repeat is still saved above
            // before the recursive call draws again.
            if (respostes.Contains(corr))
            {
                GetQuestion(nivell);
            }
            else
            {
                respostes.Add(corr);
            }
        }
        catch (Exception ex)
        {
            Logs.error(ex.Message);
        }
    }

    static String getName()
    {
        return Idioma.getIdioma().ToUpper();
    }

    /// <summary>
    /// The file name comes from the upper-cased language code, e.g. "en" gives EN.rar installed and
    /// EN.zip bundled.
    /// </summary>
    static String getDBName()
    {
        return "" + getName() + ".rar";
    }

    static String getDBNameZip()
    {
        return "" + getName() + ".zip";
    }

    public static String getPreguntaActual()
    {
        return PlayerPrefs.GetString(QUESTION, string.Empty);
    }
        
    /// <summary>
    /// Keeps a two-slot history: the current question moves to the second key before the new one
    /// replaces it.
    /// </summary>
    static void savePreguntaActual(String pregunta)
    {
        savePreguntaActual2(getPreguntaActual());
        PlayerPrefs.SetString(QUESTION, pregunta);
    }

    public static String getPreguntaActual2()
    {
        return PlayerPrefs.GetString("QUESTION_ACTUAL2", string.Empty);
    }

    static void savePreguntaActual2(String pregunta)
    {
        PlayerPrefs.SetString("QUESTION_ACTUAL2", pregunta);
    }
}
