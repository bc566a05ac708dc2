/*
 * Loads the scene named in SceneName when a pointer is released over this UI element.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonPressEventTrigger : UIBehaviour, IPointerUpHandler
{

	public string SceneName = "Shop";

	public void OnPointerUp(PointerEventData eventData){
		SceneManagerZenberio.openSceneStatic (SceneName);
	}
}
