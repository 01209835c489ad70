/// <summary>
/// Per-map motorcycle stats, keyed by type, that MotorcycleInfoJS.GetAttributes picks from an
/// array; the Inspector sliders keep the five numbers within 0..1.5.
/// </summary>
[System.SerializableAttribute()]
public class MotoMapAttributes {
    
    public MapTypes type;
    
    [UnityEngine.RangeAttribute(0f, 1.5f)]
    public float speed;
    
    [UnityEngine.RangeAttribute(0f, 1.5f)]
    public float accel;
    
    [UnityEngine.RangeAttribute(0f, 1.5f)]
    public float xspeed0;
    
    [UnityEngine.RangeAttribute(0f, 1.5f)]
    public float xspeedF;
    
    [UnityEngine.RangeAttribute(0f, 1.5f)]
    public float turbo;
    
    public bool friction;
    
    public bool compatible;
}
