/// <summary>
/// Scrolls the map mesh's texture vertically to suggest motion. While unpaused, Update sets speed
/// to speed0 plus RunningEffect's speed times multiplier and uses it as a rate against Time.time.
/// Initialize pauses the scroll and starts Accelerate by name, and Accelerate is what unpauses it.
/// </summary>
[System.SerializableAttribute()]
public class NewRunningEffect : UnityEngine.MonoBehaviour {
    
    public RunningEffect run;
    
    public UnityEngine.MeshRenderer mapMesh;
    
    public float speed;
    
    private bool paused;
    
    public float multiplier;
    
    public float hopCount;
    
    public float speed0;
    
    public float speedF;
    
    /// <summary>
    /// Starts paused with a multiplier of 1.1, so the scroll stays still until Accelerate runs.
    /// </summary>
    public NewRunningEffect() {
        this.paused = true;
        this.multiplier = 1.1f;
    }
    
    public virtual void Start() {
        this.paused = true;
        this.speed = 0;
    }
    
    public virtual void Update() {
        if ((!this.paused)) {
            this.speed = (this.speed0 + (this.run.speed * this.multiplier));
            // The offset is Time.time times the current speed, so a change in speed also jumps the
            // texture position: at time 10, moving from 0.2 to 0.3 shifts the offset from 2 to 3.
            this.mapMesh.material.mainTextureOffset = new UnityEngine.Vector2(0, (UnityEngine.Time.time * this.speed));
        }
    }
    
    public virtual void Initialize() {
        this.paused = true;
        this.speed = 0;
        this.StartCoroutine("Accelerate");
    }
    
    public virtual void Accelerate() {
        this.paused = false;
        this.speed = this.speed0;
    }
    
    public virtual void Pause() {
        this.paused = true;
    }
    
    public virtual void TogglePause() {
        this.paused = !this.paused;
    }
    
    public virtual float GetSpeed() {
        return this.speed;
    }
    
    public virtual void Main() {
    }
}
