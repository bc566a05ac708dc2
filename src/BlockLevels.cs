/*
 * Disables level-select buttons on enable for each of levels 2 to 6 whose open flag is not saved;
 * level 1 is never checked.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockLevels : MonoBehaviour {

    public Button buttonLevel1;

    public Button buttonLevel2;

    public Button buttonLevel3;

    public Button buttonLevel4;

    public Button buttonLevel5;

    public Button buttonLevel6;

    // Use this for initialization
    void OnEnable() {
        // Buttons are only switched off here, never on, so an unlocked level keeps the
        // interactable setting from the scene.
        if (!GamePref.isLevelOpen(2))
        {
            buttonLevel2.interactable = false;
        }

        if (!GamePref.isLevelOpen(3))
        {
            buttonLevel3.interactable = false;
        }

        if (!GamePref.isLevelOpen(4))
        {
            buttonLevel4.interactable = false;
        }

        if (!GamePref.isLevelOpen(5))
        {
            buttonLevel5.interactable = false;
        }

        if (!GamePref.isLevelOpen(6))
        {
            buttonLevel6.interactable = false;
        }
    }

    // Update is called once per frame
    void Update() {
    }
}
