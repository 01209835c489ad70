/*
 * Fills a UILabel with a localized string looked up by key. The label type picks the string file,
 * System or Challenge, and the language comes from PlayerPrefs with English as the default. A new
 * MultiLanguageSupport is built for each lookup, so a language change shows up on the next update.
 * Start fills the label once, the UpdateLabel overloads refill it after changing the key or type,
 * and GetLabel returns a lookup without touching any label.
 */
using Facebook.MiniJSON;
using System.Collections;
using UnityEngine;

public class LabelManager : MonoBehaviour {

    public enum LabelType {System, Challenge};
	
	public string keyString;
    public LabelType lType;
    /// <summary>
    /// When false, an empty keyString leaves the label's current text in place instead of
    /// overwriting it.
    /// </summary>
    public bool acceptEmptyKeyString = true;

    private string stringContent;
    string language;
    MultiLanguageSupport mls;

    public LabelManager()
    {

    }

	// Use this for initialization
	void Start () {
		// The coroutine performs its lookup in its first step, so the label is filled on Start.
		StartCoroutine ("UpdateLabelCorutine");
	}

    public IEnumerator UpdateLabelCorutine()
    {
        string path = string.Empty;
        switch (lType)
        {
            case LabelType.System:
                path = "Strings/system";
                break;

            case LabelType.Challenge:
                path = "Strings/challenges";
                break;
        }

        UpdateLabelText(path);

        yield return null;
    }

    public void UpdateLabel()
    {
        string path = string.Empty;
        switch (lType)
        {
            case LabelType.System:
                path = "Strings/system";
                break;

            case LabelType.Challenge:
                path = "Strings/challenges";
                break;
        }

        UpdateLabelText(path);
    }

    public void UpdateLabel(string newKeyString)
    {
        keyString = newKeyString;
        string path = string.Empty;
        switch (lType)
        {
            case LabelType.System:
                path = "Strings/system";
                break;

            case LabelType.Challenge:
                path = "Strings/challenges";
                break;
        }

        UpdateLabelText(path);
    }

    public void UpdateLabel(string newKeyString, LabelType lt)
    {
        // Key and type are both replaced before the lookup, so later UpdateLabel calls reuse them.
        keyString = newKeyString;
        string path = string.Empty;
        lType = lt;
        switch (lType)
        {
            case LabelType.System:
                path = "Strings/system";
                break;

            case LabelType.Challenge:
                path = "Strings/challenges";
                break;
        }

        UpdateLabelText(path);
    }

    public void UpdateLabelWithPlaintext(string text)
    {
        gameObject.GetComponent<UILabel>().text = text;
    }

    private void UpdateLabelText(string path)
    {
        // Does nothing when the object has no UILabel; GetLabel is the way to read strings on such
        // objects.
        if(gameObject.GetComponent<UILabel>() != null){
            language = PlayerPrefs.GetString("ks_language", "English");
            mls = new MultiLanguageSupport(path , language);
            stringContent = mls.GetString(keyString);
            if (lType == LabelType.Challenge)
            {
                // Challenge strings carry COIN_ and STAR_ markers, which are removed before
                // display; for example, "COIN_Collect 10" becomes "Collect 10".
                stringContent = stringContent.Replace("COIN_", string.Empty);
                stringContent = stringContent.Replace("STAR_", string.Empty);
            }

            if (acceptEmptyKeyString)
            {
                gameObject.GetComponent<UILabel>().text = stringContent;
            }
            else
            { 
                if(keyString != string.Empty)
                    gameObject.GetComponent<UILabel>().text = stringContent;
            }
        }
    }


    public void SetLabelType(LabelType lt)
    {
        lType = lt;
    }

    public string GetLabel(string keyString)
    {
        // Uses this component's lType with the key passed in, and leaves the keyString field
        // unchanged.
        string path = string.Empty;
        switch (lType)
        {
            case LabelType.System:
                path = "Strings/system";
                break;

            case LabelType.Challenge:
                path = "Strings/challenges";
                break;
        }

        language = PlayerPrefs.GetString("ks_language", "English");
        mls = new MultiLanguageSupport(path, language);
        return mls.GetString(keyString);
    }

    public string GetLabel()
    {
        string path = string.Empty;
        switch (lType)
        {
            case LabelType.System:
                path = "Strings/system";
                break;

            case LabelType.Challenge:
                path = "Strings/challenges";
                break;
        }

        language = PlayerPrefs.GetString("ks_language", "English");
        mls = new MultiLanguageSupport(path, language);
        return mls.GetString(keyString);
    }
}
