/*
 * Shows a rate-this-app prompt once the app has been launched at least 8 times and 2 days have
 * passed since the first recorded launch, unless the user already accepted. Counters live in
 * PlayerPrefs, and the static DialogNotification.shaMostrat flag keeps this prompt and the
 * notification dialog from both appearing in one session.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DialogRateUs : MonoBehaviour
{
    public GameObject body;
    private Button buttonRateNow;
    private Button buttonNoThanks;

    private int DAYS_UNTIL_PROMPT = 2;
    private int LAUNCH_UNTIL_PROMPT = 8;

    private readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    void Start()
    {
        if (!isDontShowAgain()) {
            upLaunchCount(); // Increments launch counter
            // A stored 0 means no first launch is recorded yet, so only the first counted launch
            // sets it.
            if (getFirtsLaunch() == 0)
            {
                saveFirtsLaunch(); // Sets First launch time
            }

            if (getLaunchCount() >= LAUNCH_UNTIL_PROMPT) {
                // With the defaults, a first launch at second T lets the prompt show from T +
                // 172800 on the 8th or a later counted launch.
                if (GetCurrentUnixTimestampSeconds() >= getFirtsLaunch() + daysToSeconds() && !DialogNotification.shaMostrat) {
                    DialogNotification.shaMostrat = true;
                    body.SetActive(true);
                    buttonRateNow = body.transform.Find("ImageBackground/Buttons/ButtonRateNow").GetComponent<Button>();
                    if (buttonRateNow != null) {
                        buttonRateNow.onClick.AddListener(() => {
                            dontShowAgain();
                            Util.goToRateThisApp();
                            body.SetActive(false);
                        });
                    }
                    buttonNoThanks = body.transform.Find("ImageBackground/Buttons/ButtonNoThanks").GetComponent<Button>();
                    if (buttonNoThanks != null) {
                        buttonNoThanks.onClick.AddListener(() => {
                            // Resetting the count requires 8 more launches before asking again,
                            // while the first-launch time stays, so the day condition is already
                            // met.
                            saveLaunchCount(0);
                            body.SetActive(false);
                        });
                    }
                }
            }
        }
    }

    public long GetCurrentUnixTimestampSeconds()
    {
        return (long)(DateTime.UtcNow - UnixEpoch).TotalSeconds;
    }

    void dontShowAgain()
    {
        // Once set, Start skips everything, including the launch counter.
        PlayerPrefs.SetInt("dontShowAgainRate2", 1);
    }

    bool isDontShowAgain()
    {
        return PlayerPrefs.GetInt("dontShowAgainRate2", 0) == 1;
    }

    void saveFirtsLaunch()
    {
        PlayerPrefs.SetFloat("FirtsLaunch", GetCurrentUnixTimestampSeconds());
    }

    float getFirtsLaunch()
    {
        return PlayerPrefs.GetFloat("FirtsLaunch", 0);
    }

    void upLaunchCount()
    {
        saveLaunchCount(getLaunchCount() + 1);
    }

    void saveLaunchCount(int count)
    {
        PlayerPrefs.SetInt("LaunchCount1", count);
    }

    int getLaunchCount()
    {
        return PlayerPrefs.GetInt("LaunchCount1", 0);
    }

    long daysToSeconds()
    {
        return DAYS_UNTIL_PROMPT * 24 * 60 * 60;
    }
}
