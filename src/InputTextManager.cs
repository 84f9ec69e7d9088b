using UnityEngine;
using System.Text;

/// <summary>
/// Player name text field. It filters the stored name on each GUI pass and writes the result back
/// to gameManager.
/// </summary>
public class InputTextManager : MonoBehaviour {

	public GUISkin myskin;
	public bool numberOnly;
	public bool stringOnly;
	public bool numberorStringOnly;
	public string textFieldValue = string.Empty;
	public StringBuilder textFieldTemp;
	public Rect Pos;
	public int maxLetter;
	public static InputTextManager instance;
	public Font ipadFont;
	public Font ipodFont;
	public Font ipad3Font;
	
	
	
	public void Start()
	{	
		textFieldValue = gameManager.instance.PlayerName;

		// The font is chosen by screen height in pixels. At a height of exactly 320, between 321
		// and 479, or between 1001 and 1200, the skin keeps its fonts.
		if(Screen.height==320)
		{

		}
		else if (Screen.height >=480 && Screen.height<=600)
		{
			myskin.font = ipodFont;
			myskin.textField.font = ipodFont;
		}
		else if (Screen.height > 600 && Screen.height <=720)
		{
			myskin.font = ipodFont;
			myskin.textField.font = ipodFont;
		}
		else if (Screen.height > 720 && Screen.height <= 1000)
		{
			myskin.font = ipadFont;
			myskin.textField.font = ipadFont;
		}
		else if (Screen.height > 1000 && Screen.height <=1200)
		{
		}
		else
		{
			myskin.font = ipad3Font;
			myskin.textField.font = ipad3Font;
			myskin.label.font = ipad3Font;
			
		}
		
		
		// The instance is set only at the end of Start, so it stays null before this object's
		// first Start.
		instance = this;
	}
	
	public void OnGUI()
	{
		GUI.skin = myskin;
		// Characters are kept, once each, when any enabled filter matches them. With none on, the
		// field empties on the next pass. For example, "ab1" with digits only becomes "1".
		textFieldTemp =  new StringBuilder();
		foreach(char c in textFieldValue)
		{
			if( numberOnly && char.IsDigit(c)) // for Digits
				textFieldTemp.Append(c);
			else if(stringOnly && char.IsLetter(c)) // for Strings
				textFieldTemp.Append(c);
			else if(numberorStringOnly && char.IsLetterOrDigit(c)) // for Both Digit and String like Password
				textFieldTemp.Append(c);
		}
		
		// The rect is built from screen fractions and widened by 5 pixels on each side. maxLetter
		// caps how many characters can be typed.
		textFieldValue = GUI.TextField(new Rect((Pos.x * Screen.width)-5,(Pos.y*Screen.height),(Pos.width * Screen.width) + 10,(Pos.height * Screen.height)),textFieldTemp+string.Empty, maxLetter);
		// The name is written back on every OnGUI event, so gameManager always holds the filtered
		// text as of the previous pass.
		gameManager.instance.PlayerName = textFieldValue;


}
}
