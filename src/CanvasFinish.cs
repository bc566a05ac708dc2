/*
 * Shows the result of a run using the static correct and incorrect counts from CanvasGame. Seven
 * or more correct answers unlock the next game mode, raise the best score by one and play a coin
 * animation worth ten coins; fewer answers only hide the coin pack. The reward is banked in
 * OnDisable, and the best score is reported to the leaderboard either way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CanvasFinish : MonoBehaviour {

    public Text textCoins;
    public Text textCorrectes;
    public Text textIncorreces;
    public Text textCompleto;
    public Text textExamensAprovats;

    public GameObject coinEffectPref;
    public GameObject coinsNewCoins;
    public GameObject coinsUpMeter;
    public GameObject paquetCoin;
    public Text textCoinDown;

    private int finishCoins;

    private int coinsToUp = 10;

    public Sprite temaCiencia;
    public Sprite temaLiteratura;
    public Sprite temaHistoria;
    public Sprite temaEntreteniment;
    public Sprite temaGeografia;
    public Sprite temaEsports;

    public Image imageTema;

    void OnDisable()
    {
        // Tops the balance up to finishCoins: with 50 coins at a pass, finishCoins is 60 and, if
        // nothing was added meanwhile, upCoins receives 10.
        CoinsHelper.upCoins(finishCoins - CoinsHelper.getCoins());
        finishCoins = 0;
    }

    // Use this for initialization
    void OnEnable () {
        imageTema.sprite = getSpriteTema(GamePref.getGameMode());

        Logs.info("GamePref.getGameMode() " + GamePref.getGameMode());

        textCorrectes.text = CanvasGame.countCorrectes.ToString();
        textIncorreces.text = CanvasGame.countInCorrectes.ToString();

        if (CanvasGame.countCorrectes >= 7)
        {
            GamePref.saveLevelOpen();
            textCompleto.text = Idioma.getText("examen_aprobado");

            // saveBestScore stores only larger values, so this always writes the current best plus
            // one for this mode and language.
            GamePref.saveBestScore(GamePref.getBestScore() + 1);

            finishCoins = CoinsHelper.getCoins() + coinsToUp;
            textCoins.text = "+" + coinsToUp;
            StartCoroutine(createCoinsEffect());
        }
        else
        {
            textCompleto.text = Idioma.getText("examen_suspendido");

            paquetCoin.SetActive(false);
        }

        textExamensAprovats.text = GamePref.getBestScore().ToString();

        PlayGames.reportScore(GamePref.getBestScore());
        PlayGames.unlockArchievement();

    }

    /// <summary>
    /// Waits one second, then spawns one coin effect per coin every 0.1 s at coinsNewCoins, each
    /// flying toward coinsUpMeter; the whole run takes about 2.2 s and ends with the coin pack
    /// hidden.
    /// </summary>
    IEnumerator createCoinsEffect()
    {
        Transform t = coinsNewCoins.transform;
        yield return new WaitForSeconds(1);
        for (int i = 0; i < coinsToUp; i++)
        {
            GameObject prefab = Instantiate(coinEffectPref) as GameObject;
            prefab.transform.SetParent(t);
            prefab.transform.localScale = t.localScale;
            prefab.transform.position = t.position;
            CoinEffect coinEffect = prefab.GetComponent<CoinEffect>();
            coinEffect.endGameObject = coinsUpMeter;
            coinEffect.textDown = textCoinDown;
            coinEffect.StartLerping();
            yield return new WaitForSeconds(0.1f);

        }

        yield return new WaitForSeconds(0.2f);
        paquetCoin.SetActive(false);
    }

    public void openLeaderBoard()
    {
        PlayGames.showLeaderBoardGameMode();
    }

    public void openAchivements()
    {
        PlayGames.showArchivementsStatic();
    }

    public void sharePoints()
    {
        Util.share(Idioma.getText("compartir_punts").Replace("#appname", Application.productName));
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

        // Unknown modes, including the default 0, fall back to the sports sprite here.
        return this.temaEsports;
    }

    public void buttonClickSiguiente()
    {
        // The stored game mode number is passed straight through as the scene to open.
        SceneManagerZenberio.goToScene(GamePref.getGameMode());
    }
}
