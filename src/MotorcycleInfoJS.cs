/// <summary>
/// An Inspector-editable stat sheet for one motorcycle, with per-map overrides in mapAttributes.
/// GetAttributes scans an array for the first entry whose type matches and returns null when none
/// does. Clone copies every field onto a new instance.
/// </summary>
[System.SerializableAttribute()]
public class MotorcycleInfoJS : UnityEngine.MonoBehaviour {
    
    public float speed;
    
    public float acceleration;
    
    public float xSpeed0;
    
    public float xSpeedF;
    
    public float turbo;
    
    /// <summary>
    /// The 3..8 slider applies only in the Inspector; values set from code are not limited.
    /// </summary>
    [UnityEngine.RangeAttribute(3f, 8f)]
    public int hearts;
    
    [UnityEngine.HideInInspectorAttribute()]
    public bool friction;
    
    [UnityEngine.HideInInspectorAttribute()]
    public bool compatible;
    
    [UnityEngine.HideInInspectorAttribute()]
    public MotoMapAttributes selectedMapAttributes;
    
    public MotoMapAttributes[] mapAttributes;
    
    /// <summary>
    /// The arrays and selectedMapAttributes are copied by reference, so the clone shares them with
    /// the source; changing an entry through one is seen through the other.
    /// </summary>
    public virtual MotorcycleInfoJS Clone(MotorcycleInfoJS moto) {
        MotorcycleInfoJS motorcycleInfo = new MotorcycleInfoJS();
        motorcycleInfo.acceleration = moto.acceleration;
        motorcycleInfo.speed = moto.speed;
        motorcycleInfo.xSpeed0 = moto.xSpeed0;
        motorcycleInfo.xSpeedF = moto.xSpeedF;
        motorcycleInfo.turbo = moto.turbo;
        motorcycleInfo.hearts = moto.hearts;
        motorcycleInfo.friction = moto.friction;
        motorcycleInfo.compatible = moto.compatible;
        motorcycleInfo.selectedMapAttributes = moto.selectedMapAttributes;
        motorcycleInfo.mapAttributes = moto.mapAttributes;
        return motorcycleInfo;
    }
    
    /// <summary>
    /// A linear search in which the earliest match wins among duplicate types. A null array, or a
    /// null element reached before a match, throws a NullReferenceException.
    /// </summary>
    public virtual MotoMapAttributes GetAttributes(MotoMapAttributes[] info, MapTypes type) {
        int i = 0;
        {
            while ((i < info.Length)) {
                MotoMapAttributes attributes = info[i];
                if ((attributes.type == type)) {
                    return attributes;
                }
                i++;
            }
        }
        return null;
    }
    
    public virtual void Main() {
    }
}
