/*
 * Drives a menu button sprite. Start initializes GameLanguage, records the local x and y, then
 * polls every 0.1 s until the languages are loaded. Update pins the button to those recorded
 * coordinates each frame. The touch handlers grow it to 1.2 scale while pressed and restore it on
 * release or exit. On release, keyString picks the action: load the race scene, send logoutFB to
 * the main camera, or trigger the animators to slide between the menu and the challenge list.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class IconButtonScript : MonoBehaviour
{
    public string keyString;
    public Color color;
    public Animator challengeListAnimator;
    public Animator cameraAnimator;
    public Animator menuAnimator;
    /// <summary>
    /// While this is true, which is set through setAsInstance, every touch handler does nothing.
    /// </summary>
    private bool isInstance;
    private SpriteRenderer button;
    private float initialX;
    private float initialY;

    public virtual IEnumerator Start()
    {
        button = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
        GameLanguage.initialize();
        // Captured before the language wait, so Update has the rest position from the first frame
        // on.
        initialX = transform.localPosition.x;
        initialY = transform.localPosition.y;
        
        while (!GameLanguage.areLanguagesLoaded())
        {
            yield return new WaitForSeconds(0.1f);
            Debug.Log(RuntimeServices.op_Addition("Waiting for languages to be loaded on path: ",
                Application.dataPath));
        }
    }

    public virtual void SetInit()
    {
    }

    public virtual void Update()
    {
        Vector3 v = transform.localPosition;
        v.x = initialX;
        transform.localPosition = v;

        Vector3 v2 = transform.localPosition;
        v2.y = initialY;
        transform.localPosition = v2;
    }

    public virtual void OnTouchDown()
    {
        if ((!isInstance))
            transform.localScale = new Vector3(1.2f, 1.2f, 1);
    }

    public virtual IEnumerator OnTouchUp()
    {
        if ((!isInstance))
        {
            transform.localScale = new Vector3(1, 1, 1);
            string key = keyString;
            if (key == "play")
            {
                Application.LoadLevel("Panda 2 - Race");
            }
            else if (key == "settings")
            {
                Camera.main.SendMessage("logoutFB");
            }
            else if (key == "challenges")
            {
                cameraAnimator.SetTrigger("Right");
                menuAnimator.SetTrigger("Left");
                // The half-second pause lets the camera and menu start moving before the challenge
                // list enters; the back key fires its three triggers without a pause.
                yield return new WaitForSeconds(0.5f);
                challengeListAnimator.SetTrigger("Enter");
            }
            else if (key == "top_scores")
            {
            }
            else if (key == "back")
            {
                cameraAnimator.SetTrigger("Left");
                challengeListAnimator.SetTrigger("Leave");
                menuAnimator.SetTrigger("Right");
            }
        }
    }

    public virtual void OnTouchStay()
    {
        if ((!isInstance))
            transform.localScale = new Vector3(1.2f, 1.2f, 1);
    }

    public virtual void OnTouchExit()
    {
        if ((!isInstance))
            transform.localScale = new Vector3(1, 1, 1);
    }

    public virtual void setAsInstance(bool ins) => isInstance = ins;
}
