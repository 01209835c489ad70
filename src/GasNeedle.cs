/// <summary>
/// Converts a fuel level into a z rotation of this transform by linear interpolation, with
/// maxRotationDeg meaning full and minRotationDeg meaning empty.
/// </summary>
[System.SerializableAttribute()]
public class GasNeedle : UnityEngine.MonoBehaviour {
    
    public float minRotationDeg;
    
    public float maxRotationDeg;
    
    public virtual void UpdateNeedle(float actualValue) {
        // Example: with min -90, max 90 and level 25, newVal is 75, maxDif is -180, dif is -135,
        // and the rotation is -45.
        float newVal = (Constant.MAX_GAS_VALUE - actualValue);
        float maxDif = (this.minRotationDeg - this.maxRotationDeg);
        float dif = ((maxDif * newVal) / Constant.MAX_GAS_VALUE);
        float newRot = (this.maxRotationDeg + dif);
        UnityEngine.Vector3 angles = this.transform.localEulerAngles;
        angles.z = newRot;
        this.transform.localEulerAngles = angles;
    }
    
    public virtual void SetFullTank() {
        UnityEngine.Vector3 angles = this.transform.localEulerAngles;
        angles.z = this.maxRotationDeg;
        this.transform.localEulerAngles = angles;
    }
    
    public virtual void Main() {
    }
}
