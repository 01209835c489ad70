/// <summary>
/// Tracks the fuel level, keeps it in PlayerPrefs under "ks_gas", and mirrors each change onto a
/// GasNeedle. Awake loads the level, falling back to a full tank when nothing is saved, and Start
/// then draws the needle, so needle must be assigned before Start. NewGame charges
/// DECREASE_GAS_DELTA per game and refuses when too little remains.
/// </summary>
[System.SerializableAttribute()]
public class GasController : UnityEngine.MonoBehaviour {
    
    public float actualValue;
    
    public GasNeedle needle;
    
    public virtual void Awake() {
        this.actualValue = UnityEngine.PlayerPrefs.GetFloat("ks_gas", Constant.MAX_GAS_VALUE);
    }
    
    public virtual void Start() {
        this.needle.UpdateNeedle(this.actualValue);
    }
    
    /// <summary>
    /// Returns false without changing anything when the level is below the delta: 5 left with a
    /// delta of 10 fails, while 10 left succeeds and leaves 0. Only a start from a full tank stamps
    /// "ks_gas_time" with the current local time as text.
    /// </summary>
    public virtual bool NewGame() {
        if ((this.actualValue == Constant.MAX_GAS_VALUE)) {
            this.DecreaseValue(Constant.DECREASE_GAS_DELTA);
            UnityEngine.PlayerPrefs.SetString("ks_gas_time", (System.DateTime.Now + ""));
            return true;
        }
        else {
            if ((this.actualValue >= Constant.DECREASE_GAS_DELTA)) {
                this.DecreaseValue(Constant.DECREASE_GAS_DELTA);
                return true;
            }
            else {
                return false;
            }
        }
    }
    
    public virtual void SaveValue() {
        UnityEngine.PlayerPrefs.SetFloat("ks_gas", this.actualValue);
    }
    
    /// <summary>
    /// Does no clamping, so callers must keep the level within 0..MAX_GAS_VALUE; every change is
    /// written to PlayerPrefs straight away.
    /// </summary>
    public virtual void DecreaseValue(float val) {
        this.actualValue = (this.actualValue - val);
        this.needle.UpdateNeedle(this.actualValue);
        this.SaveValue();
    }
    
    public virtual void IncreaseValue(float val) {
        this.actualValue = (this.actualValue + val);
        this.needle.UpdateNeedle(this.actualValue);
        this.SaveValue();
    }
    
    public virtual void SetFullTank() {
        this.actualValue = Constant.MAX_GAS_VALUE;
        this.needle.SetFullTank();
        this.SaveValue();
    }
    
    public virtual bool IsFullTank() {
        // Uses exact float equality, which holds after SetFullTank or a fallback load.
        return (this.actualValue == Constant.MAX_GAS_VALUE);
    }
    
    public virtual void Main() {
    }
}
