/*
 * Drives one non-player character as a state machine over AiState. changeState loads speed, turn
 * speed, the rigidbody's kinematic flag, animation, audio and obstacle raycasting from the stats
 * object that matches the new state. It also schedules periodic checks with Invoke and
 * InvokeRepeating, and those checks call changeState again when the player comes within, or moves
 * beyond, a set distance. Each frame, Update picks a target direction for the current state and
 * passes it to Moving, which turns the transform, may detour around obstacles found by
 * raycastObstacles, and stores a desired velocity. FixedUpdate applies that velocity only on
 * frames where Moving ran; the correctVelocity flag, cleared by Update, links the two.
 * goToPosition, startPosition, speed and turnSpeed are shared by the scheduled callbacks and the
 * per-frame code, and Start must run first because it precomputes the squared distances those
 * checks compare against.
 */
using System;
using UnityEngine;

/// <summary>
/// Needs a Rigidbody on the same GameObject: changeState and FixedUpdate use myRigidbody without a
/// null check.
/// </summary>
public class NPC_AI : MonoBehaviour
{
    /// <summary>
    /// Each value has its own stats object below. changeState switches on it to load settings, and
    /// Update switches on it to choose the steering.
    /// </summary>
    public enum AiState
    {
        Normal,
        Follow,
        Run,
        RandomRun,
        Chase,
        FakeTween,
        FreeRoam,
        Idle,
        Dead,
        Attack
    }

    /// <summary>
    /// Only Walking and Flying change behavior in this class. Walking flattens targets to the
    /// horizontal plane and keeps the physics vertical velocity, while Flying picks full 3D random
    /// points. For the other values FixedUpdate sets no velocity.
    /// </summary>
    public enum MovementType
    {
        Walking,
        Swimmyng,
        Flying,
        Static,
        Rotating
    }

    public MovementType movementType;

    /// <summary>
    /// The value present at Start is passed to changeState, so it acts as the initial state; after
    /// that only changeState writes it in this class.
    /// </summary>
    public AiState state;

    /// <summary>
    /// Gates every write to an animation state's speed. changeAnimationSpeed, playAnimation and
    /// changeFollowPoint all leave clip speeds alone when this is false.
    /// </summary>
    public bool modifyAnimationSpeed;

    /// <summary>
    /// One settings object per state. changeState copies speed, kinematic flag, raycast flag, audio
    /// and animation data from the one that matches the new state.
    /// </summary>
    public ChasingStatsSerializable chasingStats;
    public AttackStatsSerializable attackStats;
    public DeadStatsSerializable deadStats;
    public FollowStatsSerializable followStats;
    public FreeroamStatsSerializable freeroamStats;
    public IdleStatsSerializable idleStats;
    public NormalStatsSerializable normalStats;
    public RandomrunStatsSerializable randomrunStats;
    public RunningStatsSerializable runningStats;
    public TweenStatsSerializable tweenStats;
    /// <summary>
    /// Ray layout and layer masks, plus the runtime RaycastsEnabled flag, which is true only when
    /// both the quality level and the current state allow rays.
    /// </summary>
    public RaycastDataSerializable raycastData;

    private Vector3 startPosition;
    /// <summary>
    /// Start squares this into requiredSqrDistanceToChangeTarget so checkIfTargetIsNear can compare
    /// squared magnitudes; for example, 1.5 becomes 2.25. Changing it after Start has no effect.
    /// </summary>
    public float requiredDistanceToChangeTarget = 1f;
    private float requiredSqrDistanceToChangeTarget = 1;
    /// <summary>
    /// Inspector values of speed and turnSpeed, captured in Start before any state overwrites them
    /// and passed to each stats object's correctSpeedIfZero.
    /// </summary>
    private float defaultSpeed;
    private float defaultTurnSpeed;
    /// <summary>
    /// Overwritten by every changeState with the new state's speed. FreeRoam steering reads this
    /// field directly, while the other moving states pass their stats speed to Moving.
    /// </summary>
    public float speed = 6.0f;

    /// <summary>
    /// Used as the per-second Slerp rate in Moving and facePlayer; with 4 and a 0.02 s frame the
    /// interpolation factor is 0.08.
    /// </summary>
    public float turnSpeed = 4.0f; //How fast the enemy turn around
    /// <summary>
    /// Squared into sqrSight at Start. checkIfShouldChase and checkIfShouldRun fire when the player
    /// is closer than this: sight 10 means a squared distance under 100.
    /// </summary>
    public float sight = 10.0f;
    /// <summary>
    /// Current steering target for Follow, RandomRun, FakeTween, FreeRoam and random Run. The
    /// target-picking methods write it and Update reads it.
    /// </summary>
    public Vector3 goToPosition;
    /// <summary>
    /// Target for chasing, fleeing, facing and every distance check; Start looks it up by tag when
    /// it is unset.
    /// </summary>
    public Transform player;
    private bool playerFound;
    private float sqrSight = 100.0f;

    private Transform myTransform;
    private Rigidbody myRigidbody;
    /// <summary>
    /// Written by Moving during Update and consumed by FixedUpdate; for walkers its y is replaced
    /// before use.
    /// </summary>
    private Vector3 desiredVelocity = Vector3.zero;
    /// <summary>
    /// Detour heading chosen when an obstacle is hit; Moving keeps turning toward it while
    /// isAvoidingObstacle stays true.
    /// </summary>
    private Vector3 desiredDirection = Vector3.forward;
    private RaycastHit hit;
    /// <summary>
    /// Collider that is detached from this hierarchy, enabled and given a Rigidbody when the NPC
    /// dies, starts chasing or starts running.
    /// </summary>
    public Collider cargo;
    /// <summary>
    /// Cleared at the start of each Update and set only by Moving, so FixedUpdate pushes velocity
    /// only after a frame that steered.
    /// </summary>
    private bool correctVelocity;
    private bool isAvoidingObstacle;
    /// <summary>
    /// Set by raycastObstacles to -1 for the left ray, 1 for the right and 0 for the middle; Moving
    /// checks for -1 to choose which tangent to follow.
    /// </summary>
    private int lastHitShoulder;

    private StateAudio currentAudio;
    private NpcStateAnimation currentAnimations;

    public AudioSource audioSource;
    private bool isUnstucking;
    public float timeForUnstuck = 2f;
    /// <summary>
    /// -1 means no pending unlock; tryToUnstuck sets it to the current time plus timeForUnstuck,
    /// and endUnstucking resets it.
    /// </summary>
    private float timeRaycastsUnlock = -1;
    public Animation animation_;

    private float maxTimeOneGoTo = 20f;
    private float lastGoToChangeTime = 10.0f;
    private Animation cachedAnimation;

    private void Awake()
    {
        myTransform = transform;
        // rigidbody and animation here are the legacy Component shortcut properties.
        myRigidbody = rigidbody;
        // An Animation assigned in the inspector takes priority over the one on this GameObject.
        if (animation_ == null)
        {
            animation_ = animation;
        }
        // Any AudioSource on this object starts muted.
        AudioSource audio = GetComponent<AudioSource>();
        if (audio)
        {
            audio.mute = true;
        }
    }

    private void Start()
    {
        cachedAnimation = animation_;

        // Must run before changeState, because setRaycastEnabledByState reads the
        // RaycastEnabledByQuality value set here.
        resetRaycastsEnabled();

        if (player == null)
        {
            GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
            if (playerObject != null)
            {
                player = playerObject.transform;
            }
        }
        requiredSqrDistanceToChangeTarget = requiredDistanceToChangeTarget * requiredDistanceToChangeTarget;
        // Captured before setCharacterAndAnimationSpeeds uses them and before changeState
        // overwrites speed and turnSpeed.
        defaultSpeed = speed;
        defaultTurnSpeed = turnSpeed;
        setCharacterAndAnimationSpeeds();

        // changeState resets this on every transition anyway; FreeRoam target picking reads it as
        // the roaming center.
        startPosition = myTransform.position;

        playerFound = false;
        // Squared once here so the periodic checks can compare squared magnitudes without a square
        // root; for example, maxDistance 8 gives 64.
        sqrSight = sight * sight;
        idleStats.SqrMaxDistance = idleStats.maxDistance * idleStats.maxDistance;
        randomrunStats.SqrRandomRunDistance = randomrunStats.randomRunDistance * randomrunStats.randomRunDistance;

        // The target starts at the current position until a state picks one.
        goToPosition = myTransform.position;
        if (audioSource == null)
        {
            // audio is the legacy AudioSource shortcut property.
            audioSource = audio;
        }

        // Runs the full setup for the starting state, including its scheduled checks.
        changeState(state);
    }

    /// <summary>
    /// Returns a constant string and reads no instance state.
    /// </summary>
    public static string getCappedID()
    {
        return "AI";
    }

    /// <summary>
    /// Replaces the target used by every distance check and by Chase and Run steering; scheduled
    /// checks see the new target on their next call.
    /// </summary>
    public void setPlayerObject(Transform playerNew)
    {
        player = playerNew;
    }

    /// <summary>
    /// Passes the inspector defaults to each stats object's correctSpeedIfZero, then sets each
    /// state's clip speed. Normal, Idle and Attack pass their raw speed, while the rest use
    /// getAnimationRelativeSpeed. Nothing changes on the clips when modifyAnimationSpeed is false.
    /// </summary>
    private void setCharacterAndAnimationSpeeds()
    {
        chasingStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        runningStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        randomrunStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        freeroamStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        normalStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        idleStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        tweenStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        deadStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        attackStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);
        followStats.correctSpeedIfZero(defaultSpeed, defaultTurnSpeed);

        //animaciones
        changeAnimationSpeed(chasingStats.animationData.STATE_ANIMATION_NAME, chasingStats.getAnimationRelativeSpeed());
        changeAnimationSpeed(runningStats.animationData.STATE_ANIMATION_NAME, runningStats.getAnimationRelativeSpeed());
        changeAnimationSpeed(randomrunStats.animationData.STATE_ANIMATION_NAME, randomrunStats.getAnimationRelativeSpeed());
        changeAnimationSpeed(freeroamStats.animationData.STATE_ANIMATION_NAME, freeroamStats.getAnimationRelativeSpeed());
        changeAnimationSpeed(normalStats.animationData.STATE_ANIMATION_NAME, normalStats.speed);
        changeAnimationSpeed(idleStats.animationData.STATE_ANIMATION_NAME, idleStats.speed);
        changeAnimationSpeed(tweenStats.animationData.STATE_ANIMATION_NAME, tweenStats.getAnimationRelativeSpeed());
        changeAnimationSpeed(deadStats.animationData.STATE_ANIMATION_NAME, deadStats.getAnimationRelativeSpeed());
        changeAnimationSpeed(attackStats.animationData.STATE_ANIMATION_NAME, attackStats.speed);
        changeAnimationSpeed(followStats.animationData.STATE_ANIMATION_NAME, followStats.getAnimationRelativeSpeed());
    }

    /// <summary>
    /// Quality levels are integer indices, and rays are allowed at or above
    /// minimumQualityToRaycast: level 2 with a minimum of 3 turns rays off for every state.
    /// </summary>
    private void resetRaycastsEnabled()
    {
        if (QualitySettings.GetQualityLevel() >= raycastData.minimumQualityToRaycast)
        {
            raycastData.RaycastsEnabled = true;
            raycastData.RaycastEnabledByQuality = true;
        }
        else
        {
            raycastData.RaycastsEnabled = false;
            raycastData.RaycastEnabledByQuality = false;
        }
    }

    /// <summary>
    /// Rays stay off whenever the quality level forbids them, whatever the state asks for.
    /// </summary>
    private void setRaycastEnabledByState(bool areEnabled)
    {
        if (areEnabled && raycastData.RaycastEnabledByQuality)
        {
            raycastData.RaycastsEnabled = true;
        }
        else
        {
            raycastData.RaycastsEnabled = false;
        }
    }

    /// <summary>
    /// Central transition. It cancels all pending Invoke callbacks, schedules the checks each stats
    /// object asks for in the new state, then loads that state's settings and starts its animation
    /// and audio. Entering the state the NPC is already in redoes all of this.
    /// </summary>
    public void changeState(AiState newState)
    {
        // Every transition re-anchors startPosition, so FreeRoam circles around the point where
        // the NPC entered FreeRoam.
        startPosition = myTransform.position;

        if (audioSource == null)
        {
            audioSource = audio;
        }
        // CancelInvoke with no argument stops every Invoke on this component: the previous state's
        // audio loops, repeated attacks and self-rescheduling direction changes.
        CancelInvoke(); //borrar cualquier checkeo previo

        // A detour begun in the previous state must not carry over.
        isAvoidingObstacle = false;

        // For states other than Run, Chase and RandomRun, toggleRun(false) does nothing, and
        // toggleChase(false) calls CancelInvoke again before any new scheduling below.
        if (((newState != AiState.Run) && (newState != AiState.Chase) && (newState != AiState.RandomRun)))
        {
            toggleRun(false, false);
            toggleChase(false);
        }

        // The run-away check takes priority: when both it and the chase check apply to the new
        // state, only checkIfShouldRun is scheduled.
        if (runningStats.runningAwayCheckEnabled && runningStats.statesWhereCheck.Contains(newState))
        {
            // The first check comes after one checkFrequency, not immediately.
            InvokeRepeating("checkIfShouldRun", runningStats.checkFrequency, runningStats.checkFrequency);
        }
        else if (chasingStats.chasingCheckEnabled && chasingStats.statesWhereCheck.Contains(newState))
        {
            InvokeRepeating("checkIfShouldChase", chasingStats.checkFrequency, chasingStats.checkFrequency);
        }

        //ver si tiene que checkear si tiene q dejar de correr
        if (idleStats.stopCheckEnabled && idleStats.statesWhereCheck.Contains(newState))
        {
            // The first stop check runs after a random delay of 0 to 1 second, then every
            // checkFrequency.
            InvokeRepeating("checkIfShouldStop", UnityEngine.Random.value, idleStats.checkFrequency);
        }
        //ver si tiene que checkear si sigue o no cerca
        if (randomrunStats.checkRandomrun && randomrunStats.statesWhereCheck.Contains(newState))
        {
            InvokeRepeating("checkIfShouldChangeToRandom", randomrunStats.checkFrequency, randomrunStats.checkFrequency);
        }

        // Set before the switch so methods called below, such as changeRandomDirection and
        // changeTargetOnSphere, see the new state.
        state = newState;
        switch (newState)
        {
            //COMPORTAMIENTO NORNMAL CON STATS QUE ENCONTRE
            case AiState.Normal:
                currentAnimations = normalStats.animationData;
                currentAudio = normalStats.audio;
                if (normalStats.useAlternateAnimation)
                {
                    // The alternate clip is cross-faded at speed 1 without changing its speed
                    // setting.
                    playAnimation(normalStats.animationData.ALT_ANIMATION_NAME, 1f, false, true);
                }
                else
                {
                    playAnimation(normalStats.animationData.STATE_ANIMATION_NAME, 1f, false, true);
                }

                speed = normalStats.speed;
                turnSpeed = normalStats.speed;
                myRigidbody.isKinematic = normalStats.isKinematicDefault;
                setRaycastEnabledByState(normalStats.raycastEnabled);
                break;

            case AiState.Follow:
                // Falls back to the player as the follow target. With neither, the NPC goes Idle
                // and this call returns, so the nested Idle transition owns the audio setup.
                if (followStats.followObject == null)
                {
                    if (player != null)
                    {
                        followStats.followObject = player;
                    }
                    else
                    {
                        changeState(AiState.Idle);
                        return;
                    }
                }

                currentAnimations = followStats.animationData;
                currentAudio = followStats.audio;

                speed = followStats.speed;
                turnSpeed = followStats.speed;
                myRigidbody.isKinematic = followStats.isKinematicDefault;
                playAnimation(followStats.animationData.STATE_ANIMATION_NAME, followStats.getAnimationRelativeSpeed(), true, true);
                // Picks the first point now, then again every constantFollowFrequency;
                // changeFollowPoint sizes TempFollowSpeed to reach each point within that
                // interval.
                changeFollowPoint();
                InvokeRepeating("changeFollowPoint", followStats.constantFollowFrequency, followStats.constantFollowFrequency);
                setRaycastEnabledByState(followStats.raycastEnabled);
                break;

            //eligio comportamiento corriendo
            case AiState.Run:
                currentAnimations = runningStats.animationData;
                currentAudio = runningStats.audio;

                speed = runningStats.speed;
                turnSpeed = runningStats.speed;
                myRigidbody.isKinematic = runningStats.isKinematicDefault;

                // With isRandom false, this plays the run clip and, when isRunRandom is set,
                // starts the self-rescheduling run-away direction chain.
                toggleRun(true, false);
                setRaycastEnabledByState(runningStats.raycastEnabled);
                break;

            //eligio comportamiento random
            case AiState.RandomRun:
                currentAnimations = randomrunStats.animationData;
                currentAudio = randomrunStats.audio;

                speed = randomrunStats.speed;
                turnSpeed = randomrunStats.speed;

                playAnimation(randomrunStats.animationData.STATE_ANIMATION_NAME, randomrunStats.getAnimationRelativeSpeed(), true, false);
                // Picks the first random target and schedules the next pick; this works because
                // state already equals RandomRun.
                changeRandomDirection();
                myRigidbody.isKinematic = randomrunStats.isKinematicDefault;

                setRaycastEnabledByState(randomrunStats.raycastEnabled);
                break;

            //eligio comportamiento perseguir
            case AiState.Chase:
                currentAnimations = chasingStats.animationData;
                currentAudio = chasingStats.audio;

                speed = chasingStats.speed;
                turnSpeed = chasingStats.speed;

                // Detaches cargo and plays the chase clip. If chasingEnabled is false, the state
                // is still Chase but neither happens.
                toggleChase(true);
                myRigidbody.isKinematic = chasingStats.isKinematicDefault;

                setRaycastEnabledByState(chasingStats.raycastEnabled);
                break;

            //eligio comportamiento tween
            case AiState.FakeTween:
                currentAnimations = tweenStats.animationData;
                currentAudio = tweenStats.audio;

                speed = tweenStats.speed;
                turnSpeed = tweenStats.turnSpeed;
                myRigidbody.isKinematic = tweenStats.isKinematicDefault;

                setRaycastEnabledByState(tweenStats.raycastEnabled);
                // Starts from the path point nearest the NPC. Without a path the NPC drops to Idle
                // and the outer call returns early.
                if (tweenStats.fakePath != null)
                {
                    tweenStats.FakePathPoint = tweenStats.fakePath.getNearestPoint(myTransform.position);
                    goToPosition = tweenStats.fakePath.getPoint(tweenStats.FakePathPoint);
                }
                else
                {
                    changeState(AiState.Idle);
                    return;
                }

                playAnimation(tweenStats.animationData.STATE_ANIMATION_NAME, tweenStats.getAnimationRelativeSpeed(), true, true);
                break;

            //eligio comportamiento freeroam
            case AiState.FreeRoam:
                currentAnimations = freeroamStats.animationData;
                currentAudio = freeroamStats.audio;

                speed = freeroamStats.speed;
                turnSpeed = freeroamStats.speed;
                playAnimation(freeroamStats.animationData.STATE_ANIMATION_NAME, freeroamStats.getAnimationRelativeSpeed(), true, true);

                // Picks a point around startPosition, which was just reset to the current
                // position.
                changeTargetOnSphere();
                myRigidbody.isKinematic = freeroamStats.isKinematicDefault;

                setRaycastEnabledByState(freeroamStats.raycastEnabled);
                break;

            //eligio comportamiento idle
            case AiState.Idle:
                currentAnimations = idleStats.animationData;
                currentAudio = idleStats.audio;
                speed = idleStats.speed;
                turnSpeed = idleStats.speed;

                if (idleStats.useAlternateAnimation)
                {
                    playAnimation(idleStats.animationData.ALT_ANIMATION_NAME, 1f, false, true);
                }
                else
                {
                    playAnimation(idleStats.animationData.STATE_ANIMATION_NAME, 1f, false, true);
                }
                myRigidbody.isKinematic = idleStats.isKinematicDefault;

                setRaycastEnabledByState(idleStats.raycastEnabled);
                break;

            //eligio comportamiento muerto
            case AiState.Dead:
                currentAnimations = deadStats.animationData;
                currentAudio = deadStats.audio;
                speed = deadStats.speed;
                turnSpeed = deadStats.speed;

                setRaycastEnabledByState(deadStats.raycastEnabled);
                myRigidbody.isKinematic = deadStats.isKinematicDefault;
                // Dead plays no clip here; besides loading its stats, it releases cargo into the
                // world as its own physics body.
                if (cargo != null)
                {
                    cargo.enabled = true;
                    if (cargo.gameObject.GetComponent<Rigidbody>() == null)
                    {
                        cargo.gameObject.AddComponent<Rigidbody>();
                    }
                    cargo.transform.parent = null;
                }
                break;

            //eligio comportamiento para atacar
            case AiState.Attack:
                currentAudio = attackStats.audio;
                currentAnimations = attackStats.animationData;
                speed = attackStats.speed;
                turnSpeed = attackStats.speed;
                myRigidbody.isKinematic = attackStats.isKinematicDefault;
                playAnimation(attackStats.animationData.STATE_ANIMATION_NAME, attackStats.getAnimationRelativeSpeed(), false, true);

                setRaycastEnabledByState(attackStats.raycastEnabled);

                // After attackMaxTime seconds, endAttackAfterTime switches to
                // stateToChangeAfterTime, and that transition's CancelInvoke also stops repeated
                // attacks.
                if (attackStats.isAttackTimeLimited)
                {
                    Invoke("endAttackAfterTime", attackStats.attackMaxTime);
                }

                // One attack fires at once on entry; repeats start after timeBetweenAttacks.
                attack();

                if (attackStats.performAttackRecursively)
                {
                    InvokeRepeating("attack", attackStats.timeBetweenAttacks, attackStats.timeBetweenAttacks);
                }
                break;
        }

        // Runs after the switch for every state that did not return early; currentAudio is
        // whichever StateAudio the case loaded.
        if (currentAudio.playAudio)
        {
            if (currentAudio.playRepeatedly)
            {
                // Random intervals use a self-rescheduling Invoke chain, since InvokeRepeating
                // only supports a fixed interval.
                if (currentAudio.playInRandomFrequency)
                {
                    playAudioRecursively();
                }
                else
                {
                    // Fixed-interval audio starts immediately, with a delay of 0.
                    InvokeRepeating("playCurrentStateAudio", 0f, currentAudio.defaultFrequency);
                }
            }
            else
            {
                playCurrentStateAudio();
            }
        }
    }

    public void playCurrentStateAudio()
    {
    }

    public void playAudioRecursively()
    {
        playCurrentStateAudio();

        float freq = currentAudio.defaultFrequency;
        if (currentAudio.playInRandomFrequency)
        {
            // Uniform delay between minFrequency and maxFrequency; for example, min 2, max 5 and
            // value 0.4 give 3.2 seconds.
            freq = UnityEngine.Random.value * (currentAudio.maxFrequency - currentAudio.minFrequency) + currentAudio.minFrequency;
        }

        // The chain continues until a CancelInvoke runs, such as the one at the start of
        // changeState.
        Invoke("playAudioRecursively", freq);
    }

    public void attack()
    {
        // Send runs only when attackReceiver is set, so Send's fallback to this GameObject is not
        // reached from here.
        if (attackStats.attackReceiver != null)
        {
            Send(attackStats.attackReceiver, attackStats.attackFunctionName);
        }
        if (attackStats.shoudPlayAlternateAnimationOnAttack)
        {
            // Cross-fades to the alternate clip over 0.1 s, then returns to the base attack clip
            // after the alternate clip's length; an unknown name gives length 0.
            playAnimation(attackStats.animationData.ALT_ANIMATION_NAME, 1f, false, true, 0.1f);
            Invoke("backToBasicAnimation", getAnimationLength(attackStats.animationData.ALT_ANIMATION_NAME));
        }
    }

    public void backToBasicAnimation()
    {
        playAnimation(attackStats.animationData.STATE_ANIMATION_NAME, 1f, false, true, 0.1f);
    }

    private void Update()
    {
        // Reset every frame and set again only by Moving, so states that do not move leave
        // rigidbody velocity alone in FixedUpdate.
        correctVelocity = false;

        switch (state)
        {
            case AiState.Normal:
                if (normalStats.isFacingPlayer)
                {
                    facePlayer(true);
                }
                break;

            case AiState.Follow:
                // Moves at TempFollowSpeed from changeFollowPoint, not at followStats.speed.
                Moving((goToPosition - myTransform.position).normalized, followStats.TempFollowSpeed);
                break;

            case AiState.Run:
                // This guard comes first, so Run stops steering without a player even when heading
                // for a random point.
                if (player == null) return;
                if (this.runningStats.isRunRandom)
                {
                    // goToPosition here comes from changeRandomRunAwayDirection.
                    Moving((goToPosition - myTransform.position).normalized, runningStats.speed);
                }
                else
                {
                    // Flees straight along the line from the player through the NPC.
                    Moving((myTransform.position - player.position).normalized, runningStats.speed);
                }
                break;

            //asqueroso codigo repetido caraj
            case AiState.RandomRun:
                Moving((goToPosition - myTransform.position).normalized, randomrunStats.speed);
                break;

            case AiState.Chase:
                // When catching is by collision, OnCollisionEnter calls catchTarget instead, and
                // this branch always steers toward the player.
                if (!chasingStats.isCatchOnCollision && checkIfChaseTargetIsNear())
                {
                    catchTarget();
                }
                else
                {
                    Moving((player.position - myTransform.position).normalized, chasingStats.speed);
                }
                break;

            case AiState.FakeTween:
                // Advances to the next path point once within requiredDistanceToChangeTarget, then
                // steers toward it in the same frame.
                if (checkIfTargetIsNear())
                {
                    getNextPointOnPath();
                }
                Moving((goToPosition - myTransform.position).normalized, tweenStats.speed);
                break;

            case AiState.FreeRoam:
                // Only limited roaming re-picks on arrival; unlimited roaming re-picks on a timer
                // inside changeTargetOnSphere.
                if (freeroamStats.isFreeRoamSphereLimited && checkIfTargetIsNear())
                {
                    changeTargetOnSphere();
                }

                // Uses the speed field, which changeState set to freeroamStats.speed.
                Moving((goToPosition - myTransform.position).normalized, speed);
                break;

            case AiState.Idle:
                if (idleStats.isFacingPlayer)
                {
                    facePlayer(true);
                }
                break;

            case AiState.Dead:
                break;

            case AiState.Attack:
                if (attackStats.shouldFaceWhenAttacking)
                {
                    faceTarget();
                }
                break;
        }
    }

    /// <summary>
    /// Snaps to face the player instantly, with no turn rate; walkers keep a level heading because
    /// y is zeroed.
    /// </summary>
    public void faceTarget()
    {
        Vector3 dir = player.position - myTransform.position;
        if (movementType == MovementType.Walking)
            dir.y = 0;
        myTransform.forward = dir; // look at player
    }

    private void getNextPointOnPath()
    {
        // The path object decides which index follows the current one, including at the path's
        // end.
        tweenStats.FakePathPoint = tweenStats.fakePath.getNextPoint(tweenStats.FakePathPoint);

        goToPosition = tweenStats.fakePath.getPoint(tweenStats.FakePathPoint);
    }

    private void FixedUpdate()
    {
        // Velocity is not applied to kinematic bodies, so the state's movement is skipped.
        if (myRigidbody.isKinematic)
            return;

        if (correctVelocity)
        {
            if (movementType == MovementType.Walking)
            {
                // Walkers keep their physics-driven vertical speed so gravity still acts; only
                // horizontal motion comes from Moving.
                desiredVelocity.y = myRigidbody.velocity.y; // keep current Y velocity
                myRigidbody.velocity = desiredVelocity;    // set velocity
            }
            else if (movementType == MovementType.Flying)
            {
                // Fliers take the whole vector, whose y is 0 because Moving levels the facing it
                // is built from.
                myRigidbody.velocity = desiredVelocity;
            }
        }
    }

    /// <summary>
    /// Casts up to three parallel rays along the current forward: from left and right shoulders
    /// offset sideways by shoulderMultiplier and raised by enemyHeight, and optionally from their
    /// midpoint. Rays are tried left, right, then middle, and the first one that hits decides. A
    /// hit on a layer in navigationDisabledMask returns false without trying the rest, and
    /// lastHitShoulder records which ray counted.
    /// </summary>
    public bool raycastObstacles(Vector3 dir, out RaycastHit hitInfo, bool useMiddleRay)
    {
        // Only the sideways axis comes from dir; the rays always point along myTransform.forward.
        Vector3 tempRight = Vector3.Cross(dir, myTransform.up);

        Vector3 leftShoulderPos = myTransform.position - (tempRight * raycastData.shoulderMultiplier) + myTransform.up * raycastData.enemyHeight;
        Vector3 rightShoulderPos = myTransform.position + tempRight * raycastData.shoulderMultiplier + myTransform.up * raycastData.enemyHeight;
        Vector3 middlePos = (rightShoulderPos + leftShoulderPos) / 2;

        if (Physics.Raycast(leftShoulderPos, myTransform.forward, out hitInfo, raycastData.rayDistance, (int)raycastData.navigationMask))
        {
            Debug.DrawLine(leftShoulderPos, hitInfo.point, Color.red);

            // Layer bit test: layer 8 gives 1 << 8 = 256, and a mask containing 256 makes the hit
            // ignored.
            if ((1 << hitInfo.collider.gameObject.layer & raycastData.navigationDisabledMask.value) == 0)
            {
                lastHitShoulder = -1;
                return true;
            }
        }
        else if (Physics.Raycast(rightShoulderPos, myTransform.forward, out hitInfo, raycastData.rayDistance, (int)raycastData.navigationMask))
        {
            Debug.DrawLine(rightShoulderPos, hitInfo.point, Color.red);
            if ((1 << hitInfo.collider.gameObject.layer & raycastData.navigationDisabledMask.value) == 0)
            {
                lastHitShoulder = 1;
                return true;
            }
        }
        else if (useMiddleRay && Physics.Raycast(middlePos, myTransform.forward, out hitInfo, raycastData.rayDistance, (int)raycastData.navigationMask))
        {
            Debug.DrawLine(middlePos, hitInfo.point, Color.blue);
            if ((1 << hitInfo.collider.gameObject.layer & raycastData.navigationDisabledMask.value) == 0)
            {
                lastHitShoulder = 0;
                return true;
            }
        }
        else
        {
            Debug.DrawRay(leftShoulderPos, myTransform.forward * raycastData.rayDistance, Color.yellow);
            Debug.DrawRay(rightShoulderPos, myTransform.forward * raycastData.rayDistance, Color.yellow);
            if (useMiddleRay)
                Debug.DrawRay(middlePos, myTransform.forward * raycastData.rayDistance, Color.yellow);
        }
        return false;
    }

    /// <summary>
    /// Turns toward lookDirection at turnSpeed, or toward desiredDirection while a detour is
    /// active. It then sets the rotation, computes desiredVelocity and flags FixedUpdate to apply
    /// it. Obstacles are probed only when no detour is active and rays are enabled.
    /// </summary>
    private void Moving(Vector3 lookDirection, float desiredSpeed)
    {
        // Steering is horizontal for every movement type.
        lookDirection.y = 0.0f;

        // The Slerp factor is turnSpeed times deltaTime; 4 times 0.016 moves about 6.4 percent of
        // the way per frame.
        Vector3 newDirection = Vector3.Slerp(myTransform.forward, lookDirection, turnSpeed * Time.deltaTime);
        if (isAvoidingObstacle)
        {
            // Once the remaining angle is within one frame's turn, the NPC snaps to the detour
            // heading and the detour ends.
            float angle = Vector3.Angle(myTransform.forward, desiredDirection);
            if (angle < turnSpeed * Time.deltaTime)
            {
                newDirection = desiredDirection;
                isAvoidingObstacle = false;
            }
            else
            {
                // The factor is deltaTime times turnSpeed, divided by angle, times Rad2Deg;
                // turnSpeed 4, deltaTime 0.02 and angle 30 give about 0.153.
                newDirection = Vector3.Slerp(myTransform.forward, desiredDirection, Time.deltaTime * turnSpeed / angle * Mathf.Rad2Deg);
            }
        }
        else if (raycastData.RaycastsEnabled && raycastObstacles(newDirection, out hit, raycastData.shouldUseMiddleRay) && raycastObstacles(myTransform.forward, out hit, raycastData.shouldUseMiddleRay))
        {
            newDirection = myTransform.forward;
            // Crossing up with the hit normal gives a heading along the obstacle's surface; the
            // operand order picks one of the two tangents depending on which shoulder hit.
            if (lastHitShoulder == -1)
                lookDirection = Vector3.Cross(myTransform.up, hit.normal);
            else
                lookDirection = Vector3.Cross(hit.normal, myTransform.up);

            Debug.DrawLine(myTransform.position, myTransform.position + lookDirection * 5, Color.red);

            isAvoidingObstacle = true;
            desiredDirection = lookDirection;

            float angle = Vector3.Angle(myTransform.forward, desiredDirection);
            if (angle < turnSpeed * Time.deltaTime)
            {
                newDirection = desiredDirection;
                isAvoidingObstacle = false;
            }
            else
            {
                // Here the factor is deltaTime times turnSpeed, divided by 360, times angle;
                // turnSpeed 4, deltaTime 0.02 and angle 90 give 0.02.
                newDirection = Vector3.Slerp(myTransform.forward, desiredDirection, Time.deltaTime * turnSpeed / 360f * angle);
            }
        }

        // Keeps LookRotation level after the detour Slerp.
        newDirection.y = 0;

        Quaternion newRotation = Quaternion.LookRotation(newDirection);

        myTransform.rotation = newRotation;
        // Velocity follows the new facing, not lookDirection, so the NPC moves only where it
        // faces.
        desiredVelocity = myTransform.forward * desiredSpeed;

        // Near the player while chasing, a heading error over 45 degrees scales speed by its
        // cosine: 60 degrees halves it, and beyond 90 the factor is negative, so the NPC moves
        // backward.
        if (state == AiState.Chase)
        {
            float angle = Vector3.Angle(newDirection, lookDirection);
            if (angle > 45f)
            {
                // "Near" means a squared distance under twice the catch threshold; a threshold of
                // 4 gives 8, about 2.83 units.
                if ((player.position - myTransform.position).sqrMagnitude < 2 * chasingStats.requiredSqrDistanceToCatchTarget)
                {
                    desiredVelocity = myTransform.forward * desiredSpeed * Mathf.Cos(angle * Mathf.Deg2Rad);
                }
            }
        }

        correctVelocity = true;
    }

    /// <summary>
    /// Only retargets; the parameterless overload is the one that enters Chase.
    /// </summary>
    public void chaseObject(Transform newTarget)
    {
        player = newTarget;
    }

    public void chaseObject()
    {
        changeState(AiState.Chase);
    }

    /// <summary>
    /// Ignored unless chasing, so collisions in other states do nothing. If stateToChangeAfterCatch
    /// is Chase, the NPC keeps chasing, and distance-based catching calls this every frame while
    /// near.
    /// </summary>
    public void catchTarget()
    {
        if (state != AiState.Chase)
        {
            return;
        }
        if (chasingStats.catchReceiver != null)
        {
            Send(chasingStats.catchReceiver, chasingStats.catchFunctionName);
        }

        if (chasingStats.stateToChangeAfterCatch != AiState.Chase)
        {
            changeState(chasingStats.stateToChangeAfterCatch);
        }
    }

    public void endAttackAfterTime()
    {
        changeState(attackStats.stateToChangeAfterTime);
    }

    /// <summary>
    /// Empty names are skipped and a null receiver means this object. SendMessage with
    /// DontRequireReceiver calls methods named fn on the receiver's components, passing this
    /// GameObject, and raises no error when none exist.
    /// </summary>
    private void Send(GameObject receiver_, string fn)
    {
        if (string.IsNullOrEmpty(fn))
            return;
        if (receiver_ == null)
        {
            receiver_ = gameObject;
        }
        receiver_.SendMessage(fn, gameObject, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Runs on the InvokeRepeating schedule. On success, changeState cancels this repeat and
    /// schedules whatever Chase's settings ask for.
    /// </summary>
    private void checkIfShouldChase()
    {
        if (player == null) return;
        if (!chasingStats.chasingEnabled || !chasingStats.chasingCheckEnabled) { return; }
        // Squared comparison: with sight 10, a player 9 units away (81 < 100) triggers the chase.
        if ((player.position - myTransform.position).sqrMagnitude < sqrSight)
        {
            changeState(AiState.Chase);
        }
    }

    /// <summary>
    /// Same pattern as checkIfShouldChase, but requires both run-away flags and switches to Run.
    /// </summary>
    private void checkIfShouldRun()
    {
        if (player == null) return;
        if (!runningStats.runningAwayCheckEnabled || !runningStats.runningAwayEnabled) { return; }
        if ((player.position - myTransform.position).sqrMagnitude < sqrSight)
        {
            changeState(AiState.Run);
        }
    }

    public bool isAnimationKeyOk(string animationName)
    {
        // Indexing the Animation component by name returns null for an unknown clip, and the
        // playback and speed helpers all go through this check.
        if ((animationName != null) && (animationName != string.Empty) && (animation_[animationName] != null))
        {
            return true;
        }
        return false;
    }

    public float getAnimationLength(string name)
    {
        if (isAnimationKeyOk(name))
        {
            // Clip length in seconds; 0 is returned for an unknown name.
            return animation_[name].length;
        }
        return 0f;
    }

    public void changeAnimationSpeed(string name, float characterSpeed, float baseSpeed)
    {
        if (modifyAnimationSpeed)
        {
            if (isAnimationKeyOk(name))
            {
                // Speed as a ratio: character speed 9 over base 6 plays the clip at 1.5x.
                animation_[name].speed = characterSpeed / baseSpeed;
            }
        }
    }

    public void changeAnimationSpeed(string name, float animationSpeed)
    {
        if (modifyAnimationSpeed)
        {
            if (isAnimationKeyOk(name))
            {
                animation_[name].speed = animationSpeed;
            }
        }
    }

    /// <summary>
    /// crossFadeTime sets the blend length; the four-argument overload uses CrossFade's default
    /// length.
    /// </summary>
    public void playAnimation(string name, float speed, bool modifySpeed, bool crossFade, float crossFadeTime)
    {
        if (isAnimationKeyOk(name))
        {
            // The clip speed changes only when both the component flag and the caller allow it.
            if (modifyAnimationSpeed && modifySpeed)
            {
                animation_[name].speed = speed;
            }

            if (crossFade)
            {
                animation_.CrossFade(name, crossFadeTime);
            }
            else
            {
                animation_.Play(name);
            }
        }
    }

    public void playAnimation(string name, float speed, bool modifySpeed, bool crossFade)
    {
        if (isAnimationKeyOk(name))
        {
            if (modifyAnimationSpeed && modifySpeed)
            {
                animation_[name].speed = speed;
            }
            if (crossFade)
            {
                animation_.CrossFade(name);
            }
            else
            {
                animation_.Play(name);
            }
        }
    }

    /// <summary>
    /// Picks the next point near followObject and sets TempFollowSpeed so the NPC arrives by the
    /// next scheduled call. Movement types other than Walking and Flying keep the previous
    /// goToPosition.
    /// </summary>
    public void changeFollowPoint()
    {
        if (movementType == MovementType.Walking)
        {
            if (followStats.randomFollow)
            {
                Vector2 randomPosition = UnityEngine.Random.insideUnitCircle;

                Vector3 followTarget = followStats.followObject.position;
                Vector3 randomPoint = new Vector3(randomPosition.x, startPosition.y, randomPosition.y);
                // The circle sample's x and y supply the x and z of the direction, which is
                // normalized and scaled by followRandomRadius.
                goToPosition = followTarget + ((randomPoint).normalized * followStats.followRandomRadius);
            }
            else
            {
                goToPosition = followStats.followObject.position;
            }
        }

        if (movementType == MovementType.Flying)
        {
            if (followStats.randomFollow)
            {
                Vector3 randomInsideSphere = UnityEngine.Random.insideUnitSphere;
                // Fliers take a point anywhere inside a sphere of followRandomRadius around the
                // target.
                goToPosition = followStats.followObject.position + randomInsideSphere * followStats.followRandomRadius;
            }
            else
            {
                goToPosition = followStats.followObject.position;
            }
        }

        // Save instance of magnitude of distance to next pathpoint position (straight line from current position)
        float chaseDistance = (goToPosition - myTransform.position).magnitude;

        // Speed needed to cover that distance before the next follow point change
        followStats.TempFollowSpeed = chaseDistance / this.followStats.constantFollowFrequency;

        // check if the movement speed is greater than the max speed, if so go max speed
        if (followStats.TempFollowSpeed > followStats.followMaxSpeed)
        {
            followStats.TempFollowSpeed = followStats.followMaxSpeed;
        }

        // set animation speed if the animation exists and asked to
        if ((animation_[this.followStats.animationData.STATE_ANIMATION_NAME] != null)
            && modifyAnimationSpeed)
        {
            // Plays the clip at TempFollowSpeed relative to followStats.speed; 3 over 6 gives half
            // speed.
            animation_[this.followStats.animationData.STATE_ANIMATION_NAME].speed = this.followStats.TempFollowSpeed / this.followStats.speed;
        }
    }

    /// <summary>
    /// Switches to RandomRun once the player is farther than randomRunDistance; with 20, the
    /// squared distance must exceed 400.
    /// </summary>
    private void checkIfShouldChangeToRandom()
    {
        if (player == null) return;
        if ((player.position - myTransform.position).sqrMagnitude > randomrunStats.SqrRandomRunDistance)
        {
            changeState(AiState.RandomRun);
        }
    }

    /// <summary>
    /// Switches to Idle once the player is farther than idleStats.maxDistance, using the squared
    /// value Start prepared.
    /// </summary>
    private void checkIfShouldStop()
    {
        if (player == null) return;
        if ((player.position - myTransform.position).sqrMagnitude > idleStats.SqrMaxDistance)
        {
            changeState(AiState.Idle);
        }
    }

    /// <summary>
    /// For walkers this writes the NPC's height into goToPosition itself, so the stored target
    /// becomes level, not just this comparison.
    /// </summary>
    private bool checkIfTargetIsNear()
    {
        if (movementType == MovementType.Walking)
        {
            goToPosition.y = myTransform.position.y;
        }

        return (myTransform.position - goToPosition).sqrMagnitude < requiredSqrDistanceToChangeTarget;
    }

    private bool checkIfChaseTargetIsNear()
    {
        // requiredSqrDistanceToCatchTarget is compared directly with a squared magnitude, so it is
        // already a squared distance.
        return (myTransform.position - player.position).sqrMagnitude < chasingStats.requiredSqrDistanceToCatchTarget;
    }

    public void die()
    {
        changeState(AiState.Dead);
    }

    /// <summary>
    /// The false path cancels every pending Invoke on this component, just as changeState does.
    /// </summary>
    public void toggleChase(bool willChase)
    {
        if (willChase)
        {
            if (!this.chasingStats.chasingEnabled)
                return;
            if (this.cargo != null)
            {
                this.cargo.enabled = true;
                if (cargo.gameObject.GetComponent<Rigidbody>() == null)
                {
                    this.cargo.gameObject.AddComponent<Rigidbody>();
                }
                this.cargo.transform.parent = null; //hago que el cargo no sea hijo
            }

            playAnimation(this.chasingStats.animationData.STATE_ANIMATION_NAME, 1, false, true);
        }
        else
        {
            CancelInvoke();
        }
    }

    /// <summary>
    /// Plays the run clip at runningStats.speed divided by baseSpeed, e.g. 9 over 6 is 1.5. The
    /// false path does nothing.
    /// </summary>
    public void toggleRun(bool willRun, bool isRandom)
    {
        if (willRun)
        {
            if (!this.runningStats.runningAwayEnabled)
                return;
            if (this.cargo != null)
            {
                this.cargo.enabled = true;
                if (cargo.gameObject.GetComponent<Rigidbody>() == null)
                {
                    this.cargo.gameObject.AddComponent<Rigidbody>();
                }
                this.cargo.transform.parent = null; //hago que el cargo no sea hijo
            }

            playAnimation(runningStats.animationData.STATE_ANIMATION_NAME, runningStats.speed / runningStats.animationData.baseSpeed, true, true);

            if (isRandom)
            {
                // changeRandomDirection schedules nothing unless the state is RandomRun or
                // FreeRoam.
                changeRandomDirection();
            }
            else
            {
                // Stops an earlier run-away direction chain before starting it again, as it
                // reschedules itself.
                CancelInvoke("changeRandomRunAwayDirection");
                if (this.runningStats.isRunRandom)
                {
                    changeRandomRunAwayDirection();
                }
            }
        }
    }

    /// <summary>
    /// Walkers pick a point exactly at the radius on a horizontal ring around startPosition.
    /// Limited roaming uses freeRoamLimitDistance and is re-called by Update on arrival; unlimited
    /// roaming uses runRandomRadius and reschedules itself. Fliers pick a point inside a sphere of
    /// freeRoamLimitDistance whatever the state, and never reschedule here.
    /// </summary>
    public void changeTargetOnSphere()
    {
        if (movementType == MovementType.Walking)
        {
            Vector2 unitCircle = UnityEngine.Random.insideUnitCircle;
            if (state == AiState.FreeRoam)
            {
                if (freeroamStats.isFreeRoamSphereLimited)
                {
                    goToPosition = startPosition + ((new Vector3(unitCircle.x, 0, unitCircle.y)).normalized * freeroamStats.freeRoamLimitDistance);
                }
                else
                {
                    goToPosition = startPosition + ((new Vector3(unitCircle.x, 0, unitCircle.y)).normalized * freeroamStats.runRandomRadius);
                    // The next pick comes after a uniform time between runRandomMinTime and
                    // runRandomMaxTime; min 3, max 7 and value 0.5 give 5 seconds.
                    Invoke("changeTargetOnSphere", freeroamStats.runRandomMinTime + UnityEngine.Random.value * (freeroamStats.runRandomMaxTime - freeroamStats.runRandomMinTime));
                }
            }
        }
        else if (movementType == MovementType.Flying)
        {
            Vector3 randomInsideSphere = UnityEngine.Random.insideUnitSphere;
            goToPosition = this.startPosition + randomInsideSphere * this.freeroamStats.freeRoamLimitDistance;
        }
    }

    /// <summary>
    /// Picks a point in a random direction at a distance of runRandomMaxTime times speed, the
    /// ground covered in the longest interval, then reschedules itself. The chain stops when the
    /// state is neither RandomRun nor unlimited FreeRoam; runRandomMaxTime 4 and speed 5 give 20
    /// units.
    /// </summary>
    public void changeRandomDirection()
    {
        if (state == AiState.RandomRun)
        {
            if (movementType == MovementType.Walking)
            {
                goToPosition = (myTransform.position) + ((new Vector3(UnityEngine.Random.value - 0.5f, 0, UnityEngine.Random.value - 0.5f)).normalized * randomrunStats.runRandomMaxTime * randomrunStats.speed);
            }
            else if (movementType == MovementType.Flying)
            {
                goToPosition = (myTransform.position) + ((new Vector3(UnityEngine.Random.value - 0.5f, UnityEngine.Random.value - 0.5f, UnityEngine.Random.value - 0.5f)).normalized * randomrunStats.runRandomMaxTime * randomrunStats.speed);
            }

            // The next pick comes after a uniform random time between runRandomMinTime and
            // runRandomMaxTime.
            Invoke("changeRandomDirection", UnityEngine.Random.value * (randomrunStats.runRandomMaxTime - randomrunStats.runRandomMinTime) + randomrunStats.runRandomMinTime);
        }
        else if (state == AiState.FreeRoam)
        {
            if (!freeroamStats.isFreeRoamSphereLimited)
            {
                if (movementType == MovementType.Walking)
                {
                    goToPosition = (myTransform.position) + ((new Vector3(UnityEngine.Random.value - 0.5f, 0, UnityEngine.Random.value - 0.5f)).normalized * freeroamStats.runRandomMaxTime * freeroamStats.speed);
                }
                else if (movementType == MovementType.Flying)
                {
                    goToPosition = (myTransform.position) + ((new Vector3(UnityEngine.Random.value - 0.5f, UnityEngine.Random.value - 0.5f, UnityEngine.Random.value - 0.5f)).normalized * freeroamStats.runRandomMaxTime * freeroamStats.speed);
                }

                Invoke("changeRandomDirection", UnityEngine.Random.value * (freeroamStats.runRandomMaxTime - freeroamStats.runRandomMinTime) + freeroamStats.runRandomMinTime);
            }
        }
    }

    /// <summary>
    /// The target lies runRandomRadius beyond the NPC on the line away from the player, plus a
    /// random offset: exactly runRandomRadius for walkers, up to it for fliers. With radius 5, the
    /// target sits 5 to 10 units from the NPC. The method reschedules itself until a CancelInvoke
    /// runs.
    /// </summary>
    public void changeRandomRunAwayDirection()
    {
        if (movementType == MovementType.Walking)
        {
            Vector2 unitCircle = UnityEngine.Random.insideUnitCircle;
            Vector3 awayFromPlayer = myTransform.position + (myTransform.position - player.position).normalized * runningStats.runRandomRadius;
            Vector3 newPoint = new Vector3(unitCircle.x, myTransform.position.y, unitCircle.y);
            goToPosition = awayFromPlayer + newPoint.normalized * runningStats.runRandomRadius;
        }
        else if (movementType == MovementType.Flying)
        {
            Vector3 randomInsideSphere = UnityEngine.Random.insideUnitSphere;
            goToPosition = (myTransform.position) + (myTransform.position - player.position).normalized * runningStats.runRandomRadius + randomInsideSphere * runningStats.runRandomRadius;
        }

        // Scheduled for every movement type, even those that picked no new point.
        Invoke("changeRandomRunAwayDirection", UnityEngine.Random.value * (runningStats.runRandomMaxTime - runningStats.runRandomMinTime) + runningStats.runRandomMinTime);
    }

    private void OnCollisionEnter(Collision col)
    {
        // Collision path for catching; catchTarget itself ignores the call unless the state is
        // Chase.
        if (col.transform == player)
        {
            this.catchTarget();
        }
    }

    /// <summary>
    /// true snaps to face the player; false turns by a Slerp step of deltaTime times turnSpeed. The
    /// callers in this class pass true.
    /// </summary>
    private void facePlayer(bool isImmediate)
    {
        if (player == null) return;
        Vector3 goToPos = this.player.position - myTransform.position;
        if (movementType == MovementType.Walking)
        {
            goToPos.y = 0;
        }
        if (!isImmediate)
        {
            goToPos = Vector3.Slerp(myTransform.forward, goToPos, Time.deltaTime * turnSpeed);
        }
        myTransform.forward = goToPos;
    }

    /// <summary>
    /// Marks the NPC as unsticking and sets timeRaycastsUnlock to timeForUnstuck seconds from now;
    /// endUnstucking clears both.
    /// </summary>
    private void tryToUnstuck()
    {
        Vector2 unitCircle = UnityEngine.Random.insideUnitCircle;
        Vector3 directionToGo = (myTransform.position - goToPosition).normalized;
        Vector3 randomPosition = new Vector3(unitCircle.x, 0, unitCircle.y);
        Vector3 newPointToGo = directionToGo + randomPosition.normalized * 500;
        isUnstucking = true;
        timeRaycastsUnlock = Time.time + timeForUnstuck;
    }

    private void endUnstucking()
    {
        timeRaycastsUnlock = -1;
        isUnstucking = false;
    }
}
