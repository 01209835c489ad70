/// <summary>
/// Holds game-wide tuning values as static fields. These are the speed, acceleration, turbo and
/// sideways-speed bounds that Motorcycle's setters clamp to, the default starting speeds, the gas
/// tank size and per-game cost used by GasController and GasNeedle, and default selection names.
/// Because they are plain statics, one shared value is seen by every script that reads them, and
/// any runtime assignment changes it for all of them.
/// </summary>
[System.SerializableAttribute()]
public class Constant : UnityEngine.MonoBehaviour {
    
    /// <summary>
    /// Has no initializer, so it is 0, pairing with TRUE = 1 as integer flags.
    /// </summary>
    [System.NonSerializedAttribute()]
    public static int FALSE;
    
    [System.NonSerializedAttribute()]
    public static int TRUE = 1;
    
    /// <summary>
    /// Has no initializer, so it starts at 0.
    /// </summary>
    [System.NonSerializedAttribute()]
    public static int DEFAULT_CONTROLS_VISIBLE;
    
    /// <summary>
    /// Each MIN/MAX pair below bounds what the matching Motorcycle setter stores; for example,
    /// SetMaxSpeed(0.3f) stores 0.24f and SetMaxSpeed(0.1f) stores 0.14f.
    /// </summary>
    [System.NonSerializedAttribute()]
    public static float MIN_SPEED = 0.14f;
    
    [System.NonSerializedAttribute()]
    public static float MAX_SPEED = 0.24f;
    
    [System.NonSerializedAttribute()]
    public static float MIN_X_SPEED = 0.2f;
    
    [System.NonSerializedAttribute()]
    public static float MAX_X_SPEED = 0.23f;
    
    [System.NonSerializedAttribute()]
    public static float MIN_INIX_SPEED = 0.05f;
    
    [System.NonSerializedAttribute()]
    public static float MAX_INIX_SPEED = 0.15f;
    
    [System.NonSerializedAttribute()]
    public static float MIN_TURBO = 0.06f;
    
    [System.NonSerializedAttribute()]
    public static float MAX_TURBO = 0.18f;
    
    /// <summary>
    /// Acceleration is bounded to 0.000002..0.000012; Motorcycle.Awake's fallback of 0.000008 lies
    /// inside this range.
    /// </summary>
    [System.NonSerializedAttribute()]
    public static float MIN_ACCELERATION = 0.000002f;
    
    [System.NonSerializedAttribute()]
    public static float MAX_ACCELERATION = 1.2E-05f;
    
    /// <summary>
    /// Motorcycle.Awake uses INI_X_SPEED only when nothing is saved, but always takes INI_SPEED as
    /// the initial forward speed.
    /// </summary>
    [System.NonSerializedAttribute()]
    public static float INI_X_SPEED = 0.13f;
    
    [System.NonSerializedAttribute()]
    public static float INI_SPEED = 0.082f;
    
    [System.NonSerializedAttribute()]
    public static int MAX_DAILY_FRIEND_INVITES = 5;
    
    /// <summary>
    /// GasController.NewGame subtracts this amount per game; with MAX_GAS_VALUE at 100, a full tank
    /// covers 10 games.
    /// </summary>
    [System.NonSerializedAttribute()]
    public static float DECREASE_GAS_DELTA = 10f;
    
    [System.NonSerializedAttribute()]
    public static int GAS_PRICE = 500;
    
    [System.NonSerializedAttribute()]
    public static float MINUTES_TO_REFILL = 5f;
    
    [System.NonSerializedAttribute()]
    public static float MAX_GAS_VALUE = 100f;
    
    [System.NonSerializedAttribute()]
    public static int GAS_BARS_WHATSAPP = 4;
    
    [System.NonSerializedAttribute()]
    public static int GAS_BARS_FACEBOOK = 2;
    
    [System.NonSerializedAttribute()]
    public static string DEFAULT_MAP = "Maya";
    
    [System.NonSerializedAttribute()]
    public static string DEFAULT_MOTO = "Default";
    
    [System.NonSerializedAttribute()]
    public static string DEFAULT_HEAD = "Default";
    
    [System.NonSerializedAttribute()]
    public static string DEFAULT_BODY = "Default";
    
    [System.NonSerializedAttribute()]
    public static string PROMO_CODES_URL = "http://promo.example/webservices/panda_boost/promo_codes.dat";
    
    public virtual void Main() {
    }
}
