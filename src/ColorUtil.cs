/*
 * Converts colors to and from hex strings and paints Unity UI buttons and images. Single-color
 * button styling derives the highlight and pressed shades by darkening the base color. Every
 * button path ends in setColorsToButton, which writes the four states through a copied ColorBlock.
 */
using UnityEngine;
using System;
using System.Globalization;
using UnityEngine.Events;
using UnityEngine.UI;

public class ColorUtil {

	public static string colorToHex (Color32 color)
	{
		// Each byte becomes two uppercase hex digits and alpha is dropped, so opaque red gives
		// "FF0000".
		string hex =
			color.r.ToString ("X2") +
			color.g.ToString ("X2") +
			color.b.ToString ("X2");
		return hex;
	}

	public static Color hexToColor (string hex)
	{
		hex = hex.Replace ("0x", "");//in case the string is formatted 0xFFFFFF
		hex = hex.Replace ("#", "");//in case the string is formatted #FFFFFF
		byte a = 255;//assume fully visible unless specified in hex
		// Needs at least six hex digits after the prefixes are stripped; shorter strings make
		// Substring throw and non-hex digits make Parse throw.
		byte r = byte.Parse (hex.Substring (0, 2), NumberStyles.HexNumber);
		byte g = byte.Parse (hex.Substring (2, 2), NumberStyles.HexNumber);
		byte b = byte.Parse (hex.Substring (4, 2), NumberStyles.HexNumber);
		//Only use alpha if the string has enough characters
		if (hex.Length == 8) {
			a = byte.Parse (hex.Substring (6, 2), NumberStyles.HexNumber);
		}
		return new Color32 (r, g, b, a);
	}

	public static void setColorToButton (string colorHex, Button b)
	{
		setColorToButton (hexToColor (colorHex), b);
	}

	public static void setColorToButton (Color c, Button b)
	{
		// Highlight is 0.04 darker and pressed is 0.22 darker on each channel, so a 0.5 grey gives
		// 0.46 and 0.28; disabled reuses the base color.
		setColorsToButton (c, 
		                   new Color (c.r - 0.04F, c.g - 0.04F, c.b - 0.04F, c.a), 
		                   new Color (c.r - 0.22F, c.g - 0.22F, c.b - 0.22F, c.a), 
		                   c, 
		                   b);
	}

	public static void setButtonTransparent (Button b)
	{
		Color c = new Color (1, 1, 1, 0);
		setColorsToButton (c, c, c, c, b);
	}

	public static void setImageTransparent (Image i)
	{
		Color c = new Color (1, 1, 1, 0);
		i.color = c;
	}

	public static void setImageVisible (Image i)
	{
		Color c = new Color (1, 1, 1, 1);
		i.color = c;
	}

	public static void setColorsToButton (Color nc, Color hc, Color pc, Color dc, Button b)
	{
		// ColorBlock is a struct, so the modified copy must be assigned back for the change to
		// take effect.
		ColorBlock cb = b.colors;
		cb.normalColor = nc;
		cb.highlightedColor = hc;
		cb.pressedColor = pc;
		cb.disabledColor = dc;
		b.colors = cb;
	}
}
