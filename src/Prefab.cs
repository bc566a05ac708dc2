/*
 * Instantiates a prefab, parents it under the given canvas and returns the new instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Prefab : MonoBehaviour 
{
	public static GameObject create(GameObject prefab, GameObject canvas){
		GameObject g = Instantiate (prefab) as GameObject;
		g.transform.SetParent (canvas.transform);
		return g;
	}
}
