using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour {

    public float seconds;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(destroy());
    }

    IEnumerator destroy()
    {
        yield return new WaitForSeconds(seconds);
        Destroy(gameObject);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
