/*
 * Plays a sequence of images as video. Start loads every texture under "Videos/" plus resource
 * from Resources. Each Update then puts the next texture on material. At the end it restarts if
 * loop is set and otherwise loads nextScene.
 */
using UnityEngine;

public class VideoController : MonoBehaviour {
  public string nextScene;
  public string resource;
  public Material material;
  public bool loop;
	Object[] images;
   int cont;
  // Use this for initialization
  void Start () {
    // One image is shown per frame, so this sets playback speed; for example, 90 images last about
    // 3 seconds.
    Application.targetFrameRate = 30;
    cont = 0;
    string res = "Videos/"+ resource;
    Debug.Log(res);
    images = Resources.LoadAll(res, typeof(Texture));
  }
  
  // Update is called once per frame
  void Update () {
    if( cont < images.Length) {
      material.mainTexture = (Texture) images[cont];
      cont++;
    }
    else if(loop) {
                // The reset frame shows no new texture.
                cont = 0;
    } else {
      Application.LoadLevel(nextScene);
    }
  }
}
