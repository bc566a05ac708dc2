/*
 * Language picker dialog: a grid of buttons, one per supported language, plus a button showing the
 * current language's flag and name. OnEnable wires each grid button by its index to the matching
 * entry of idiomes. Choosing one switches the app language, recolors the grid so the active
 * language stands out, reinitializes the speech speaker and refreshes the flag.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class DialogChangeLanguage : MonoBehaviour {

    public Button ButtonLanguage;
    public GameObject gridLayout;
    public Color colorActualLanguage;
    
    private Button[] buttons;
	/// <summary>
	/// Flags are looked up by the same index as idiomes, so both lists and the grid's child buttons
	/// must share one order.
	/// </summary>
	public List<Sprite> banderas = new List<Sprite>();
    public Text textIdioma;
    private List<idioma> idiomes = new List<idioma>() {
        new idioma("es", "Español"),
        new idioma("en", "English"),
        new idioma("fr", "Français"),
        new idioma("it", "Italiano"),
        new idioma("de", "Deutsch"),
        new idioma("pt", "Portugues"),
        new idioma("ru", "Pусский"),
        new idioma("hu", "Magyar"),
        new idioma("ca", "Català"),
        new idioma("ro", "Românesc"),
        new idioma("pl", "Polski"),
        new idioma("nl", "Nederlands"),
        new idioma("th", "ไทย"),
        new idioma("no", "Norsk")
    };

    void OnEnable() {
        buttons = gridLayout.GetComponentsInChildren<Button>();
        setFlag();
        // Listeners are cleared first so that re-enabling the object does not stack duplicate
        // handlers.
        ButtonLanguage.onClick.RemoveAllListeners();
        ButtonLanguage.onClick.AddListener(() => {
            showDialog();
        });
        for (int i = 0; i < buttons.Length; i++) {
            // The per-iteration copy gives each lambda its own index; capturing i would make every
            // button use the value i has after the loop.
            int iCopy = i;
            buttons[i].onClick.RemoveAllListeners();
            buttons[i].onClick.AddListener(() =>
            {
                setButtonAction(idiomes[iCopy].idiomaID);
            });
        }
    }

    public void showDialog() {
        // The dialog root is the grid's grandparent.
        gridLayout.transform.parent.parent.gameObject.SetActive(true);
        setButtonsColor();
    }

    /// <summary>
    /// Scans every entry; if the current language code matches none, the text and flag keep their
    /// previous values.
    /// </summary>
    public void setFlag() {
		for (int i = 0; i < idiomes.Count; i++) {
			if (idiomes[i].idiomaID.Equals(Idioma.getIdioma())) {
                textIdioma.text = idiomes[i].idiomaText;
				ButtonLanguage.GetComponent<Image>().sprite = banderas[i];
			}
		}
    }

    private void setButtonAction(string idioma) {
        Idioma.changeLanguageStatic(idioma);
        setButtonsColor();
        TextToSpeechZenberio.instance.inicializeSpeaker();
        Logs.info("changeIdioma() " + Idioma.getIdioma());
        setFlag();
    }

    void setButtonsColor()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            setButtonColor(buttons[i], idiomes[i].idiomaID);
        }
    }

    private void setButtonColor(Button b, string idioma) {
        if (idioma.Equals(Idioma.getIdioma()))
        {
            ColorUtil.setColorToButton(colorActualLanguage, b);
        } else {
            ColorUtil.setColorToButton(new Color(1, 1, 1, 1), b);
        }
    }

    public class idioma {
        public string idiomaID;
        public string idiomaText;

        public idioma(string idiomaID, string idiomaText) {
            this.idiomaID = idiomaID;
            this.idiomaText = idiomaText;
        }
    }
}
