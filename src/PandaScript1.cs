/// <summary>
/// Steers the player character sideways from touch, tilt or keyboard input during a race. Each
/// Update, once a run has started and controls are enabled, the chosen input mode sets the
/// left/right flags, and the keyboard is checked as well. Then, only while the game is running,
/// Move shifts the object by a growing step, CheckPandaBorders halts physics motion past the screen
/// edges, and refreshXSpeed rescales sideways speed from forward speed. Releasing a direction goes
/// through the endMoveFlag coroutine, which clears the flags and switches the animator to a stop
/// trigger after a short delay.
/// </summary>
[System.SerializableAttribute()]
public class PandaScript1 : UnityEngine.MonoBehaviour {
    
    /// <summary>
    /// Half the screen width in pixels, recomputed every Update so that a resize or rotation moves
    /// the left/right split.
    /// </summary>
    private float screenMidPoint;
    
    private bool selectedObject;
    
    /// <summary>
    /// Sideways speed; Start sets it to the initial forward speed, and refreshXSpeed replaces it on
    /// every running frame.
    /// </summary>
    private float xSpeed;
    
    private float xSpeed0;
    
    private float xSpeed1;
    
    private bool startEnded;
    
    /// <summary>
    /// When set, Move drifts the object toward x = 0 at half of xSpeed, and animatePanda plays the
    /// matching moving trigger; both flags are cleared whenever a new direction is chosen.
    /// </summary>
    private bool left_slow;
    
    private bool right_slow;
    
    /// <summary>
    /// At most one tracked arrow exists at a time, because drawArrow only instantiates while this
    /// is null and fadeArrow clears it.
    /// </summary>
    private UnityEngine.GameObject newArrow;
    
    /// <summary>
    /// Holds each direction's growing step, where 0 means the hold has not started yet; Move seeds
    /// it, and it is reset on reversal or release.
    /// </summary>
    private float rightAcum;
    
    private float leftAcum;
    
    /// <summary>
    /// Set only when a move reverses the current direction, so the tire sound plays once per
    /// reversal.
    /// </summary>
    private bool tireSoundEnabler;
    
    /// <summary>
    /// Keeps PlayTireSound silent until SetSuddenChangeSound has supplied an AudioSource.
    /// </summary>
    private bool suddenChSoundSet;
    
    [UnityEngine.HideInInspectorAttribute()]
    public bool right;
    
    [UnityEngine.HideInInspectorAttribute()]
    public bool left;
    
    /// <summary>
    /// Toggled by SetUpsideDown to choose which dead zone is active.
    /// </summary>
    [UnityEngine.HideInInspectorAttribute()]
    private bool upsideDown;
    
    /// <summary>
    /// Touches that land on this zone's 2D collider are ignored for steering.
    /// </summary>
    [UnityEngine.HideInInspectorAttribute()]
    public UnityEngine.GameObject deadClickZone;
    
    public UnityEngine.Camera cameraForInput;
    
    public RunningEffect run;
    
    public ControlType controlType;
    
    public UnityEngine.GameObject leftButton;
    
    public UnityEngine.GameObject rightButton;
    
    public UnityEngine.GameObject leftArrow;
    
    public UnityEngine.GameObject rightArrow;
    
    public UnityEngine.GameObject deadClickZoneUp;
    
    public UnityEngine.GameObject deadClickZoneDown;
    
    /// <summary>
    /// Cleared by DisableControls to stop all input handling and movement in Update.
    /// </summary>
    [UnityEngine.HideInInspectorAttribute()]
    public bool controlEnabled;
    
    public bool isPaused;
    
    public UnityEngine.Animator animator;
    
    public bool audioEnabled;
    
    public UnityEngine.AudioSource tireSound;

    /// <summary>
    /// Sets the field defaults; Start later overwrites the input-related ones.
    /// </summary>
    public PandaScript1() {
        this.selectedObject = true;
        this.controlEnabled = true;
    }
    
    public virtual void Awake() {
        this.suddenChSoundSet = false;
    }
    
    /// <summary>
    /// Loads the sound setting and control mode from PlayerPrefs; a missing "ks_control" gives 0,
    /// which is cast to ControlType. startEnded is set last and gates Update.
    /// </summary>
    public virtual void Start() {
        this.upsideDown = false;
        this.deadClickZone = this.deadClickZoneUp;
        this.audioEnabled = (1 == UnityEngine.PlayerPrefs.GetInt("ks_sound_enabled", 1));
        this.tireSoundEnabler = false;
        // Uses integer division before the conversion to float, so a width of 1081 gives 540.
        this.screenMidPoint = (UnityEngine.Screen.width / 2);
        this.controlType = ((ControlType)(UnityEngine.PlayerPrefs.GetInt("ks_control", 0)));
        this.xSpeed = Motorcycle.getInitialSpeed();
        this.startEnded = true;
    }
    
    /// <summary>
    /// Toggles on each call, so two calls restore the upper dead zone.
    /// </summary>
    public virtual void SetUpsideDown() {
        this.upsideDown = !this.upsideDown;
        if ((this.upsideDown == true)) {
            this.deadClickZone = this.deadClickZoneDown;
        }
        else {
            this.deadClickZone = this.deadClickZoneUp;
        }
    }
    
    public virtual void Update() {
        if (((this.startEnded 
                    && (this.controlEnabled 
                        && RunningEffect.isGameStarted())) == true)) {
            this.screenMidPoint = (UnityEngine.Screen.width / 2);
            ControlType currentType = this.controlType;
            if ((currentType == ControlType.TouchScreen)) {
                this.DetectTouchEvent();
            }
            else if ((currentType == ControlType.Tilt)) {
                this.DetectTiltEvent();
            }
            else {
                this.DetectTouchEvent();
            }
            this.DetectKeyboardInput();
            // Flags can change while the game is started but not running; movement and speed
            // updates happen only while it runs.
            if ((RunningEffect.isGameRunning() == true)) {
                this.Move();
                this.CheckPandaBorders();
                this.refreshXSpeed();
            }
        }
    }
    
    public virtual void DisableControls() {
        this.controlEnabled = false;
    }
    
    public virtual void EnableControls() {
        this.controlEnabled = true;
    }
    
    /// <summary>
    /// Moves TouchScreen to the next enum value and Tilt back to TouchScreen, saving the choice
    /// each time; any other mode is left unchanged.
    /// </summary>
    public virtual void ToggleControlMode() {
        ControlType currentType = this.controlType;
        if ((currentType == ControlType.TouchScreen)) {
            this.controlType = (this.controlType + 1);
            UnityEngine.PlayerPrefs.SetInt("ks_control", ((int)(this.controlType)));
        }
        else {
            if ((currentType == ControlType.Tilt)) {
                this.controlType = ControlType.TouchScreen;
                UnityEngine.PlayerPrefs.SetInt("ks_control", ((int)(this.controlType)));
            }
        }
    }
    
    /// <summary>
    /// GetKeyDown and GetKeyUp fire only on the frame of the change, so a held arrow keeps its flag
    /// until release. A key release ends movement only if its direction is still the active one, so
    /// releasing a stale key after a reversal does nothing.
    /// </summary>
    public virtual void DetectKeyboardInput() {
        if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.RightArrow) == true)) {
            this.MoveRightFlag();
        }
        if ((UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.LeftArrow) == true)) {
            this.MoveLeftFlag();
        }
        if (((UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.RightArrow) 
                    && this.right) == true)) {
            this.StartCoroutine("endMoveFlag");
        }
        if (((UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.LeftArrow) 
                    && this.left) == true)) {
            this.StartCoroutine("endMoveFlag");
        }
    }
    
    /// <summary>
    /// Uses a dead band of ±0.2 on x acceleration: 0.25 steers right, -0.3 steers left, and 0.1
    /// starts endMoveFlag, which happens on every frame the device stays level.
    /// </summary>
    public virtual void DetectTiltEvent() {
        float tiltVal = UnityEngine.Input.acceleration.x;
        if ((tiltVal > 0.2f)) {
            this.MoveRightFlag();
        }
        else {
            if ((tiltVal < -0.2f)) {
                this.MoveLeftFlag();
            }
            else {
                this.StartCoroutine("endMoveFlag");
            }
        }
    }
    
    /// <summary>
    /// Flags a reversal only when left was active, so the tire sound plays on a switch but not on a
    /// fresh press or a repeat. It clears the left state and leftAcum, but keeps rightAcum so a
    /// continued right hold goes on accelerating.
    /// </summary>
    public virtual void MoveRightFlag() {
        this.tireSoundEnabler = (!this.left? 0 : 1) != 0;
        this.left = false;
        this.leftAcum = 0;
        this.left_slow = false;
        this.right = true;
        if ((this.tireSoundEnabler == true)) {
            this.PlayTireSound();
            this.tireSoundEnabler = false;
        }
    }
    
    /// <summary>
    /// Mirror of MoveRightFlag: the sound plays only when switching from right, and rightAcum is
    /// reset while leftAcum is kept.
    /// </summary>
    public virtual void MoveLeftFlag() {
        this.tireSoundEnabler = (!this.right? 0 : 1) != 0;
        this.left = true;
        this.rightAcum = 0;
        this.right = false;
        this.right_slow = false;
        if ((this.tireSoundEnabler == true)) {
            this.PlayTireSound();
            this.tireSoundEnabler = false;
        }
    }
    
    public virtual void PlayStartupSound() {
    }
    
    public virtual void SetSuddenChangeSound(UnityEngine.AudioSource audioSc) {
        this.suddenChSoundSet = true;
        this.tireSound = audioSc;
    }
    
    /// <summary>
    /// Plays only when sound is enabled in the saved settings and a source has been supplied.
    /// </summary>
    public virtual void PlayTireSound() {
        if ((this.audioEnabled && this.suddenChSoundSet)) {
            this.tireSound.Play();
        }
    }
    
    /// <summary>
    /// Converts each touch to world space through cameraForInput and tests it with
    /// Physics2D.OverlapPoint; a touch whose overlapped collider is the dead zone's collider is
    /// skipped, and every other touch is handled while the game runs.
    /// </summary>
    public virtual void DetectTouchEvent() {
        if ((UnityEngine.Input.touchCount > 0)) {
            UnityEngine.Touch[] touches = UnityEngine.Input.touches;
            {
                for (int i = 0; (i < touches.Length); i++) {
                    UnityEngine.Touch touch = touches[i];
                    UnityEngine.Vector3 worldPoint = this.cameraForInput.ScreenToWorldPoint(touch.position);
                    UnityEngine.Vector2 position = new UnityEngine.Vector2(worldPoint.x, worldPoint.y);
                    if ((this.deadClickZone.collider2D == UnityEngine.Physics2D.OverlapPoint(position))) {
                        continue;
                    }
                    if ((RunningEffect.isGameRunning() == true)) {
                        this.ValidTouchInput(touch);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Began picks the side from screen x and sets the matching flag. Ended stops movement only
    /// when the lifted finger lies on the active side, so lifting one finger while another holds
    /// the other side does not cancel it. Other phases do nothing, and the flags persist until
    /// Ended.
    /// </summary>
    public virtual void ValidTouchInput(UnityEngine.Touch touch) {
        bool leftOrRigth = this.getFingerPosition(touch.position);
        int moveFlag = -1;
        UnityEngine.TouchPhase phase = touch.phase;
        if ((phase == UnityEngine.TouchPhase.Began)) {
            moveFlag = (!leftOrRigth? 0 : 1);
            this.setMoveFlag(leftOrRigth, touch.position);
        }
        else {
            if ((phase == UnityEngine.TouchPhase.Ended)) {
                int leftOrRigthInt = (!leftOrRigth? 0 : 1);
                if (((leftOrRigthInt != 0) 
                            && (this.right == true))) {
                    this.StartCoroutine("endMoveFlag");
                }
                else {
                    if (((leftOrRigthInt == 0) 
                                && (this.left == true))) {
                        this.StartCoroutine("endMoveFlag");
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Resets the competing triggers before setting the moving one, so a stale stop or opposite
    /// trigger cannot fire after it. If both blocks run, the left block also resets moving_right,
    /// so left wins.
    /// </summary>
    public virtual void animatePanda() {
        if ((this.right || this.right_slow)) {
            this.animator.ResetTrigger("moving_left");
            this.animator.ResetTrigger("stop_right");
            this.animator.ResetTrigger("stop_left");
            this.animator.SetTrigger("moving_right");
        }
        if ((this.left || this.left_slow)) {
            this.animator.ResetTrigger("moving_right");
            this.animator.ResetTrigger("stop_right");
            this.animator.ResetTrigger("stop_left");
            this.animator.SetTrigger("moving_left");
        }
    }
    
    /// <summary>
    /// True means the right half of the screen and maps to MoveRightFlag.
    /// </summary>
    public virtual void setMoveFlag(bool fingerPosition, UnityEngine.Vector2 position) {
        UnityEngine.Vector3 worldPoint = new UnityEngine.Vector3();
        if ((fingerPosition == true)) {
            this.MoveRightFlag();
        }
        else {
            this.MoveLeftFlag();
        }
    }
    
    /// <summary>
    /// Maps forward speed linearly from [initial, max] onto [initialX, maxX] by way of a 0..100
    /// percentage. With initial 0.082, max 0.2, initialX 0.13, maxX 0.22 and run.speed 0.141, the
    /// percentage is 50 and xSpeed is 0.13 + 0.045 = 0.175. Forward speeds above max give values
    /// beyond maxX.
    /// </summary>
    public virtual void refreshXSpeed() {
        float aux_speed = (((this.run.speed - Motorcycle.getInitialSpeed()) * 100) 
                    / (Motorcycle.getMaxSpeed() - Motorcycle.getInitialSpeed()));
        this.xSpeed = (((aux_speed 
                        * (Motorcycle.getMaxXSpeed() - Motorcycle.getInitialXSpeed())) 
                        / 100) 
                        + Motorcycle.getInitialXSpeed());
    }
    
    /// <summary>
    /// Picks the arrow prefab by side and spawns it at worldPoint only when no arrow is currently
    /// tracked.
    /// </summary>
    public virtual void drawArrow(bool fingerPosition, UnityEngine.Vector3 worldPoint) {
        UnityEngine.GameObject arrow = null;
        if ((fingerPosition == true)) {
            arrow = this.rightArrow;
        }
        else {
            arrow = this.leftArrow;
        }
        if ((this.newArrow == null)) {
            this.newArrow = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(arrow, worldPoint, UnityEngine.Quaternion.identity)));
        }
    }
    
    /// <summary>
    /// Asks the arrow's ArrowScript to fade, then drops the reference, so drawArrow can create a
    /// new arrow while the old one fades.
    /// </summary>
    public virtual void fadeArrow() {
        if ((this.newArrow != null)) {
            ((ArrowScript)(this.newArrow.GetComponent(typeof(ArrowScript)))).fadeArrow();
        }
        this.newArrow = null;
    }
    
    /// <summary>
    /// Hides any tracked arrow along with this object, so no arrow is left on screen.
    /// </summary>
    public virtual void DeletePanda() {
        if ((this.newArrow != null)) {
            this.newArrow.SetActive(false);
        }
        this.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Sets the animator's end_countdown flag only if it is not already set.
    /// </summary>
    public virtual void setupPanda() {
        if ((this.animator.GetBool("end_countdown") != true)) {
            this.animator.SetBool("end_countdown", true);
        }
    }
    
    /// <summary>
    /// Returns true for the right half, meaning screen x at or beyond screenMidPoint; with a width
    /// of 1080, a touch at x = 540 counts as right.
    /// </summary>
    public virtual bool getFingerPosition(UnityEngine.Vector2 position) {
        float pandaScreenPosition = (((this.gameObject.transform.position.x 
                        + RunningEffect.getScreenHalfWidthUnits()) 
                        * UnityEngine.Screen.width) 
                        / RunningEffect.getScreenWidthUnits());
        return !((position.x < this.screenMidPoint));
    }
    
    /// <summary>
    /// Resets both accumulators and fades the arrow at once, then clears the active flag, checking
    /// right first. After 0.07 seconds it sets that side's stop trigger, unless the animator's
    /// opposite moving parameter shows that a reversal happened in the meantime. Without an
    /// animator, only the flags are cleared. When neither flag is set, the left branch runs and
    /// schedules stop_left.
    /// </summary>
    public virtual System.Collections.IEnumerator endMoveFlag() {
        this.leftAcum = 0;
        this.rightAcum = 0;
        this.fadeArrow();
        if ((this.right == true)) {
            this.right = false;
            if ((this.animator != null)) {
                yield return new UnityEngine.WaitForSeconds(0.07f);
                if ((this.animator.GetBool("moving_left") != true)) {
                    this.animator.ResetTrigger("moving_right");
                    this.animator.SetTrigger("stop_right");
                }
            }
        }
        else {
            this.left = false;
            if ((this.animator != null)) {
                yield return new UnityEngine.WaitForSeconds(0.07f);
                if ((this.animator.GetBool("moving_right") == true)) {
                    yield break;
                }
                this.animator.ResetTrigger("moving_left");
                this.animator.SetTrigger("stop_left");
            }
        }
    }
    
    /// <summary>
    /// While a direction is held, the step starts at xSpeed/2 and grows by xSpeed/30 on each frame
    /// Move runs. With xSpeed 0.15, the first frame moves 0.08 and the second 0.085. With tire
    /// friction, the transform is moved directly; without it, a force of 8 (or 2.5 for the slow
    /// drift) is applied to the Rigidbody2D.
    /// </summary>
    public virtual void Move() {
        this.animatePanda();
        float delta = (this.xSpeed / 30);
        if ((this.right == true)) {
            if ((this.rightAcum == 0)) {
                this.rightAcum = (this.xSpeed / 2);
            }
            this.rightAcum = (this.rightAcum + delta);
            // The edge test uses the position before this step, so a single step can end past the
            // edge.
            if ((this.gameObject.transform.position.x < (RunningEffect.getScreenWidthUnits() / 2))) {
                if ((Motorcycle.tireFriction == true)) {
                    float newX = (this.gameObject.transform.position.x 
                            + this.rightAcum);
                    UnityEngine.Vector3 newPosition = this.gameObject.transform.position;
                    newPosition.x = newX;
                    this.gameObject.transform.position = newPosition;
                }
                else {
                    this.gameObject.rigidbody2D.AddForce(new UnityEngine.Vector2(8, 0));
                }
            }
        }
        if ((this.left == true)) {
            if ((this.leftAcum == 0)) {
                this.leftAcum = (this.xSpeed / 2);
            }
            this.leftAcum = (this.leftAcum + delta);
            if ((this.gameObject.transform.position.x >= (-RunningEffect.getScreenWidthUnits() / 2))) {
                if ((Motorcycle.tireFriction == true)) {
                    float newX = (this.gameObject.transform.position.x 
                            - this.leftAcum);
                    UnityEngine.Vector3 newPosition = this.gameObject.transform.position;
                    newPosition.x = newX;
                    this.gameObject.transform.position = newPosition;
                }
                else {
                    this.gameObject.rigidbody2D.AddForce(new UnityEngine.Vector2(-8, 0));
                }
            }
        }
        if ((this.right_slow == true)) {
            // The slow drift runs only from the far side toward the centre: right_slow acts only
            // while x < 0, and left_slow only while x > 0.
            if ((this.transform.position.x < 0)) {
                if ((this.gameObject.transform.position.x < (RunningEffect.getScreenWidthUnits() / 2))) {
                    if ((Motorcycle.tireFriction == true)) {
                        float newX = (this.gameObject.transform.position.x 
                                + (this.xSpeed / 2));
                        UnityEngine.Vector3 newPosition = this.gameObject.transform.position;
                        newPosition.x = newX;
                        this.gameObject.transform.position = newPosition;
                    }
                    else {
                        this.gameObject.rigidbody2D.AddForce(new UnityEngine.Vector2(2.5f, 0));
                    }
                }
            }
        }
        if ((this.left_slow == true)) {
            if ((this.transform.position.x > 0)) {
                if ((this.gameObject.transform.position.x >= (-RunningEffect.getScreenWidthUnits() / 2))) {
                    if ((Motorcycle.tireFriction == true)) {
                        float newX = (this.gameObject.transform.position.x 
                                - (this.xSpeed / 2));
                        UnityEngine.Vector3 newPosition = this.gameObject.transform.position;
                        newPosition.x = newX;
                        this.gameObject.transform.position = newPosition;
                    }
                    else {
                        this.gameObject.rigidbody2D.AddForce(new UnityEngine.Vector2(-2.5f, 0));
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Beyond either edge, zeroes the Rigidbody2D velocity and spin, which stops force-driven
    /// drift; the transform itself is not moved back.
    /// </summary>
    public virtual void CheckPandaBorders() {
        if ((this.gameObject.transform.position.x >= (RunningEffect.getScreenWidthUnits() / 2))) {
            this.rigidbody2D.velocity = UnityEngine.Vector2.zero;
            this.rigidbody2D.angularVelocity = 0;
        }
        if ((this.gameObject.transform.position.x < (-RunningEffect.getScreenWidthUnits() / 2))) {
            this.rigidbody2D.velocity = UnityEngine.Vector2.zero;
            this.rigidbody2D.angularVelocity = 0;
        }
    }
    
    /// <summary>
    /// Defaults to true from the constructor; other code reads it through isTheSelectedPanda.
    /// </summary>
    public virtual void setSelectedObject(bool select) {
        this.selectedObject = select;
    }
    
    public virtual bool isTheSelectedPanda() {
        return this.selectedObject;
    }
    
    public virtual void Main() {
    }
}
