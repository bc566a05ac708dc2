/*
 * Holds the colours that DialogDefault applies to dialogs placed two levels below it.
 */
using UnityEngine;

public class DialogDefaultColors : MonoBehaviour
{
	public Color colorBackgroundTransparent;
	public Color colorBackground;
	public Color colorTexts;
	public Color colorButtons;
	public Color colorButtonsText;
}
