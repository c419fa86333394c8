/*
 * Switches the active localization language, but only when the named language exists.
 */
using UnityEngine;
using I2.Loc;

public class SetLanguage_M : MonoBehaviour { 
	
	public string _Language;

	void OnClick()
	{
		ApplyLanguage();
    }
   
    public void ApplyLanguage()
	{

		if (LocalizationManager.HasLanguage(_Language))
			LocalizationManager.CurrentLanguage=_Language; 
	}
}
