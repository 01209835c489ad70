/*
 * Toggles between two sets of scene objects on click. When fromPlayMode is false, gravity is
 * reversed and, after 0.4 s, the playMode objects from index 1 on are activated with their
 * colliders, with playMode[0] following 0.3 s later. When it is true, the enable objects are
 * brought back and every playMode object is deactivated.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BackButton : MonoBehaviour
{
    public bool fromPlayMode = false;
    public GameObject[] playMode;
    public GameObject[] enable;

    public virtual void Start()
    {
    }

    public virtual void OnClick()
    {
        if (!fromPlayMode)
        {
            // Physics.gravity is global, so this flips gravity for every rigidbody in the scene,
            // and a second such click flips it back.
            Physics.gravity *= -1;
            // Starting at 1 holds playMode[0] back for its own later step, so playMode must have
            // at least one element.
            StartCoroutine(showPlayMode(1));
        }
        else
        {
            for (int i = 0; i < enable.Length; i++)
            {
                Collider col = (Collider) enable[i].GetComponent(typeof(Collider));
                if (col != null)
                    col.enabled = true;
                enable[i].SetActive(true);
            }

            for (int i = 0; i < playMode.Length; i++)
                playMode[i].SetActive(false);
        }
    }

    public virtual IEnumerator showLogo()
    {
        yield return new WaitForSeconds(.4f);
        for (int i = 0; i < enable.Length; i++)
        {
            Collider col = (Collider) enable[i].GetComponent(typeof(Collider));
            if (col != null)
                col.enabled = true;
            enable[i].SetActive(true);
        }
    }

    public virtual IEnumerator showPlayMode(int startIndex)
    {
        yield return new WaitForSeconds(.4f);
        for (int i = startIndex; i < playMode.Length; i++)
        {
            Collider col = (Collider) playMode[i].GetComponent(typeof(Collider));
            if (col != null)
                col.enabled = true;
            playMode[i].SetActive(true);
        }

        yield return new WaitForSeconds(.3f);
        playMode[0].SetActive(true);
    }
}
