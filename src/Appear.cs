/*
 * Each time the object is enabled it jumps to its resting local position plus distance, waits
 * delay seconds, then eases back to rest with SmoothDamp in FixedUpdate.
 */
using UnityEngine;
using System.Collections;

public class Appear : MonoBehaviour
{
	public Vector3 distance;
	private Vector3 startPos;
	public float smoothTime = 0.5f;
	public float delay;
	private Vector3 velocity = Vector3.zero;
	private bool move;

	void Awake ()
	{
		startPos = transform.localPosition;
	}

	void OnEnable ()
	{
		transform.localPosition = startPos + distance;
		// Cleared first so a re-enabled object holds still until its new delay has passed.
		move = false;
		StartCoroutine (iMove (delay));
	}

	IEnumerator iMove (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		move = true;
	}

	void FixedUpdate ()
	{
		if (move) {
			transform.localPosition = Vector3.SmoothDamp (transform.localPosition, startPos, ref velocity, smoothTime);
		}
	}
}
