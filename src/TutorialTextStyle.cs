/*
 * Restyles a tutorial label when stateManager.tutorialLaunched is false. With customStyle set, it
 * applies the configured font, size, colour, effect and line spacing, widens the label by 284 and
 * lifts the line limit. In both cases it moves the object to x 67.29.
 */
using UnityEngine;

public class TutorialTextStyle : MonoBehaviour {
    public StateManagerJS stateManager;
    public bool customStyle;
    public Font font;
    public UILabel label;
    public int fontSize;
    public Color fontColor;
    public UILabel.Effect effect;
    public int linespaceY;
    
    void Start () {
        if(!stateManager.tutorialLaunched){
            if(customStyle){
                label.trueTypeFont = font;
                label.fontSize=fontSize;
                // A maxLineCount of 0 allows any number of lines.
                label.maxLineCount = 0;
                label.width+=284;
                label.color = fontColor;
                label.effectStyle = effect;
                label.effectColor = Color.black;
                label.effectDistance = new Vector2(10.0f,10.0f);
                label.spacingY= linespaceY;
            }
            transform.localPosition = new Vector3(67.29f,transform.localPosition.y,transform.localPosition.z);
        }
    }
    
    public void Enable () {
        gameObject.SetActive(true);
    }
}
