/*
 * Static helpers project a GameObject's renderer bounds through the main camera and return half of
 * the resulting pixel span.
 */
using UnityEngine;

[System.Serializable]
public class GameElements : MonoBehaviour 
{
    //Calcular alto a partir de el objeto GameObject
    public static float getSpriteHeight(GameObject spriteObject)
    {
        // Corners are projected at near-clip depth, so the result follows the camera's current
        // zoom and the screen resolution.
        Vector3 bottomPoint = Camera.main.WorldToScreenPoint(new Vector3(spriteObject.renderer.bounds.min.x,spriteObject.renderer.bounds.min.y,Camera.main.nearClipPlane));
        Vector3 topPoint =  Camera.main.WorldToScreenPoint(new Vector3(spriteObject.renderer.bounds.max.x,spriteObject.renderer.bounds.max.y,Camera.main.nearClipPlane));
        // Example: bottom at screen y 100 and top at 300 gives 100.
        return (topPoint.y - bottomPoint.y)/2;     
    }
    //Calcular ancho a partir de el objeto GameObject
    public static float getSpriteWidth(GameObject spriteObject)
    {
        Vector3 bottomPoint = Camera.main.WorldToScreenPoint(new Vector3(spriteObject.renderer.bounds.min.x,spriteObject.renderer.bounds.min.y,Camera.main.nearClipPlane));
        Vector3 topPoint =  Camera.main.WorldToScreenPoint(new Vector3(spriteObject.renderer.bounds.max.x,spriteObject.renderer.bounds.max.y,Camera.main.nearClipPlane));
        // Same projection using x: screen x 50 to 250 gives 100.
        return (topPoint.x - bottomPoint.x)/2;     
    }
	public virtual void Main()
	{
	}
}
