using UnityEngine;


/// <summary>
/// These are the scroll axes a GUI item allows; ScorllAll means both.
/// </summary>
public enum eScrollType{
	ScorllNone,
	ScorllVertical,
	ScorllHorizontal,
	ScorllAll
}

public enum eFadeConditions{
	NoFade,
	FadeInOnly,
	FadeOutOnly,
	FadeInAndOut
}

public enum eGUI_ITEM_TYPE
{
	Image,
	Text,
	Button
}
