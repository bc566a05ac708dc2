/*
 * Holds one quiz question row and turns it into a single semicolon-separated string for display.
 * shufleQuestion decodes only the question and the solution, shuffles the four answers and stores
 * them with the correct answer's new position in shufledQuestion. ToString gives the same fields
 * unshuffled.
 */
using System;
using System.Collections.Generic;


public class preguntes
{

    public String tema
    {
        get;
        set;
    }

    public int dificultat
    {
        get;
        set;
    }

    public String pregunta
    {
        get;
        set;
    }
    public String solucio
    {
        get;
        set;
    }

    public String resposta1
    {
        get;
        set;
    }

    public String resposta2
    {
        get;
        set;
    }

    public String resposta3
    {
        get;
        set;
    }

    public int tematrivial
    {
        get;
        set;
    }

    public int mida
    {
        get;
        set;
    }

    public String shufledQuestion
    {
        get;
        set;
    }

    public preguntes()
    {
    }

    /// <summary>
    /// Leaves tema, tematrivial and mida at their defaults.
    /// </summary>
    public preguntes(int d,String p, String s, String r1, String r2, String r3)
    {
        this.dificultat = d;
        this.pregunta = p;
        this.solucio = s;
        this.resposta1 = r1;
        this.resposta2 = r2;
        this.resposta3 = r3;
    }

    public override string ToString()
    {
        return String.Format("{0};{1};{2};{3};{4};{5}", this.dificultat, getDecode(this.pregunta.Trim()), getDecode(this.solucio.Trim()), this.resposta1, this.resposta2, this.resposta3);
    }

    public void shufleQuestion()
    {
        // Trim throws if pregunta or solucio is null.
        String question = String.Format("{0};{1};{2};{3};{4};{5}", this.dificultat, getDecode(this.pregunta.Trim()), getDecode(this.solucio.Trim()), this.resposta1, this.resposta2, this.resposta3);

        Logs.info("question : " + question);

        // Splitting assumes no field contains a semicolon; one inside a field would shift the
        // solution away from ans[2].
        String[] ans = question.Split(';');

        List<string> lrandom = new List<string>();
        lrandom.Add(ans[2].Trim());
        lrandom.Add(ans[3].Trim());
        lrandom.Add(ans[4].Trim());
        lrandom.Add(ans[5].Trim());

        StringUtil.shuffleList(lrandom);

        // The position is the zero-based index of the first match, e.g. a shuffle giving C, A, D,
        // B with A correct yields "1", so the string ends ";C;A;D;B;1".
        string correctanswerPosition = lrandom.IndexOf(ans[2].Trim()).ToString();
        Logs.info("Correct : " + ans[2] + " " + correctanswerPosition);

        shufledQuestion = ans[0] + ";" + ans[1] + ";" + lrandom[0] + ";" + lrandom[1] + ";" + lrandom[2] + ";" + lrandom[3] + ";" + correctanswerPosition;

    }


    public String getDecode(String txt)
    {
        return StringUtil.DecryptUsernamePassword(txt);
    }

}
