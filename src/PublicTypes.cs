/*
 * Enumerations for popup kinds, ad change patterns, color modes and page flip direction.
 */
using UnityEngine;


public enum PopType
{
	justOK, quitCheck, initialTutorial, goToMain, tutCheck, showPaid, ending
}

public enum AdsType
{
	inc, dec, incdec, rand, nochan, decinc				// inc가 default
}

public enum ColorType 
{ 
	color1, color2, fullColor
}


public enum FlipMode
{
	RightToLeft,
	LeftToRight
}
