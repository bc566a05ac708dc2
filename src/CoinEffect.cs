/*
 * Flies one coin from where it starts to a target object over a set time. It lowers a "+n" counter
 * label when it starts, and on arrival it adds one saved coin and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinEffect : MonoBehaviour {


	internal bool isLerping;
	private Vector3 _startPosition;
	private Vector3 _endPosition;
	internal GameObject endGameObject;
	private float _timeStartedLerping;
	internal float timeTakenDuringLerp = 0.2f;
	internal Text textDown;

	public void StartLerping() {
		isLerping = true;
		_timeStartedLerping = Time.time;

		_startPosition = transform.position;
		_endPosition = endGameObject.transform.position;

		// The plus sign is stripped before parsing, so "+3" becomes 2 and shows "+2"; when the
		// count reaches 0 the label is cleared.
		int up = int.Parse (textDown.text.Replace("+", string.Empty).Trim()) - 1;
		textDown.text = up == 0 ? string.Empty : "+" + up;

	}

	private void FixedUpdate() {
		if (isLerping)
		{
			float timeSinceStarted = Time.time - _timeStartedLerping;
			// With a 0.3 s lerp, 0.15 s elapsed gives 0.5, halfway; Vector3.Lerp clamps values
			// above 1 to the end position.
			float percentageComplete = timeSinceStarted / timeTakenDuringLerp;
			transform.position = Vector3.Lerp (_startPosition, _endPosition, percentageComplete);

			if (percentageComplete >= 1.0f)
			{
				isLerping = false;
				CoinsHelper.upCoins (1);
				Destroy (gameObject);
			}
		}
	}
}
