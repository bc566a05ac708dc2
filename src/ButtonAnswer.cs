/*
 * Styles one answer button in the quiz: it sets the capitalised label and swaps background and
 * text colours to show the correct, incorrect, highlighted, normal or removed state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAnswer : MonoBehaviour
{

    public Text text;
    public Color colorCorrect;
    public Color colorIncorrect;
    public Color colorValidate;
    public Color colorNormal;
    public Color colorInteractable;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void setText(string t)
    {
        text.text = StringUtil.firtsCapital(t);
    }

    public void setCorrect()
    {
        GetComponent<Image>().color = colorCorrect;
    }

    public void setINCorrect()
    {
        GetComponent<Image>().color = colorIncorrect;
    }

    public void setValidate()
    {
        GetComponent<Image>().color = colorValidate;
    }

    /// <summary>
    /// Restores a button fully, including interactability, so a new question can undo a removed
    /// answer; the text goes back to the dark grey of the normal state.
    /// </summary>
    public void setNormal()
    {
        GetComponent<Button>().interactable = true;
        GetComponent<Image>().color = colorNormal;
        GetComponentInChildren<Text>().color = ColorUtil.hexToColor("323232");
    }

    public void setNormalInteractable()
    {
        GetComponent<Image>().color = colorNormal;
        GetComponentInChildren<Text>().color = ColorUtil.hexToColor("323232");
    }

    /// <summary>
    /// Marks an answer as removed; disabling it matters because the hint logic counts and picks
    /// only interactable buttons.
    /// </summary>
    public void setColorInteractable()
    {
        GetComponent<Button>().interactable = false;
        GetComponent<Image>().color = colorInteractable;
        GetComponentInChildren<Text>().color = ColorUtil.hexToColor("ffffff");
    }
}
