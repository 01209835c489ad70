[System.SerializableAttribute()]
public class NonCommonElements {
    
    public UnityEngine.Sprite sprite;
    
    /// <summary>
    /// Depth position for the sprite.
    /// </summary>
    public int positionInZ;
    
    /// <summary>
    /// Chance that this element appears.
    /// </summary>
    public float probabilityOfAppeareance;
}
