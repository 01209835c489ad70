using UnityEngine;
using System.Xml;
using System.Collections;

//THe main class for the language functions that can be called from anywhere (kind of a header file for function and variables)

[System.Serializable]
public class MultiLanguageSupport
{

	Hashtable strings;
	
	public MultiLanguageSupport(string path, string language)
	{
		 setLanguage(path, language);
	}
	
	public virtual void setLanguage(string path, string language)
	{
		var	xml 	= new XmlDocument();
		// No resolver, so external entities or DTDs in the bundled XML are not fetched.
		xml.XmlResolver = null;
		var data 	= Resources.Load(path) as TextAsset;
 
	  	// Throws if the resource at path is missing, because Resources.Load then yields null.
	  	xml.LoadXml(data.text);
 		 
 		strings = new Hashtable();
		
		// An unknown language leaves the table empty, so every later GetString returns an empty
		// string.
		var	xmlLang = xml.DocumentElement[language];
		if(xmlLang != null)
		{
			foreach( XmlNode stringTag in xmlLang)
			{			
			//Get the 'name' attribute
				var element = stringTag as XmlElement;
					
				var name = element.GetAttribute("name");					
				// Hashtable.Add throws on a repeated name attribute within one language block.
				strings.Add(name, element.InnerText);
			}
		}
		else
		{
			Debug.LogError("The specified language does not exist: " + language);
		}
		
		 		
	}
	

	public virtual string GetString(string name)
	{
		string returnval;

		if(strings.ContainsKey(name))
		{
			string s = strings[name] as string;
							
			// Turns the literal two-character sequence backslash-n from the XML into a real
			// newline.
			returnval = s.Replace("\\n", "\n");
		}
		else{
			Debug.Log("The specified string does not exist: " + name);
			// Callers use the empty string as an end marker, as countChallenges does.
			returnval = string.Empty;		
		}
		
		return returnval;
	}
}
