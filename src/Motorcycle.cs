/// <summary>
/// Keeps the active motorcycle's stats in static fields, so any script can read them through the
/// static getters without a reference. Awake loads them from PlayerPrefs with built-in fallbacks.
/// The setters clamp the tunable values to Constant's ranges and then write the clamped value back
/// under the same key that Awake reads. Initial forward speed always comes from Constant.INI_SPEED
/// and is never saved. The statics are shared by every instance, so the Awake that runs last
/// decides the values.
/// </summary>
[System.SerializableAttribute()]
public class Motorcycle : UnityEngine.MonoBehaviour {
    
    [System.NonSerializedAttribute()]
    public static float acceleration;
    
    [System.NonSerializedAttribute()]
    public static float maxSpeed;
    
    [System.NonSerializedAttribute()]
    public static float turboValue;
    
    [System.NonSerializedAttribute()]
    public static float maxXSpeed;
    
    [System.NonSerializedAttribute()]
    public static bool tireFriction;
    
    [System.NonSerializedAttribute()]
    public static bool mapCompatible;
    
    [System.NonSerializedAttribute()]
    public static int maxHearts;
    
    [System.NonSerializedAttribute()]
    public static float initialXSpeed;
    
    /// <summary>
    /// Private and without a setter, so only Awake assigns it.
    /// </summary>
    [System.NonSerializedAttribute()]
    private static float initialSpeed;
    
    public virtual void Awake() {
        Motorcycle.initialSpeed = Constant.INI_SPEED;
        // Each key read here matches the key its setter writes, for example "moto_xspe0" for
        // SetInitialXSpeed.
        Motorcycle.initialXSpeed = UnityEngine.PlayerPrefs.GetFloat("moto_xspe0", Constant.INI_X_SPEED);
        Motorcycle.acceleration = UnityEngine.PlayerPrefs.GetFloat("moto_acce", 0.000008f);
        Motorcycle.maxSpeed = UnityEngine.PlayerPrefs.GetFloat("moto_spee", 0.2f);
        Motorcycle.turboValue = UnityEngine.PlayerPrefs.GetFloat("moto_turb", 0.12f);
        Motorcycle.maxXSpeed = UnityEngine.PlayerPrefs.GetFloat("moto_xspeF", 0.22f);
        Motorcycle.maxHearts = UnityEngine.PlayerPrefs.GetInt("moto_hearts", 5);
        // Booleans are stored as ints, and only 1 counts as true; missing keys default to 1, so
        // friction and compatibility start enabled.
        Motorcycle.tireFriction = (1 == UnityEngine.PlayerPrefs.GetInt("moto_fric", 1));
        Motorcycle.mapCompatible = (1 == UnityEngine.PlayerPrefs.GetInt("moto_compatible", 1));
    }
    
    public static float getMaxSpeed() {
        return Motorcycle.maxSpeed;
    }
    
    public static float getTurbo() {
        return Motorcycle.turboValue;
    }
    
    public static float getAcceleration() {
        return Motorcycle.acceleration;
    }
    
    public static float getInitialSpeed() {
        return Motorcycle.initialSpeed;
    }
    
    public static float getInitialXSpeed() {
        return Motorcycle.initialXSpeed;
    }
    
    public static float getMaxXSpeed() {
        return Motorcycle.maxXSpeed;
    }
    
    public static int getMaxHearts() {
        return Motorcycle.maxHearts;
    }
    
    public static bool getTireFriction() {
        return Motorcycle.tireFriction;
    }
    
    /// <summary>
    /// Gives top speed including turbo: with the fallbacks, 0.2 + 0.12 = 0.32. This can exceed
    /// Constant.MAX_SPEED because the cap applies only to maxSpeed.
    /// </summary>
    public static float getFullMaxSpeed() {
        return (Motorcycle.maxSpeed + Motorcycle.turboValue);
    }
    
    /// <summary>
    /// The clamp is an if/else chain, so values above MAX become MAX and values below MIN become
    /// MIN; for example, 0.1 becomes 0.14 and 0.2 is kept.
    /// </summary>
    public static void SetMaxSpeed(float maxS) {
        if ((maxS > Constant.MAX_SPEED)) {
            maxS = Constant.MAX_SPEED;
        }
        else {
            if ((maxS < Constant.MIN_SPEED)) {
                maxS = Constant.MIN_SPEED;
            }
        }
        Motorcycle.maxSpeed = maxS;
        UnityEngine.PlayerPrefs.SetFloat("moto_spee", Motorcycle.maxSpeed);
    }
    
    /// <summary>
    /// Clamps to 0.000002..0.000012 before storing; for example, 0.00005 is stored as 0.000012.
    /// </summary>
    public static void SetAcceleration(float a) {
        if ((a > Constant.MAX_ACCELERATION)) {
            a = Constant.MAX_ACCELERATION;
        }
        else {
            if ((a < Constant.MIN_ACCELERATION)) {
                a = Constant.MIN_ACCELERATION;
            }
        }
        Motorcycle.acceleration = a;
        UnityEngine.PlayerPrefs.SetFloat("moto_acce", Motorcycle.acceleration);
    }
    
    /// <summary>
    /// Clamps to 0.06..0.18, so getFullMaxSpeed can reach at most 0.24 + 0.18 = 0.42.
    /// </summary>
    public static void SetTurboValue(float turbo) {
        if ((turbo > Constant.MAX_TURBO)) {
            turbo = Constant.MAX_TURBO;
        }
        else {
            if ((turbo < Constant.MIN_TURBO)) {
                turbo = Constant.MIN_TURBO;
            }
        }
        Motorcycle.turboValue = turbo;
        UnityEngine.PlayerPrefs.SetFloat("moto_turb", Motorcycle.turboValue);
    }
    
    /// <summary>
    /// The initial sideways range of 0.05..0.15 lies wholly below the maximum range of 0.2..0.23,
    /// so when both values come through these setters, initialXSpeed stays below maxXSpeed and
    /// refreshXSpeed in PandaScript1 maps onto a rising range.
    /// </summary>
    public static void SetInitialXSpeed(float iniX) {
        if ((iniX > Constant.MAX_INIX_SPEED)) {
            iniX = Constant.MAX_INIX_SPEED;
        }
        else {
            if ((iniX < Constant.MIN_INIX_SPEED)) {
                iniX = Constant.MIN_INIX_SPEED;
            }
        }
        Motorcycle.initialXSpeed = iniX;
        UnityEngine.PlayerPrefs.SetFloat("moto_xspe0", Motorcycle.initialXSpeed);
    }
    
    public static void SetMaxXSpeed(float maxX) {
        if ((maxX > Constant.MAX_X_SPEED)) {
            maxX = Constant.MAX_X_SPEED;
        }
        else {
            if ((maxX < Constant.MIN_X_SPEED)) {
                maxX = Constant.MIN_X_SPEED;
            }
        }
        Motorcycle.maxXSpeed = maxX;
        UnityEngine.PlayerPrefs.SetFloat("moto_xspeF", Motorcycle.maxXSpeed);
    }
    
    /// <summary>
    /// Convert.ToInt32 turns true into 1 and false into 0, which matches the 1 == test in Awake.
    /// </summary>
    public static void SetTireFriction(bool friction) {
        Motorcycle.tireFriction = friction;
        int tireFS = System.Convert.ToInt32(Motorcycle.tireFriction);
        UnityEngine.PlayerPrefs.SetInt("moto_fric", tireFS);
    }
    
    /// <summary>
    /// Stores hearts as given, with no clamping; MotorcycleInfoJS limits its Inspector value to
    /// 3..8, but this method applies no range.
    /// </summary>
    public static void SetMaxHearts(int hearts) {
        Motorcycle.maxHearts = hearts;
        UnityEngine.PlayerPrefs.SetInt("moto_hearts", Motorcycle.maxHearts);
    }
    
    /// <summary>
    /// Uses the same 1/0 encoding as SetTireFriction, under the key "moto_compatible".
    /// </summary>
    public static void SetCompatibility(bool compatible) {
        Motorcycle.mapCompatible = compatible;
        int compatibleValue = System.Convert.ToInt32(Motorcycle.mapCompatible);
        UnityEngine.PlayerPrefs.SetInt("moto_compatible", compatibleValue);
    }
    
    public virtual void Main() {
    }
}
