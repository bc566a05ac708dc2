/*
 * Toggles a saved sound setting from a button and swaps the button's sprite between the on and off
 * images. Other code can read the setting through the static isSound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ComponentSo : MonoBehaviour {

	public Sprite soOn;
	public Sprite soOff;
	private const string SO = "ComponentSoss";
	
	private Button b;
	
	private void Start(){
		b = GetComponent<Button>();
		putSoundImage();
		
		b.onClick.AddListener(() => {
			saveSound(!isSound());
			putSoundImage();
		});
	}
	
	private void putSoundImage(){
		GetComponent<Image>().sprite = isSound() ? soOn : soOff;
	}
	
	private void saveSound(bool isSound){
		PlayerPrefs.SetInt(SO, isSound ? 1 : 0);
	}
	
	public static bool isSound(){
		// Sound counts as on until the player turns it off.
		return PlayerPrefs.GetInt(SO, 1) == 1;
	}
}
