using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public int timeSeconds = 200;
	internal float minutes;
	internal float seconds;
	internal float miliseconds;
     
	internal bool isTimeFinish;
	/// <summary>
	/// if YES, show Time in only Seconds not to minutes
	/// </summary>
	private bool isSeconds = true;
	 
	internal bool isPauseTime;
	public Text textTime;

	public Image timeBar;
	private bool isUpgradeBar = false;

	void Awake() {
		isTimeFinish = false;
		pause();
	}

	private bool changecolor = true;
	/// <summary>
	/// If changecolor is True the TimeBar changes to Red
	/// to alert the user when it gets to 10%
	/// </summary>
	private string redColor = "FF7676";

	void Update() {

		
		if (!isPauseTime) {
			if (miliseconds <= 0) {
				
				if (!isSeconds && seconds <= 0) {
					minutes--;
					seconds = 59;
				} else if (seconds >= 0) {
					seconds--;
				}
				
				miliseconds = 100;
			}
			
			
			miliseconds -= (Time.deltaTime) * 100;
			
			
			setTimetoText();
		}
		
		
		if (seconds < 0 && !isTimeFinish) {
						isTimeFinish = true;
						if (textTime != null) {
								if (isSeconds) {
										textTime.text = "00";
								} else {
										textTime.text = "00:00:00";
								}
						
			}
		}
	}
     
	public void resetTime() {
		isTimeFinish = false;
		if (!isSeconds) {
			
			minutes = timeSeconds / 60;
			seconds = timeSeconds % 60;
		}else {
			
			seconds = timeSeconds;
		}
		miliseconds=0;
		setTimetoText();
	}
     
	private void setTimetoText()
    {
		if (textTime != null) {
			if (isSeconds) {
				
				textTime.text = string.Format ("{0:00}", seconds);
			} else {
				
				textTime.text = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, Mathf.Abs ((int)miliseconds));
			}
		}

		if (timeBar != null) {
			if(isUpgradeBar){
				timeBar.fillAmount = (timeSeconds-(seconds + Mathf.Abs((int)miliseconds)/100f))/timeSeconds;
				changeColor(timeBar.fillAmount>0.9f);
			}else{
				timeBar.fillAmount = (seconds + Mathf.Abs((int)miliseconds)/100f)/timeSeconds;
				changeColor(timeBar.fillAmount<0.1f);
			}
		}
	}




	/// <summary>
	/// Changes the color of TimeBar.
	/// </summary>
	private void changeColor(bool isTimeBarAmaout){
		if (changecolor && isTimeBarAmaout) {
			changecolor =false;
			timeBar.GetComponent<Image>().color = ColorUtil.hexToColor(redColor);
		}
	}

    /// <summary>
    /// Gets the seconds to finish.
    /// </summary>
    /// <returns>The seconds to finish.</returns>
    public int getSecondsToFinish()
    {
        return (int)(timeSeconds - (minutes * 60 + seconds));
    }

	/// <summary>
	/// Gets the miliseconds to finish.
	/// </summary>
	/// <returns>The miliseconds to finish.</returns>
	public int getMilisToFinish()
	{
		return getSecondsToFinish ()*1000 - (int)miliseconds*10;
	}


	/// <summary>
	/// Ups the time.
	/// </summary>
	/// <param name="secondsUp">Seconds up.</param>
	public void upTime(int secondsUp) {
		seconds += secondsUp;
		if (!isSeconds) {
			if (seconds > 60) {
				minutes += seconds / 60;
				seconds %= 60;
			}
		}
		
	}

	public void startTime (){
		resetTime ();
		StartCoroutine (quitPause());
	}

	public void pause(){
		isPauseTime = true;
	}
     
	public IEnumerator quitPause(){
		 
		yield return new WaitForSeconds(0.1f);
		isPauseTime = false;
	}

	public void setBarColor (Color c) {
		timeBar.color = c;
	}

	public void setBackgroundColor (Color c) {
		timeBar.GetComponentsInChildren<Image>()[1].color = c;
	}
}
