/*
 * Moves a player character with a CharacterController and runs the level's scoring and game-over
 * rules around it. Each frame, Update merges keyboard axes with on-screen tap flags and turns them
 * into a camera-relative direction and a smoothed speed. It then applies gravity and jumping,
 * moves the controller, and picks an animation from the resulting state and velocity.
 * OnControllerColliderHit reacts to tagged objects: numbered top boxes must be touched in sequence
 * to score and reveal the next stage, hazards and out-of-sequence hits end the game, and touching
 * ground costs a life. OnGUI draws the score and, once the game is over, the result message and
 * the reload and menu buttons; it also stores records and stars in PlayerPrefs.
 */
using System;
using UnityEngine;

/// <summary>
/// Update fetches the CharacterController with GetComponent and calls Move on it without a null
/// check, so this attribute is what keeps that call valid.
/// </summary>
[RequireComponent(typeof(CharacterController))]

public class ThirdPersonController : MonoBehaviour {

	/// <summary>
	/// Clip names index _animation in Update. Awake turns animation off if idle, walk or run is
	/// unset, or if the jump pose is unset while canJump is true; swimAnimation is not checked
	/// there.
	/// </summary>
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip jumpPoseAnimation;
	public AnimationClip swimAnimation;
	public AnimationClip flipAnimation;


	/// <summary>
	/// These are caps on playback speed. Update clamps the controller's speed to [0, cap] and uses
	/// it as the clip speed, so walking at 2 units/s plays the walk clip at 0.75.
	/// </summary>
	public float walkMaxAnimationSpeed = 0.75f;
	public float trotMaxAnimationSpeed = 1.0f;
	public float runMaxAnimationSpeed = 1.0f;
	/// <summary>
	/// The jump pose plays forward at jumpAnimationSpeed while rising and backward at
	/// -landAnimationSpeed after the apex.
	/// </summary>
	public float jumpAnimationSpeed = 1.15f;
	public float landAnimationSpeed = 1.0f;

	/// <summary>
	/// Set to null when a required clip is missing, and every animation call in Update sits behind
	/// a check on it.
	/// </summary>
	private Animation _animation;
	
	/// <summary>
	/// On each grounded frame this is set to Idle and then always overwritten with Running,
	/// Trotting or Walking, so the idle clip is picked by low velocity rather than by this state.
	/// Jumping is set by DidJump and lasts while airborne, because the in-air branch does not touch
	/// the state.
	/// </summary>
	private CharacterState _characterState;
		
	// The speed when walking
	public float walkSpeed = 2.0f;
	// after trotAfterSeconds of walking we trot with trotSpeed
	public float trotSpeed = 4.0f;
	// when pressing "Fire3" button (cmd) we start running
	public float runSpeed = 6.0f;
	
	/// <summary>
	/// While airborne and moving, this many units/s of horizontal velocity is added to
	/// inAirVelocity each second; landing clears it.
	/// </summary>
	public float inAirControlAcceleration = 3.0f;
		
	// How high do we jump when pressing jump and letting go immediately
	public float jumpHeight = 0.5f;
	
	// The gravity for the character
	public float gravity = 20.0f;
	/// <summary>
	/// Multiplied by deltaTime and used as the Lerp fraction. At 10 and 60 fps, about a sixth of
	/// the gap to the target speed closes each frame.
	/// </summary>
	public float speedSmoothing= 10f;
	/// <summary>
	/// Turn rate in degrees per second, converted to radians for RotateTowards. At 500 and 60 fps
	/// that is about 8.3 degrees per frame.
	/// </summary>
	public float rotateSpeed = 500.0f;
	/// <summary>
	/// Speed rises from walk to trot after this many seconds of continuous movement; walkTimeStart
	/// resets whenever speed falls below 30% of walkSpeed.
	/// </summary>
	public float trotAfterSeconds = 3.0f;
	
	/// <summary>
	/// Gates ApplyJumping. gameOver sets it to false.
	/// </summary>
	public bool canJump = true;
	
	/// <summary>
	/// This is the minimum time after DidJump before ApplyJumping considers another jump.
	/// jumpTimeout is how long a stamped press stays valid, so a press up to 0.15 s before touching
	/// ground still jumps. groundedTimeout is the grace window of IsGroundedWithTimeout.
	/// </summary>
	private float jumpRepeatTime = 0.05f;
	private float jumpTimeout = 0.15f;
	private float groundedTimeout = 0.25f;
	
	// The camera doesnt start following the target immediately but waits for a split second to avoid too much waving around.
	private float lockCameraTimer = 0.0f;
	
	// The current move direction in x-z
	private Vector3 moveDirection = Vector3.zero;
	// The current vertical speed
	private float verticalSpeed = 0.0f;
	// The current x-z move speed
	private float moveSpeed = 0.0f;
	
	// The last collision flags returned from controller.Move
	private CollisionFlags collisionFlags; 

	// Are we jumping? (Initiated with jump button and not grounded yet)
	private bool jumping = false;
	/// <summary>
	/// Set by ApplyGravity once verticalSpeed reaches zero or less during a jump, and cleared again
	/// by DidJump.
	/// </summary>
	private bool jumpingReachedApex = false;
	/// <summary>
	/// True when the vertical input is below -0.2.
	/// </summary>
	private bool movingBack = false;
	/// <summary>
	/// Compared with the previous frame's value to restart lockCameraTimer when the character
	/// starts or stops moving.
	/// </summary>
	private bool isMoving = false;
	private float walkTimeStart = 0.0f;
	/// <summary>
	/// Starting at -10 means -10 + 0.15 is already past when play begins, so no jump happens before
	/// a real press. DidJump sets it back to -10 so that one press gives one jump.
	/// </summary>
	private float lastJumpButtonTime = -10.0f;
	/// <summary>
	/// At -1, lastJumpTime + jumpRepeatTime is never in the future, so the first jump is not
	/// blocked.
	/// </summary>
	private float lastJumpTime = -1.0f;
	private float lastJumpStartHeight = 0.0f;
	
	
	/// <summary>
	/// Extra horizontal velocity built up by in-air steering. It is added to each frame's movement
	/// and zeroed whenever IsGrounded reports ground.
	/// </summary>
	private Vector3 inAirVelocity = Vector3.zero;
	
	/// <summary>
	/// Stamped on each grounded frame and read by IsGroundedWithTimeout.
	/// </summary>
	private float lastGroundedTime = 0.0f;
	
	/// <summary>
	/// When false, Update resets the input axes and ApplyGravity leaves verticalSpeed unchanged.
	/// </summary>
	private bool isControllable = true;
	/// <summary>
	/// These mirror the arrowControl flags and are copied fresh each frame in UpdateTapControl.
	/// </summary>
	private bool isUpPressed = false;
	private bool isDownPressed = false;
	private bool isLeftPressed = false;
	private bool isRightPressed = false;
	private bool isRunPressed = false;
	private bool isJumpPressed = false;
	/// <summary>
	/// Holds the last vertical value from an up or down tap, so a left or right tap keeps the
	/// character moving the same way.
	/// </summary>
	private float oldV;
	/// <summary>
	/// Static, so it is shared by every instance. Touching "ground" sets it; top boxes and the red
	/// carpet clear it. OnGUI reads it to take a life, and Update reads it to choose the swim clip.
	/// </summary>
	public static bool isHitGround;
	/// <summary>
	/// Cleared at the end of gameOver. It blocks bouncer taps and lets the winner bonus block in
	/// gameOver run only on its first call.
	/// </summary>
	private bool isJumpAllowed = true;
	private GUIStyle buttonStyle;
	private bool isHitTopBox = false;
	/// <summary>
	/// Gains 100 on the first touch of each top box and loses 50 per life lost; gameOver can add
	/// time bonuses.
	/// </summary>
	private int numberOfPoints = 0;
	/// <summary>
	/// One flag per box, so each box scores only once.
	/// </summary>
	private bool pointsUpdatedTopBox1 = false;
	private bool pointsUpdatedTopBox2 = false;
	private bool pointsUpdatedTopBox3 = false;
	private bool pointsUpdatedTopBox4 = false;
	private bool pointsUpdatedTopBox5 = false;
	private bool pointsUpdatedTopBox6 = false;
	private bool pointsUpdatedTopBox7 = false;
	private bool pointsUpdatedTopBox8 = false;
	/// <summary>
	/// Once true, OnGUI calls gameOver on every GUI call.
	/// </summary>
	private bool isGameOver = false;
	/// <summary>
	/// Only set by touching the boat while the game is not already over.
	/// </summary>
	private bool isWinner = false;
	/// <summary>
	/// Number of the last top box touched. Box N expects N-1 here, and the boat expects 8.
	/// </summary>
	private int lastHitTopBox = 0;
	/// <summary>
	/// Text shown above the buttons in gameOver; a later assignment replaces an earlier one.
	/// </summary>
	private string reloadMsg = string.Empty;
	/// <summary>
	/// Refreshed in OnGUI after gameOver may already have run in that same call, so gameOver sees
	/// the previous call's value.
	/// </summary>
	private float screenDpi;
	private int screenWidth;
	private int screenHeight;
	/// <summary>
	/// The saved best for the current level, loaded in Awake and compared when saving a new record.
	/// </summary>
	private int recordPoints;
	public Transform firePrefab;
	/// <summary>
	/// Loaded from Resources again on each hazard hit and used as the template for the explosion
	/// instance.
	/// </summary>
	private GameObject explodeGO;
	/// <summary>
	/// Set by touching blockCylinder, which makes Update orbit the character around bcCube. It is
	/// cleared by DidJump, by landing on a top box, and by OnGUI while isHitGround is true.
	/// </summary>
	private bool isRotateAroundBcBlock = false;

	/// <summary>
	/// Each clip is played through PlayOneShot, and only while isStopMusic equals "false".
	/// </summary>
	public AudioClip boxWalkingSound;
	public AudioClip redCarpetWalkingSound;
	public AudioClip winnerSound;
	public AudioClip groundTouchSound;
	public AudioClip deadSound;
	
	//top box sound flags
	private bool isPlayingSound = false;
	/// <summary>
	/// One flag per box, so each box's walking sound starts once. Box 1 also replays its sound
	/// after the red-carpet sound has played.
	/// </summary>
	private bool isPlayingSound1 = false;
	private bool isPlayingSound2 = false;
	private bool isPlayingSound3 = false;
	private bool isPlayingSound4 = false;
	private bool isPlayingSound5 = false;
	private bool isPlayingSound6 = false;
	private bool isPlayingSound7 = false;
	private bool isPlayingSound8 = false;
	/// <summary>
	/// These make the winner and dead sounds play at most once per scene load.
	/// </summary>
	private bool isPlayingWinnerSound = false;
	private bool isPlayingRedCarpetSound = false;
	private bool isPlayingDeadSound = false;
	/// <summary>
	/// Compared as a string; sounds play only when the stored value is exactly "false".
	/// </summary>
	private string isStopMusic = "false";
	private bool isLandminePointsReduced = false;
	private bool isWindowBombPointsReduced = false;
	private bool isCogBombPointsReduced = false;
	/// <summary>
	/// Set by landing on any top box.
	/// </summary>
	public bool isHitAnyTopBox = false;
	private bool isBoatInstantiated = false;
	/// <summary>
	/// Cleared by landing on a top box or the red carpet, so the next ground touch creates a new
	/// wake.
	/// </summary>
	private bool isWakeInstantiated = false;
	private bool isHitBoat = false;
	/// <summary>
	/// The boat created on the first touch of topBox8. It is destroyed if the player reaches ground
	/// after box 8 without touching it.
	/// </summary>
	private UnityEngine.Object boatGameObject;
	/// <summary>
	/// Lets the ground touch stop the animation once; top boxes and the red carpet clear it again.
	/// </summary>
	private bool isStopAnimation = false;
	private GameObject wakeGameObject;
	/// <summary>
	/// One flag per box, so each stage is revealed only once.
	/// </summary>
	private bool isCube2Enabled = false;
	private bool isCube3Enabled = false;
	private bool isCube4Enabled = false;
	private bool isCube5Enabled = false;
	private bool isCube6Enabled = false;
	private bool isCube7Enabled = false;
	private bool isCube8Enabled = false;
	/// <summary>
	/// Keeps the boat-lost path from showing the banner and writing stars more than once.
	/// </summary>
	private bool isShowBannerCalled = false;

	/// <summary>
	/// Reads settings, sets the initial facing, checks the animation setup and loads the current
	/// level's record.
	/// </summary>
	public void Awake () {
		isStopMusic =  PlayerPrefs.GetString("stopMusic");
		isHitGround = false;
		// Starts facing the object's forward so LookRotation in Update has a non-zero vector
		// before any input arrives.
		moveDirection = transform.TransformDirection(Vector3.forward);
		

		// If any required clip check below fails, _animation becomes null and Update skips all
		// animation.
		_animation = GetComponent(typeof(Animation)) as Animation;
		if(!_animation)
			Debug.Log("The character you would like to control doesn't have animations. Moving her might look weird.");

		if(!idleAnimation) {
				_animation = null;
				Debug.Log("No idle animation found. Turning off animations.");
		}
		if(!walkAnimation) {
				_animation = null;
				Debug.Log("No walk animation found. Turning off animations.");
		}
		if(!runAnimation) {
				_animation = null;
				Debug.Log("No run animation found. Turning off animations.");
		}
		if(!jumpPoseAnimation && canJump) {
				_animation = null;
				Debug.Log("No jump animation found and the character has canJump enabled. Turning off animations.");
		}

		// Multi-touch is needed so the on-screen controls can be held together, for example a
		// direction and run.
		Input.multiTouchEnabled = true;

		isHitGround = false;

		//load points
		if (Application.loadedLevelName == "level_one") recordPoints = PlayerPrefs.GetInt("my_points_level_one");
		// Each level has its own record key. A scene name matching none of them leaves
		// recordPoints at 0.
		if (Application.loadedLevelName == "level_two") recordPoints = PlayerPrefs.GetInt("my_points_level_two");
		if (Application.loadedLevelName == "level_three") recordPoints = PlayerPrefs.GetInt("my_points_level_three");


	}


	/// <summary>
	/// Turns the input into a camera-relative moveDirection and a smoothed moveSpeed when grounded,
	/// or into in-air steering velocity when airborne.
	/// </summary>
	public void UpdateSmoothedMovementDirection (){
		
		Transform cameraTransform = Camera.main.transform;
		bool grounded = IsGrounded();
		
		// Forward vector relative to the camera along the x-z plane	
		Vector3 forward = cameraTransform.TransformDirection(Vector3.forward);
		forward.y = 0;
		// Zeroing y and normalising keeps forward flat and of unit length, so right, built below
		// as (z, 0, -x), is unit length too; forward (0,0,1) gives right (1,0,0).
		forward = forward.normalized;

		// Right vector relative to the camera
		// Always orthogonal to the forward vector
		Vector3 right = new Vector3(forward.z, 0, -forward.x);

		// Up and down taps override the raw axis with ±1 and remember it in oldV. If both are
		// pressed, down wins because it is checked second.
		float v = Input.GetAxisRaw("Vertical");
		if (isUpPressed) {
			v = 1;
			oldV = v;
		}
		if (isDownPressed) {
			v = -1;
			oldV = v;
		}


		float h = Input.GetAxisRaw("Horizontal");

		// Left and right taps give a gentle ±0.3 turn and replace v with oldV. After an up tap,
		// holding left gives -0.3·right + 1·forward, a slow left turn while moving forward.
		if (isLeftPressed){
			h = -0.3f;
			v = oldV;
			
		}
		if (isRightPressed) {
			h = 0.3f;
			v = oldV;
		}


		// are we going backwards or not
		if(v < -0.2f)
			movingBack = true;
		else
			movingBack = false;
		
		bool wasMoving = isMoving;
		// Values at or below 0.1 count as no input.
		isMoving = Mathf.Abs (h) > 0.1f || Mathf.Abs (v) > 0.1f;
			
		// Target direction relative to the camera
		Vector3 targetDirection = h * right + v * forward;
		
		// Grounded controls
		if (grounded)
		{
			// Lock camera for short period when transitioning moving & standing still
			lockCameraTimer += Time.deltaTime;
			// The camera-lock timer restarts on the frame movement starts or stops.
			if (isMoving != wasMoving) lockCameraTimer = 0.0f;

			// We store speed and direction seperately,
			// so that when the character stands still we still have a valid forward direction
			// moveDirection is always normalized, and we only update it if there is user input.
			if (targetDirection != Vector3.zero)
			{
				// If we are really slow, just snap to the target direction
				if (moveSpeed < walkSpeed * 0.9f && grounded) {
					// Below 90% of walkSpeed (1.8 by default) the direction snaps straight to the
					// input; above it, the character turns at rotateSpeed.
					moveDirection = targetDirection.normalized;
				}
				// Otherwise smoothly turn towards it
				else
				{
					// Turns by at most the frame's angle budget; the large magnitude limit leaves
					// length alone, and the result is re-normalised.
					moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000);
					
					moveDirection = moveDirection.normalized;
				}	
			}
			
			// Smooth the speed based on the current target direction
			float curSmooth = speedSmoothing * Time.deltaTime;
			
			// Choose target speed
			//* We want to support analog input but make sure you cant walk faster diagonally than just forward or sideways
			float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);
		
			// Overwritten by one of the three branches below.
			_characterState = CharacterState.Idle;
			
			// Pick speed modifier
			if (Input.GetKey (KeyCode.LeftShift) | Input.GetKey(KeyCode.RightShift) | isRunPressed)
			{
				// Shift or the run tap gives runSpeed. Clamping first keeps diagonal keyboard
				// input of magnitude 1.414 at 1, so it reaches exactly 6.
				targetSpeed *= runSpeed;
				_characterState = CharacterState.Running;
			}
			else if (Time.time - trotAfterSeconds > walkTimeStart)
			{
				// After trotAfterSeconds of uninterrupted movement the target rises to trotSpeed.
				targetSpeed *= trotSpeed;
				_characterState = CharacterState.Trotting;
			}
			else
			{
				targetSpeed *= walkSpeed;
				_characterState = CharacterState.Walking;
			}
			
			// Eases toward the target instead of jumping to it, so speed builds over several
			// frames.
			moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
			
			// Reset walk time start when we slow down
			if (moveSpeed < walkSpeed * 0.3f)
				walkTimeStart = Time.time;
		}
		// In air controls
		else
		{
			// Lock camera while in air
			if (jumping)
				lockCameraTimer = 0.0f;
			
			// Steering in the air adds acceleration along the input direction rather than setting
			// speed directly.
			if (isMoving)
				inAirVelocity += targetDirection.normalized * Time.deltaTime * inAirControlAcceleration;
		}	
	}
	
	/// <summary>
	/// Turns a recent jump press into upward speed when grounded. The press time comes from the
	/// Jump button or the bouncer tap, so a slightly early press still counts.
	/// </summary>
	public void ApplyJumping (){
		// Prevent jumping too fast after each other

		if (lastJumpTime + jumpRepeatTime > Time.time)
			return;

		if (IsGrounded() && canJump)
		{
			// Only jump when pressing the button down
			if (Time.time < lastJumpButtonTime + jumpTimeout)
			{
				// With jumpHeight 0.5 and gravity 20 this gives sqrt(20), about 4.47 units/s
				// upward.
				verticalSpeed = CalculateJumpVerticalSpeed (jumpHeight);
				// SendMessage also reaches this component's own DidJump, which marks the jump and
				// consumes the press.
				SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
			}
		}				
	}
	
	/// <summary>
	/// Detects the apex, zeroes vertical speed on ground and otherwise subtracts gravity·deltaTime.
	/// </summary>
	public void ApplyGravity (){
	
		if (isControllable)	// don't move player at all if not controllable.
		{
			
			bool jumpButton = Input.GetButton("Jump");

				if (jumping && !jumpingReachedApex)  {

					// Rising speed has fallen to zero, so the jump has peaked; Update's animation
					// then plays the pose backward.
					if(verticalSpeed <= 0) {
						jumpingReachedApex = true;
						SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
					}
				
				}
				
				// IsGrounded reflects the previous frame's Move, so verticalSpeed stays at zero
				// while standing.
				if (IsGrounded ()){
					verticalSpeed = 0.0f;
				
				}
				else{
			
					verticalSpeed -= gravity * Time.deltaTime;
			
				}



		
		}
			
	}
	
	/// <summary>
	/// From v² = 2gh, this is the launch speed that just reaches the target height under this
	/// gravity.
	/// </summary>
	public float CalculateJumpVerticalSpeed (float targetJumpHeight){
		// From the jump height and gravity we deduce the upwards speed 
		// for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}
	
	public void DidJump (){
		jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		lastJumpStartHeight = transform.position.y;
		// Consuming the press stops a held or repeated stamp from firing again until a new one
		// arrives.
		lastJumpButtonTime = -10;
		
		_characterState = CharacterState.Jumping;
		// A jump ends the orbit around the cylinder block.
		isRotateAroundBcBlock = false;	
	}

	/// <summary>
	/// Copies the on-screen control flags into this component's input flags each frame.
	/// </summary>
	public void UpdateTapControl() {
		


		if(arrowControl.IsUpArrow) {
			isUpPressed = true;
		} else {
			isUpPressed = false;
		}
		
		if(arrowControl.IsDownArrow) {
			isDownPressed = true;
		} else {
			isDownPressed = false;
		}

		if(arrowControl.IsLeftArrow) {
			isLeftPressed = true;
		} else {
			isLeftPressed = false;
		}

		if(arrowControl.IsRightArrow) {
			isRightPressed = true;
		} else {
			isRightPressed = false;
		}

		// A bouncer tap stamps the press time like the Jump button. While the flag stays set and
		// no jump is in progress it is stamped again each frame; during a jump or after game over
		// it is cleared instead.
		if(arrowControl.IsBouncer) {
			if (!jumping && isJumpAllowed) {
				lastJumpButtonTime = Time.time;
			} else {
				arrowControl.IsBouncer = false;
			}
		} 
		
		if(arrowControl.IsRunner) {
			isRunPressed = true;
		} else {
			isRunPressed = false;
		}


		
	}

	/// <summary>
	/// Runs each frame, from input and movement through animation, facing, landing and the orbit
	/// and wake.
	/// </summary>
	public void Update() {
		
		if (!isControllable)
		{
			// kill all inputs if not controllable.
			Input.ResetInputAxes();
		}

		// The press time is stamped here; ApplyJumping decides later in this frame whether it
		// becomes a jump.
		if (Input.GetButtonDown ("Jump") ){
			lastJumpButtonTime = Time.time;
		
		}

		UpdateTapControl();
		
		// The order matters. ApplyGravity zeroes verticalSpeed while the last Move reported
		// ground, and ApplyJumping runs after it so the jump speed survives into this frame's
		// Move.
		UpdateSmoothedMovementDirection();	
		
		// Apply gravity
		// - extra power jump modifies gravity
		// - controlledDescent mode modifies gravity
		ApplyGravity ();
		
		// Apply jumping logic
		ApplyJumping ();
	
		// Calculate actual motion
		Vector3 movement = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed, 0) + inAirVelocity;
		// The combined velocity is scaled to a per-frame step. For example, speed 2 at 50 fps
		// moves 0.04 units forward.
		movement *= Time.deltaTime;
		
		// Move the controller
		CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
		// The flags returned here are what IsGrounded reads until the next Move.
		collisionFlags = controller.Move(movement);
		
		// ANIMATION sector
		if(_animation) {
		// Going up, the jump pose plays forward and holds its last frame; after the apex it plays
		// backward at -landAnimationSpeed.
		if(_characterState == CharacterState.Jumping) {
			// Animation when character is jumped
			if(_animation[jumpPoseAnimation.name] != null ) {
			if(!jumpingReachedApex) {
				_animation[jumpPoseAnimation.name].speed = jumpAnimationSpeed;
				_animation[jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
				_animation.CrossFade(jumpPoseAnimation.name);
			} else {
				_animation[jumpPoseAnimation.name].speed = -landAnimationSpeed;
				_animation[jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
				_animation.CrossFade(jumpPoseAnimation.name);				
			}
			}
		} else {
			// Below a squared speed of 0.1 (about 0.32 units/s) the idle clip wins, whatever the
			// state.
			if(controller.velocity.sqrMagnitude < 0.1f) {
				_animation.CrossFade(idleAnimation.name);
			} else if(_characterState == CharacterState.Running && !isHitGround) {
				_animation[runAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, runMaxAnimationSpeed);
				_animation.CrossFade(runAnimation.name);
			} else if(_characterState == CharacterState.Running && isHitGround) {
				// While isHitGround is set, any moving state plays the swim clip at a fixed half
				// speed.
				_animation[swimAnimation.name].speed = 0.5f;
				_animation.CrossFade(swimAnimation.name);
			} else if(_characterState == CharacterState.Trotting && !isHitGround) {
				_animation[walkAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, trotMaxAnimationSpeed);
				_animation.CrossFade(walkAnimation.name);
				
			}  else if(_characterState == CharacterState.Trotting && isHitGround) {
				_animation[swimAnimation.name].speed = 0.5f;
				_animation.CrossFade(swimAnimation.name);
			} else if(_characterState == CharacterState.Walking && !isHitGround) {
				_animation[walkAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, walkMaxAnimationSpeed);
				_animation.CrossFade(walkAnimation.name);
			}  else if(_characterState == CharacterState.Walking && isHitGround) {
				_animation[swimAnimation.name].speed = 0.5f;
				_animation.CrossFade(swimAnimation.name);
			}
		}
		}
		// ANIMATION sector
		
		// Set rotation to the move direction	
		if (IsGrounded())
		{			
			// moveDirection is only ever given normalised, non-zero vectors, so LookRotation has a
			// valid forward here.
			transform.rotation = Quaternion.LookRotation(moveDirection);	
		}
		else
		{
			Vector3 xzMove = movement;
			xzMove.y = 0;
			// In the air the character faces its horizontal motion, but only when the step exceeds
			// about 0.03 units, so tiny steps don't spin it.
			if (xzMove.sqrMagnitude > 0.001f)
			{
				transform.rotation = Quaternion.LookRotation(xzMove);
			}
		}	
		
		// We are in jump mode but just became grounded
		if (IsGrounded())
		{
			// Landing clears in-air steering and ends the jump.
			lastGroundedTime = Time.time;
			inAirVelocity = Vector3.zero;
			if (jumping)
			{
				jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);					
			}
		}
		
		if(isRotateAroundBcBlock) {
		
			var gameObj = GameObject.Find("bcCube");
			// Orbits bcCube at 100 degrees per second, looking the object up by name every frame.
			transform.RotateAround (gameObj.transform.position, Vector3.up, 100 * Time.deltaTime);
		}
		
		if(isWakeInstantiated && wakeGameObject != null) updateWake();
	}

	public void updateWake() {
		// Keeps the wake 4 units below the character.
		wakeGameObject.transform.position = new Vector3(transform.position.x, transform.position.y-4, transform.position.z);
	}
	
	/// <summary>
	/// Called by Move for each contact. The tag checks are independent ifs, and each branch guards
	/// its one-time effects with its own flags.
	/// </summary>
	public void OnControllerColliderHit (ControllerColliderHit hit){ 
	 	
	 	if (hit.gameObject.tag == "topBox1") {
	 		// Marks the box as visited.
	 		hit.gameObject.renderer.material.color = Color.green;

			// Reveals the next stage once; level_three also enables extra obstacles.
			if(!isCube2Enabled) {
		 		enableParentAndChild(GameObject.Find("Cube2").transform);
				if (Application.loadedLevelName == "level_three") {
					enableParentAndChild(GameObject.Find("block23").transform);
				}
				
				isCube2Enabled = true;
			}

			if(!pointsUpdatedTopBox1) {
				lastHitTopBox = 1;
				numberOfPoints = numberOfPoints + 100;	
				pointsUpdatedTopBox1 = true;			
			}

			// Box 1's sound also restarts if the red-carpet sound was the last one played.
			if(!isPlayingSound1 || isPlayingRedCarpetSound == true) {
				audio.Stop();
				if(isStopMusic == "false") audio.PlayOneShot(boxWalkingSound, 0.7F);
				isPlayingSound1 = true;
				isPlayingRedCarpetSound = false;
			}
				
		}

		if (hit.gameObject.tag == "topBox2") {
	 		hit.gameObject.renderer.material.color = Color.green;

			if(!isCube3Enabled) {
		 		enableParentAndChild(GameObject.Find("Cube3").transform);
				if (Application.loadedLevelName == "level_three") {
					enableParentAndChild(GameObject.Find("block34").transform);
				}
				
				isCube3Enabled = true;
			}
			
			if(!pointsUpdatedTopBox2) {
				// Box 2 must follow box 1, so going 1 then 3 ends the game. The box still records
				// itself and scores.
				if(lastHitTopBox != 1) {
					reloadMsg = "Junmp out of order!";
					isGameOver = true;
				}
				lastHitTopBox = 2;			
				numberOfPoints = numberOfPoints + 100;
				pointsUpdatedTopBox2 = true;			
			}

			if(!isPlayingSound2) {
				audio.Stop();
				if(isStopMusic == "false") audio.PlayOneShot(boxWalkingSound, 0.7F);
				isPlayingSound2 = true;
			}
				
		}

		if (hit.gameObject.tag == "topBox3") {
	 		hit.gameObject.renderer.material.color = Color.green;
	 		
			if(!isCube4Enabled) {
		 		enableParentAndChild(GameObject.Find("Cube4").transform);
				if (Application.loadedLevelName == "level_three") {
					
					enableParentAndChild(GameObject.Find("blockCylinder").transform);
				}
				
				
				isCube4Enabled = true;
			}

			if(!pointsUpdatedTopBox3) {
				if(lastHitTopBox != 2) {
					reloadMsg = "Junmp out of order!";
					isGameOver = true;
				}
				lastHitTopBox = 3;				
				numberOfPoints = numberOfPoints + 100;	
				pointsUpdatedTopBox3 = true;			
			}

			if(!isPlayingSound3) {
				audio.Stop();
				if(isStopMusic == "false") audio.PlayOneShot(boxWalkingSound, 0.7F);
				isPlayingSound3 = true;
			}
				
				
		}

		if (hit.gameObject.tag == "topBox4") {
	 		hit.gameObject.renderer.material.color = Color.green;

			if(!isCube5Enabled) {
		 		enableParentAndChild(GameObject.Find("Cube5").transform);
				if (Application.loadedLevelName == "level_three") {
					enableParentAndChild(GameObject.Find("block45").transform);
				}
				
				isCube5Enabled = true;
			}

			if(!pointsUpdatedTopBox4) {
				if(lastHitTopBox != 3) {
					reloadMsg = "Junmp out of order!";
					isGameOver = true;
				}
				lastHitTopBox = 4;				
				numberOfPoints = numberOfPoints + 100;		
				pointsUpdatedTopBox4 = true;			
			}
			
			if(!isPlayingSound4) {
				audio.Stop();
				if(isStopMusic == "false") audio.PlayOneShot(boxWalkingSound, 0.7F);
				isPlayingSound4 = true;
			}

		}



		if (hit.gameObject.tag == "topBox5") {
	 		hit.gameObject.renderer.material.color = Color.green;

			if(!isCube6Enabled) {
		 		enableParentAndChild(GameObject.Find("Cube6").transform);
				if (Application.loadedLevelName == "level_three") {
					enableParentAndChild(GameObject.Find("cogWeel_1").transform);
					enableParentAndChild(GameObject.Find("cogWeel_2").transform);
				}
				
				isCube6Enabled = true;
			}

			if(!pointsUpdatedTopBox5) { 
				if(lastHitTopBox != 4) {
					reloadMsg = "Junmp out of order!";
					isGameOver = true;
				}
				lastHitTopBox = 5;	
				numberOfPoints = numberOfPoints + 100;	
				pointsUpdatedTopBox5 = true;				
			}

			if(!isPlayingSound5) {
				audio.Stop();
				if(isStopMusic == "false") audio.PlayOneShot(boxWalkingSound, 0.7F);
				isPlayingSound5 = true;
			}

		}

		if (hit.gameObject.tag == "topBox6") {
	 		hit.gameObject.renderer.material.color = Color.green;

			if(!isCube7Enabled) {
		 		enableParentAndChild(GameObject.Find("Cube7").transform);
				
				if (Application.loadedLevelName == "level_two") {
					enableParentAndChild(GameObject.Find("blockers").transform);
				}

				if (Application.loadedLevelName == "level_three") {
					enableParentAndChild(GameObject.Find("blockRotateCube").transform);
				}
				
				isCube7Enabled = true;
			}
			
			if(!pointsUpdatedTopBox6) {
				if(lastHitTopBox != 5) {
					reloadMsg = "Junmp out of order!";
					isGameOver = true;
				}
				lastHitTopBox = 6;				
				numberOfPoints = numberOfPoints + 100;	
				pointsUpdatedTopBox6 = true;					
			}

			if(!isPlayingSound6) {
				audio.Stop();
				if(isStopMusic == "false") audio.PlayOneShot(boxWalkingSound, 0.7F);
				isPlayingSound6 = true;
			}

		}


		if (hit.gameObject.tag == "topBox7") {
	 		hit.gameObject.renderer.material.color = Color.green;

			if(!isCube8Enabled) {
		 		enableParentAndChild(GameObject.Find("Cube8").transform);
				if (Application.loadedLevelName == "level_three") {
					enableParentAndChild(GameObject.Find("windowControl").transform);
				}
				
				isCube8Enabled = true;
			}
			
			if(!pointsUpdatedTopBox7) {
				if(lastHitTopBox != 6) {
					reloadMsg = "Junmp out of order!";
					isGameOver = true;
				}
				lastHitTopBox = 7;				
				numberOfPoints = numberOfPoints + 100;	
				pointsUpdatedTopBox7 = true;					
			}

			if(!isPlayingSound7) {
				audio.Stop();
				if(isStopMusic == "false") audio.PlayOneShot(boxWalkingSound, 0.7F);
				isPlayingSound7 = true;
			}
				
				
		}

		if (hit.gameObject.tag == "topBox8") {
	 		hit.gameObject.renderer.material.color = Color.green;



			// Spawns the boat once at a position chosen per level; an unrecognised level leaves it
			// at the origin.
			if(!isBoatInstantiated) {
				
				GameObject boatPrefab = Resources.Load("fishing_boat_jumper") as GameObject;		
				
				float boatX = 0.0f;
				float boatY = 0.0f;
				float boatZ = 0.0f;
				if(Application.loadedLevelName == "level_one" ) {	
					boatX = 20.03349f;
					boatY = 0.04f;
					boatZ = 31.86854f;
				}
				
				if(Application.loadedLevelName == "level_two" ) {	
					boatX = 37.46869f;
					boatY = 0.47f;
					boatZ = 45.92492f;
				}

				if(Application.loadedLevelName == "level_three" ) {	
					
					boatX = 20.22221f;
					boatY = 1.56f;
					boatZ = 31.66922f;
				
				}					




				
				boatGameObject = Instantiate(boatPrefab, new Vector3(boatX, boatY, boatZ), Quaternion.identity);





				isBoatInstantiated = true;
			}


			// Unlike the other boxes, box 8's sound sits inside its first-score block.
			if(!pointsUpdatedTopBox8) {
				if(lastHitTopBox != 7) {
					reloadMsg = "Junmp out of order!";
					isGameOver = true;
				}
				lastHitTopBox = 8;
				numberOfPoints = numberOfPoints + 100;		
				pointsUpdatedTopBox8 = true;							

				if(!isPlayingSound8) {
					audio.Stop();
					if(isStopMusic == "false") audio.PlayOneShot(boxWalkingSound, 0.7F);
					isPlayingSound8 = true;
				}
			}
				
				
		}


		// Landing on any top box clears the ground and life-loss flags, so the next ground touch
		// costs a life again, and it resets the orbit, animation-stop and wake flags.
		if (hit.gameObject.tag == "topBox1" || hit.gameObject.tag == "topBox2" || hit.gameObject.tag == "topBox3"
			|| hit.gameObject.tag == "topBox4" || hit.gameObject.tag == "topBox5" || hit.gameObject.tag == "topBox6"
				|| hit.gameObject.tag == "topBox7" || hit.gameObject.tag == "topBox8") {
					
			isHitGround = false;
			HealthControl.IS_LIFE_UPDATED = false;
			isRotateAroundBcBlock = false;
			isLandminePointsReduced = false;
			isWindowBombPointsReduced = false;
			isCogBombPointsReduced = false;
			isHitAnyTopBox = true;
			isStopAnimation = false;
			isWakeInstantiated = false;			
			
			
				
		}

		if (hit.gameObject.tag == "ground") {

			isHitGround = true;
			
			// Reaching ground after box 8 while the boat still exists removes the boat and ends
			// the game; the banner and stars are handled once, with LIVES - 1.
			if(lastHitTopBox == 8 && boatGameObject != null) {

				Destroy(boatGameObject);
				reloadMsg = "Boat gone!";
				isGameOver = true;
				

				if(!isShowBannerCalled) {
					GameObject winnerBanner = GameObject.Find("winnerBanner");	
					winnerBanner.SendMessage("showBanner", 2.0f);
					isShowBannerCalled = true;
					setWinnerStars(HealthControl.LIVES-1);
				}

			}	

			// Stops the animation once per entry into the water.
			if(!isStopAnimation && _animation) {
				_animation.Stop();
				isStopAnimation = true;
			}

			// A wake appears at the touched ground object's position and then follows the
			// character from Update.
			if(!isWakeInstantiated) {	
				GameObject prefab = Resources.Load("water_wake") as GameObject;

				wakeGameObject = Instantiate(prefab, hit.gameObject.transform.position, Quaternion.identity) as GameObject;				
				isWakeInstantiated = true;
			}		
		
		}

		// The mine explodes and is removed, and the game ends.
		if (hit.gameObject.tag == "landmine" ) {
			explodeGO = Resources.Load("eplo") as GameObject;
		
			Instantiate(explodeGO, hit.gameObject.transform.position, Quaternion.identity);
			Destroy(hit.gameObject);
			
			reloadMsg = "Jump higher next time!";
			isGameOver = true;	
		}

		// Unlike the mine and the cog, the window bomb is not destroyed.
		if (hit.gameObject.tag == "windowBomb") {
			explodeGO = Resources.Load("eplo") as GameObject;		
			Instantiate(explodeGO, hit.gameObject.transform.position, Quaternion.identity);
			reloadMsg = "Don't touch the bars!";
			isGameOver = true;	
		}
		
		if (hit.gameObject.tag == "blockCylinder" ) {
			isRotateAroundBcBlock = true;	
		}

		if (hit.gameObject.tag == "cog1" ) {
			explodeGO = Resources.Load("eplo") as GameObject;
		
			Instantiate(explodeGO, hit.gameObject.transform.position, Quaternion.identity);
			
			Destroy(hit.gameObject);
			
			reloadMsg = "Beware of those cogs!";
			isGameOver = true;
		}
		
		// The red carpet clears the ground flag and plays its sound until OnGUI resets
		// isPlayingSound after a lost life.
		if (hit.gameObject.tag == "redCarpet") {
			
			isHitGround = false;
			
			if(!isPlayingSound) {
				audio.Stop();
				if(isStopMusic == "false")  audio.PlayOneShot(redCarpetWalkingSound, 0.7F);
				isPlayingSound = true;
				isPlayingRedCarpetSound = true;
			}
			isStopAnimation = false;
			isWakeInstantiated = false;
		}	

		if (hit.gameObject.tag == "boat") {
			
			isHitBoat = true;
			// Reaching the boat without box 8 as the last box ends the game as out of sequence.
			if(lastHitTopBox != 8) {
					reloadMsg = "Junmp out of order!";
					isGameOver = true;
				}

			if(!isPlayingWinnerSound) {
				audio.Stop();
				if(isStopMusic == "false")  audio.PlayOneShot(winnerSound, 0.7F);
				isPlayingWinnerSound = true;
			}
			

			// A win needs the game still running; it scores 100 and ends the game as a winner.
			if(!isGameOver) {
				lastHitTopBox = 8;			
				numberOfPoints = numberOfPoints + 100;
				pointsUpdatedTopBox8 = true;
				reloadMsg = "Winner!";
				isWinner = true;
				isGameOver = true;
			}
				
		}	
	}
	
	// Various utils
	
	public float GetSpeed (){
		// Returns the smoothed horizontal speed.
		return moveSpeed;
	}
	
	public bool IsJumping (){
		
		// Unless the object name contains "fab", this switches from the swim clip to the walk clip
		// as a side effect before returning the jump flag.
		if(transform.name.Contains("fab")) {
		} else {
			if(_animation[swimAnimation.name].enabled) {
				_animation.CrossFade(walkAnimation.name);
			}
		}
		
		return jumping;
	}
	
	public bool IsGrounded (){
		// Reads the below-collision flag from the most recent Move.
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}

	public Vector3 GetDirection (){
		return moveDirection;
	}
	
	public bool IsMovingBackwards (){
		return movingBack;
	}
	
	public float GetLockCameraTimer (){
		return lockCameraTimer;
	}

	public bool IsMoving()  {

		// Uses only the raw keyboard axes, not the tap flags, and needs their absolute sum above
		// 0.5, a different test from the isMoving field.
		if(Mathf.Abs(Input.GetAxisRaw("Vertical")) + Mathf.Abs(Input.GetAxisRaw("Horizontal")) > 0.5) { 
			return true;  
		} else { 
			return false; 
		}


	}	

	public bool HasJumpReachedApex() {
	
		return jumpingReachedApex;
	}
	public bool IsGroundedWithTimeout (){
		// Still counts as grounded for groundedTimeout seconds after the last grounded frame.
		return lastGroundedTime + groundedTimeout > Time.time;
	}
	
	public void Reset (){
		// Unity calls Reset when the component is added or reset in the editor, which tags the
		// object as Player.
		gameObject.tag = "Player";
	}	



	/// <summary>
	/// Enables the renderer and collider of the parent and of its direct children only, not deeper
	/// descendants.
	/// </summary>
	public void enableParentAndChild(Transform parent) {
		if(parent.renderer != null) parent.renderer.enabled = true;
		if(parent.collider != null) parent.collider.enabled = true;
		
		foreach (Transform child in parent) {	
			if(child.renderer != null) {child.renderer.enabled = true; }
			if(child.collider != null) {child.collider.enabled = true; }
		}
	}	

	/// <summary>
	/// Unity can call OnGUI several times per frame, so everything here, including gameOver, runs
	/// once per GUI event.
	/// </summary>
	public void OnGUI () {
		if(isGameOver) {
			gameOver();
		} else if(HealthControl.IS_SHOW_MENU) {
			reloadMsg = "Game stopped!";
			gameOver();
		}
		if(isHitGround) {
			isRotateAroundBcBlock = false;
			// IS_LIFE_UPDATED lets one ground touch cost only one life until a top box clears it.
			// With one life left, the game ends instead of dropping to zero.
			if(!HealthControl.IS_LIFE_UPDATED) {
				isPlayingSound = false;
				
				if(HealthControl.LIVES == 1) {
					reloadMsg = "Life over!";
					gameOver();
					
				}else {
					//decrease number of lives
					audio.Stop();
					if(isStopMusic == "false")audio.PlayOneShot(groundTouchSound, 1);
					HealthControl.LIVES--;
					HealthControl.IS_LIFE_UPDATED = true;
					numberOfPoints =numberOfPoints - 50;

				}

				
			}
			
		}
		
			
		
		
		var style = new GUIStyle("label");
		style.normal.textColor = Color.white;	
		
		
		screenDpi = Screen.dpi;
		// Below 300 dpi the score text uses 25 points, otherwise 50.
		if(screenDpi < 300) {
			style.fontSize = 25;
		} else {
			style.fontSize = 50;
		}
		
		
		// Points and record sit at 33% and 57% of the width; on a 1080-pixel screen that is x =
		// 356 and x = 616.
		var pointsX = Mathf.RoundToInt(Screen.width*0.33f);
		var recordX = Mathf.RoundToInt(Screen.width*0.57f);

		GUI.Label(new Rect(pointsX, 10, 300, 100), "Points: " + numberOfPoints, style);
		GUI.Label(new Rect(recordX, 10, 300, 100), "Record: " + recordPoints, style);
		
		
	}

	/// <summary>
	/// Stops the timer, records a loss or the stars, plays the dead sound once and draws the result
	/// with its buttons. It runs on every GUI call once the game is over.
	/// </summary>
	public void gameOver() {
		
		timeControl.IS_RUNNING = false;
		
		
		// A loss is marked through HealthControl.
		if(!isWinner) HealthControl.IS_LIFE_OVER = true;
		
		if(isWinner) {
			setWinnerStars(HealthControl.LIVES);
		}
		
		
		
		if(!isWinner) {
			if(!isPlayingDeadSound) {
				audio.Stop();
				// No dead sound when the player stopped the game from the menu.
				if(isStopMusic == "false" && reloadMsg != "Game stopped!") audio.PlayOneShot(deadSound, 1);
				isPlayingDeadSound = true;
			}
			
		}

		if(isWinner && isJumpAllowed) {
		
			GameObject winnerBanner = GameObject.Find("winnerBanner");	
			winnerBanner.SendMessage("showBanner", 1f);

			// The bonuses add up. A 9-second finish passes all three checks, adds 600 and keeps
			// the last message.
			if( timeControl.minPassed == 0 && timeControl.secPassed < 30) {
				numberOfPoints = numberOfPoints + 100;
				reloadMsg = "100 bonus, less then 30 sec!";
			}
			
			if( timeControl.minPassed == 0 && timeControl.secPassed < 20) {
				numberOfPoints = numberOfPoints + 200;
				reloadMsg = "300 bonus, less then 20 sec!";
			}
			
			if( timeControl.minPassed == 0 && timeControl.secPassed < 10) {
				numberOfPoints = numberOfPoints + 300;
				reloadMsg = "500 bonus, less then 10 sec!";
			}
			
			// The score is stored only when it beats the record loaded in Awake.
			if (Application.loadedLevelName == "level_one" && numberOfPoints > recordPoints) PlayerPrefs.SetInt("my_points_level_one", numberOfPoints);
			if (Application.loadedLevelName == "level_two" && numberOfPoints > recordPoints) PlayerPrefs.SetInt("my_points_level_two", numberOfPoints);
			if (Application.loadedLevelName == "level_three" && numberOfPoints > recordPoints) PlayerPrefs.SetInt("my_points_level_three", numberOfPoints);
			
		}
		
		
			//not alow to JUMP
			isJumpAllowed = false;
			// From here on no jump can start, from the keyboard or a tap.
			canJump = false;
				
				buttonStyle =  new GUIStyle("button");
				var msgStyle =  new GUIStyle("button");
				
				var labelStyle = new GUIStyle(GUI.skin.label);
				
				screenWidth = Screen.width;
				screenHeight = Screen.height;
				
				var xPos = 0;
				var yPos = 0;
				var buttonWidth = 0;
				var buttonHeight = 0;
				var msgY = 0;
				// Sizes and positions are doubled on screens of 300 dpi or more.
				if(screenDpi < 300) {
					buttonStyle.fontSize = 20;
					labelStyle.fontSize = 20;
					msgStyle.fontSize = 20;
					xPos = Mathf.RoundToInt(screenWidth*0.34f);
					yPos = Mathf.RoundToInt(screenHeight*0.46f);
					buttonWidth = 300;
					buttonHeight = 50;
					msgY = 65;
				} else {
					buttonStyle.fontSize = 40;
					labelStyle.fontSize = 40;
					msgStyle.fontSize = 40;
					xPos = Mathf.RoundToInt(screenWidth*0.35f);
					yPos = Mathf.RoundToInt(screenHeight*0.4f);
					buttonWidth = 600;
					buttonHeight = 100;
					msgY = 130;
				}
				
				// The message sits msgY above the reload button, and the menu button sits msgY
				// below it.
				var screenMsg = new Rect(xPos, yPos-msgY, buttonWidth, buttonHeight);
				
				
				
					msgStyle.normal.textColor = Color.red;
				  	 
				GUI.Label(screenMsg, reloadMsg, msgStyle);
				
				// RepeatButton is true while held. It restores three lives and reloads the saved
				// level number, falling back to level_one.
				if (GUI.RepeatButton(new Rect(xPos, yPos, buttonWidth, buttonHeight), "RELOAD", buttonStyle)) {
						HealthControl.LIVES = 3;
						HealthControl.IS_LIFE_UPDATED = false;
						HealthControl.IS_LIFE_OVER = false;

						if (PlayerPrefs.GetInt("my_level") == 1) {
							Application.LoadLevel("level_one");
						} else if (PlayerPrefs.GetInt("my_level") == 2) {
							Application.LoadLevel("level_two");
						} else if (PlayerPrefs.GetInt("my_level") == 3) {
							Application.LoadLevel("level_three");
						} else {
							Application.LoadLevel("level_one");
						}				
				   }
				   
				   // Restores the life state before returning to the menu scene.
				   if (GUI.RepeatButton(new Rect(xPos, yPos+msgY, buttonWidth, buttonHeight), "MENU", buttonStyle)) {
						HealthControl.LIVES = 3;
						HealthControl.IS_LIFE_UPDATED = false;
						HealthControl.IS_LIFE_OVER = false;
						Application.LoadLevel("level_menu");
						
				   }

	}
	

	/// <summary>
	/// Stores stars equal to the life count (1 to 3) for the current level, and three stars unlock
	/// the next level. Any other count writes nothing, so the boat-lost path's LIVES - 1 stores 2
	/// stars when 3 lives are left.
	/// </summary>
	public void setWinnerStars(int numOfLives) {
		if(Application.loadedLevelName == "level_one") {
				if(numOfLives == 1) PlayerPrefs.SetInt("level_one_stars", 1);
				if(numOfLives == 2) PlayerPrefs.SetInt("level_one_stars", 2);
				if(numOfLives == 3) {
					PlayerPrefs.SetInt("level_one_stars", 3);
					PlayerPrefs.SetString("level_two_locked", "false");
				}
			
		}
		
		if(Application.loadedLevelName == "level_two") {
				if(numOfLives == 1) PlayerPrefs.SetInt("level_two_stars", 1);
				if(numOfLives == 2) PlayerPrefs.SetInt("level_two_stars", 2);
				if(numOfLives == 3) {
					PlayerPrefs.SetInt("level_two_stars", 3);
					PlayerPrefs.SetString("level_three_locked", "false");
				}
			
		}
		
		if(Application.loadedLevelName == "level_three") {
				if(numOfLives == 1) PlayerPrefs.SetInt("level_three_stars", 1);
				if(numOfLives == 2) PlayerPrefs.SetInt("level_three_stars", 2);
				if(numOfLives == 3)  {
					PlayerPrefs.SetInt("level_three_stars", 3);
				}
			
		}
	
	}
		
}
