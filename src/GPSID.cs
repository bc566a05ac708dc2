/*
 * Holds string constants in two groups, six achievement IDs and six leaderboard IDs, one for each
 * curso name from primer to sexto; the class only declares them, so every reader sees the same
 * fixed text.
 */
using UnityEngine;

public static class GPSID {

    // achievement
    public const string achievement_tercer_curso_aprobado = "YOUR_ACHIEVEMENT_ID_TERCER_CURSO";
    public const string achievement_cuarto_curso_aprobado = "YOUR_ACHIEVEMENT_ID_CUARTO_CURSO";
    public const string achievement_primer_curso_aprobado = "YOUR_ACHIEVEMENT_ID_PRIMER_CURSO";
    public const string achievement_segundo_curso_aprobado = "YOUR_ACHIEVEMENT_ID_SEGUNDO_CURSO";
    public const string achievement_quinto_curso_aprobado = "YOUR_ACHIEVEMENT_ID_QUINTO_CURSO";
    public const string achievement_sexto_curso_aprobado = "YOUR_ACHIEVEMENT_ID_SEXTO_CURSO";

    // leaderboard
    public const string leaderboard_exmenes_de_quinto_curso_aprobados = "YOUR_LEADERBOARD_ID_QUINTO_CURSO";
    /// <summary>
    /// Like the achievements above, the leaderboard constants are not in curso order, so match them
    /// by name, not by position.
    /// </summary>
    public const string leaderboard_exmenes_de_primer_curso_aprobados = "YOUR_LEADERBOARD_ID_PRIMER_CURSO";
    public const string leaderboard_exmenes_de_segundo_curso_aprobados = "YOUR_LEADERBOARD_ID_SEGUNDO_CURSO";
    public const string leaderboard_exmenes_de_tercer_curso_aprobados = "YOUR_LEADERBOARD_ID_TERCER_CURSO";
    public const string leaderboard_exmenes_de_cuarto_curso_aprobados = "YOUR_LEADERBOARD_ID_CUARTO_CURSO";
    public const string leaderboard_exmenes_de_sexto_curso_aprobados = "YOUR_LEADERBOARD_ID_SEXTO_CURSO";
}
