/*
 * Keeps game progress in PlayerPrefs: the selected game mode, the best score per mode, the current
 * level, which modes are open and a VIP flag. Apart from the mode and the VIP flag, every key ends
 * with Idioma.getIdioma(), so progress is kept apart per language.
 */
using UnityEngine;
using System.Text;

public class GamePref : MonoBehaviour
{
    public const int TEMA_1_CIENCIA = 1;
    public const int TEMA_2_ARTE_LITERATURA = 2;
    public const int TEMA_3_HISTORIA = 3;
    public const int TEMA_4_ENTRETENIMIENTO = 4;
    public const int TEMA_5_GEOGRAFIA = 5;
    public const int TEMA_6_ESPORTS = 6;

    /// <summary>
    /// Defaults to 0, which matches none of the TEMA constants.
    /// </summary>
    public static int getGameMode()
    {
        return PlayerPrefs.GetInt("game_mode", 0);
    }

    public static void saveGameMode(int gamemode)
    {
        PlayerPrefs.SetInt("game_mode", gamemode);
    }

    public static int getBestScore(int game)
    {
        // The sum is taken as an int before the language is joined, so game 3 reads the key "6"
        // followed by the language code.
        return PlayerPrefs.GetInt((game + game) + Idioma.getIdioma(), 0);
    }

    public static int getBestScore()
    {
        return PlayerPrefs.GetInt((getGameMode()
            + getGameMode())
            + Idioma.getIdioma(), 0);
    }

    public static void saveBestScore(int score)
    {
        // Only a higher score is written, so a lower result leaves the stored best untouched.
        if (score > getBestScore())
        {
            PlayerPrefs.SetInt((getGameMode()
            + getGameMode())
            + Idioma.getIdioma(), score);
        }
    }

    public static int getNivell()
    {
        return PlayerPrefs.GetInt("NIVELL_GAME" + Idioma.getIdioma(), 0);
    }

    public static void saveNivell(int nivell)
    {
        PlayerPrefs.SetInt("NIVELL_GAME" + Idioma.getIdioma(), nivell);
    }

    public static bool isLevelOpen(int game)
    {
        return PlayerPrefs.GetInt("isLevelOpen" + game
            + Idioma.getIdioma(), 0) == 1;
    }

    public static bool isLevelOpen()
    {
        return PlayerPrefs.GetInt("isLevelOpen"
            + getGameMode()
            + Idioma.getIdioma(), 0) == 1;
    }

    public static void saveLevelOpen()
    {
        // Passing a mode opens the next one: in mode 2 this sets the key with 3, which
        // isLevelOpen(3) and BlockLevels read.
        PlayerPrefs.SetInt("isLevelOpen"
            + (getGameMode() + 1)
            + Idioma.getIdioma(), 1);
    }

    public static void saveEsVip(bool esVip)
    {
        PlayerPrefs.SetInt("es_vip2", esVip ? 1 : 0);
    }

    public static bool isVip()
    {
        return PlayerPrefs.GetInt("es_vip2", 0) == 1;
    }

    public static byte[] getProgress()
    {
        string progress = string.Empty;

        progress += "#";

        return Encoding.Default.GetBytes(progress);
    }

    public static void saveProgress(string progress)
    {
        Logs.info(progress);
    }
}
