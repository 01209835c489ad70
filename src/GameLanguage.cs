/*
 * Holds two static localized tables, system and challenge strings; updateLanguage reloads both
 * from Resources for the given language and sets the loaded flag, and initialize does the same
 * with currentLang, which defaults to Spanish.
 */
using UnityEngine;

//The encapsulation class for the language functions

[System.Serializable]
public class GameLanguage : MonoBehaviour
{	
	public static MultiLanguageSupport		gameLanguage;
	public static MultiLanguageSupport		challenges;

	public static string					currentLang 	= "Spanish";
	
	static bool	languagesLoaded;
	
	public virtual void OnAwake()
	{
	
	}
	
	public virtual void Start()
	{
	
	}
	
	public virtual void Update()
	{

	}
	
	public static void initialize()
	{
		updateLanguage(currentLang);
	}
	
	public static void updateLanguage( string newLang )
	{
		currentLang = newLang;
		
		gameLanguage = new MultiLanguageSupport("Strings/system", currentLang);
				
		challenges = new MultiLanguageSupport("Strings/challenges", currentLang);
			
		languagesLoaded = true;
	}

	
 	public static bool areLanguagesLoaded()
 	{
 		return languagesLoaded;
 	}
}
