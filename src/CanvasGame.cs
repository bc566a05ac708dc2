/*
 * Runs one question of a ten-question run per scene load. Start loads a question for the saved
 * level by splitting the database string on semicolons into the question, four answers and the
 * correct index. A tap or a timer timeout runs finishGame, which blinks a button, scores the
 * answer, then either saves the next level and reloads the game scene or opens the finish scene at
 * level 10. The static counters carry across those reloads and are reset only when a scene starts
 * at level 1. Each of the two paid helps costs 20 coins.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CanvasGame : MonoBehaviour
{

    #region attributes

    private Timer timer;
    public Text textCoinsAjuda;
    public Text textQuestion;
    public Text textNivell;
    public Text textCorrectes;
    public Text textInCorrectes;

    public ButtonAnswer buttonAnswer1;
    public ButtonAnswer buttonAnswer2;
    public ButtonAnswer buttonAnswer3;
    public ButtonAnswer buttonAnswer4;

    private int correctAnswer;

    private int nivellMax = 10;

    private int priceAjuda = 20;

    public Sprite temaCiencia;
    public Sprite temaLiteratura;
    public Sprite temaHistoria;
    public Sprite temaEntreteniment;
    public Sprite temaGeografia;
    public Sprite temaEsports;

    public Image ImageCircle;
    public Image imageTema;

    public AudioSource audioSource;
    public AudioClip audioCorrect;
    public AudioClip audioIncorrect;

	#endregion attributes

	#region -- Variable declaration ------------------					

    public static int countCorrectes = 0;
    public static int countInCorrectes = 0;

    /// <summary>
    /// Set once a result is being shown, so Update stops calling finish on timeout.
    /// </summary>
    private bool enterFinish = false;

    private bool esCorrecte = false;
    /// <summary>
    /// True while an answer may be taken; finishGame clears it for its run and sets it back before
    /// loading the next scene.
    /// </summary>
    internal bool isGameOver = true;
    internal string paraula = string.Empty;  

	#endregion -- Variable declaration -----------------

	#region -- Init -----------------					

	void Start () {
        timer = GetComponent<Timer>();
        timer.enabled = true;
        timer.startTime();

        // Level 1 starts a new run, so the counts from the previous run are cleared.
        if (GamePref.getNivell() == 1)
        {
            countCorrectes = 0;
            countInCorrectes = 0;
        }

        textNivell.text = GamePref.getNivell() + "/" + nivellMax;

        Util.screenOn();

        setPoints();

        isGameOver = true;

        getNewPregunta();
	}

    private void getNewPregunta()
    {
        int gameMode = GamePref.getGameMode();

        DataBaseAccess.GetQuestion(GamePref.getNivell());

        // Fields 2 to 5 fill buttons 0 to 3, and field 6 is read as the index that getButton maps,
        // so 2 selects the third button.
        string[] values = DataBaseAccess.getPreguntaActual().Split(';');

        textQuestion.text = StringUtil.firtsCapital(values[1]);

        buttonAnswer1.setText(values[2]);
        buttonAnswer2.setText(values[3]);
        buttonAnswer3.setText(values[4]);
        buttonAnswer4.setText(values[5]);

        correctAnswer = int.Parse(values[6]);

        imageTema.sprite = getSpriteTema(gameMode);
    }

    void OnDisable()
    {
        Util.screenOff();
    }

	#endregion -- Init -----------------

	#region -- Updater -----------------

	// Update is called once per frame
	void Update () {
        // enterFinish makes a timeout call finish at most once per scene, however many frames
        // isTimeFinish reads true, and not at all once an answer has been tapped.
        if (timer.isTimeFinish && !enterFinish)
        {
            enterFinish = true;
            finish();
        }
	}

    internal void correctSound()
    {
        GetComponent<AudioSource>().Play();
    }

    public void finish()
    {
        isGameOver = true;
        StartCoroutine(finishGame(-1));
    }

    /// <summary>
    /// Handles a tap on button num, or a timeout when num is -1. The isGameOver guard lets only the
    /// first call through. That call locks all four buttons and blinks one button twice over 1.5 s.
    /// It then shows green for a right answer, or red plus the real answer in green, pauses the
    /// timer, and after one more second advances the level or finishes.
    /// </summary>
    public IEnumerator finishGame(int num)
    {
        if (isGameOver)
        {
            isGameOver = false;
            enterFinish = true;
            Logs.info("correctAnswer " + (num == correctAnswer));
            esCorrecte = num == correctAnswer;
            for (int i = 0; i < 4; i++)
            {
                getButton(i).GetComponent<Button>().interactable = false;
            }

            // A timeout has no chosen button, so the correct one is blinked instead; esCorrecte
            // was computed before this swap, so the timeout is judged with -1.
            if (num == -1)
            {
                num = correctAnswer;
            }

            float time = 0.3f;

            yield return new WaitForSeconds(time);
            getButton(num).setValidate();
            yield return new WaitForSeconds(time);
            getButton(num).setNormalInteractable();
            yield return new WaitForSeconds(time);
            getButton(num).setValidate();
            yield return new WaitForSeconds(time);
            getButton(num).setNormalInteractable();
            yield return new WaitForSeconds(time);

            if (esCorrecte)
            {
                countCorrectes++;
                if (ComponentSo.isSound())
                {
                    audioSource.clip = audioCorrect;
                    audioSource.Play();
                }
                getButton(num).setCorrect();
            }
            else
            {
                countInCorrectes++;
                if (ComponentSo.isSound())
                {
                    audioSource.clip = audioIncorrect;
                    audioSource.Play();
                }
                // After a timeout, num already equals correctAnswer, so the red set here is
                // replaced by green on the next line.
                if (num >= 0)
                {
                    getButton(num).setINCorrect();
                }
                getButton(correctAnswer).setCorrect();
            }

            timer.pause();

            setPoints();

            yield return new WaitForSeconds(1);

            isGameOver = true;

            // At level 10 the run ends; otherwise the same scene reloads with the level raised by
            // one.
            if (nivellMax == GamePref.getNivell())
            {
                FullBanner.showInterstitial();
                SceneManagerZenberio.openSceneStatic("FinishGameScene");
            }
            else
            {
                GamePref.saveNivell(GamePref.getNivell() + 1);
                SceneManagerZenberio.openSceneStatic(SceneManagerZenberio.GameScene);
            }
        }
    }

    private void setPoints()
    {
        textCorrectes.text = countCorrectes.ToString();
        textInCorrectes.text = countInCorrectes.ToString();
    }

    public void buttonClick(int num)
    {
        StartCoroutine(finishGame(num));
    }

    /// <summary>
    /// Positions 0 to 2 pick the first three buttons; any other value, 3 or not, yields the fourth.
    /// </summary>
    public ButtonAnswer getButton(int pos)
    {
        switch (pos)
        {
            case (0): return buttonAnswer1;
            case (1): return buttonAnswer2;
            case (2): return buttonAnswer3;
        }

        return buttonAnswer4;
    }

    public Sprite getSpriteTema(int pos)
    {
        switch (pos)
        {
            case (GamePref.TEMA_1_CIENCIA): return this.temaCiencia;
            case (GamePref.TEMA_2_ARTE_LITERATURA): return this.temaLiteratura;
            case (GamePref.TEMA_3_HISTORIA): return this.temaHistoria;
            case (GamePref.TEMA_4_ENTRETENIMIENTO): return this.temaEntreteniment;
            case (GamePref.TEMA_5_GEOGRAFIA): return this.temaGeografia;
            case (GamePref.TEMA_6_ESPORTS): return this.temaEsports;
        }

        return this.temaCiencia;
    }

    /// <summary>
    /// Costs 20 coins and removes two wrong answers, but only while more than two buttons are
    /// interactable. After an earlier use two remain, and while an answer is being scored none do,
    /// so the toast is shown instead.
    /// </summary>
    public void buttonClickHelp50()
    {
        if (CoinsHelper.haveCoins(priceAjuda))
        {
            int repostes = getNumRespostesVisibles();
            if (repostes > 2)
            {
                CoinsHelper.downCoins(priceAjuda);

                // Each call picks among the wrong answers still enabled, so the two calls remove
                // different ones: with four visible, the first picks from 3 and the second from 2,
                // leaving the correct answer plus one wrong.
                treureRepostesIncorrectes();
                treureRepostesIncorrectes();
            }
            else
            {
                Util.showToast(this, Idioma.getText("nomes_pots_utilizar_un_cop_aquest_comodi"), 1.5f);
            }
        }
        else
        {
            Util.showToast(this, Idioma.getText("no_coins"), 1.5f);
        }
    }

    private int getNumRespostesVisibles()
    {
        int repostes = 0;
        for (int i = 0; i < 4; i++)
        {
            if (getButton(i).GetComponent<Button>().interactable)
            {
                repostes++;
            }
        }
        return repostes;
    }

    private void treureRepostesIncorrectes()
    {
        List<int> arrayButtons = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            if ((correctAnswer != i)
                && getButton(i).GetComponent<Button>().interactable)
            {
                arrayButtons.Add(i);
            }
        }
        
        // Random.Range with int bounds excludes the upper bound, so every index is valid. The list
        // is not empty here because the only caller needs all four answers enabled, three of them
        // wrong.
        int num = arrayButtons[Random.Range(0, arrayButtons.Count)];

        Logs.warn("la resposta correcte " + correctAnswer + " trec la resposta " + num);

        getButton(num).setColorInteractable();
    }

    /// <summary>
    /// Swaps in another question at the same level for 20 coins and re-enables all four answers,
    /// which undoes a 50/50 hint. The timer is not touched. It does nothing once an answer is tapped.
    /// </summary>
    public void buttonClickNewPregunta()
    {
        if (!isGameOver)
        {
            return;
        }
        if (CoinsHelper.haveCoins(priceAjuda))
        {
            CoinsHelper.downCoins(priceAjuda);
            getNewPregunta();
            getButton(0).setNormal();
            getButton(1).setNormal();
            getButton(2).setNormal();
            getButton(3).setNormal();
        }
        else
        {
            Util.showToast(this, Idioma.getText("no_coins"), 1.5f);
        }
    }

    public void buttonClickReportQuestion()
    {
        // The email lists the text of the earlier question first, then the current one; the
        // current question needs at least two fields.
        string[] questionOld = DataBaseAccess.getPreguntaActual2().Split(';');

        string[] questionOld2 = DataBaseAccess.getPreguntaActual().Split(';');

        // Before any earlier question was saved, questionOld holds one empty field.
        Util.SendEmail("2- " + (questionOld.Length > 1 ? questionOld[1] : string.Empty) + "\r\n\r\n1- " + questionOld2[1] + "\r\n");
    }

    #endregion -- Updater -----------------

}
