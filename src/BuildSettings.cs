/*
 * Passes the banner flag to Banner and loads one localization text asset per language code from
 * Resources into the Localization component. It then sets the active language either from the
 * build setting or, for Multilang, from the device language with EN as fallback.
 */
using UnityEngine;


public class BuildSettings : MonoBehaviour
{
	public enum LanguageSettings
	{
		Multilang,
		Chinese   ,
		German    ,
		Spanish   ,
		French    ,
		Italian   ,
		Japanese  ,
		Korean    ,
		Polish    ,
		Portuguese,
		English
	}
	public LanguageSettings language;
	public bool banner;
	
	/// <summary>
	/// languages and sys_languages are parallel arrays in the same order as the enum after
	/// Multilang, so the enum value minus one indexes them.
	/// </summary>
	private string[] languages =     {"CH", "DE", "ES", "FR", "ITA", "JP", "KOR", "PL", "POR", "EN"};
	private SystemLanguage[] sys_languages ={SystemLanguage.Chinese, SystemLanguage.German, SystemLanguage.Spanish,
			                        SystemLanguage.French, SystemLanguage.Italian, SystemLanguage.Japanese, SystemLanguage.Korean,
			                        SystemLanguage.Polish, SystemLanguage.Portuguese, SystemLanguage.English};
	
	private void Awake()
	{
		Banner.hasBanner = banner;
		if(banner == true)
			Banner.EnableBanner();
		
		TextAsset[] languageFiles = new TextAsset[languages.Length];
		for(int i = 0; i < languages.Length; i++)
		{
			languageFiles[i] = (TextAsset)Resources.Load("Localization/" + languages[i], typeof(TextAsset));
			// A missing file is only logged; its slot stays null.
			if(languageFiles[i] == null)
				Debug.LogError("Localization file not found! language = " + languages[i]);
		}
		gameObject.GetComponent<Localization>().languages = languageFiles;

		switch(language)
		{
		case LanguageSettings.Multilang:
		{
			Localization.language = "EN";
			for(int i = 0; i < languages.Length; i++)
			{
				if (Application.systemLanguage == sys_languages[i])
				{
					Localization.language = languages[i];
				}
			}
			break;
		}
		default:
		{
			// For example, German (2) gives index 1, which is "DE".
			Localization.language = languages[(int)language - 1];
			break;
		}
		}
	}
}
