/*
 * Drives the player character each frame: it turns keyboard and axis input into a Rigidbody
 * velocity, a facing state and a sprite, spawns projectiles, and tracks health, missiles and
 * invulnerability time. Update is the hub. Until its intro timer passes 7.1 seconds it plays the
 * intro blink sequence. After that it runs the movement, animation and blink steps, or, while
 * characterFrozen is set, the scripted door walk. The face property is the gateway for facing
 * changes: its setter folds requests such as U, D and JUMP into concrete states and then calls
 * AnimationHandler, so the sprite follows each assignment. characterFrozen is shared by pause,
 * death, doors and the intro, and CameraFollow, the HUDs, Foot and Door objects are read or driven
 * from here.
 */
using UnityEngine;

/// <summary>
/// Public fields serve both as Inspector settings and as runtime state. Each sprite field has a
/// Missile twin, which AnimationHandler shows instead whenever the current weapon is the missile.
/// </summary>
public class Samus : MonoBehaviour
{
    public GameObject SpriteGameObject;

    public float iFrames = 1;
    /// <summary>
    /// Seconds since the last hit. takeDamage sets it to 0 and Blink advances it until it passes
    /// iFrames, so with the default of 1 the character flickers for about one second.
    /// movementHandler also applies knockback while it is under .5.
    /// </summary>
    public float currentIFrames = 1;
    /// <summary>
    /// The long-shot branch of Fire refuses to spawn while this is 3 or more; this class only ever
    /// increments it.
    /// </summary>
    public int numShotsOnScreen;
    public int health;
    public int maxHealth = 99;
    /// <summary>
    /// Makes each jump need a fresh press of A. It is cleared while falling or when a held jump
    /// runs out, and set again only when the foot reports ground and A is up.
    /// </summary>
    public bool keyUppedWhenLanded = true;
    public float SpeedX = 6;
    public float SpeedJump = 8;
    public float fire1HoldMax = .5f;
    /// <summary>
    /// Seconds S must be held before basic or long shots repeat. Each repeat sets the hold time
    /// back to .5, so later shots come about every .133 seconds of held time (.6333 - .5).
    /// </summary>
    public float fire2HoldMax = .6333333f;
    public bool pause;
    /// <summary>
    /// Direction DoorWalk moves the character: right when true, left when false.
    /// </summary>
    public bool DoorWalkRight = true;
    /// <summary>
    /// 180-degree turn about Y that AnimationHandler applies to mirror the character for every
    /// state not listed as facing right.
    /// </summary>
    private Quaternion turnLeft = Quaternion.Euler(0, 180, 0);
    /// <summary>
    /// Seconds since the last spazer volley. Update raises it to just over 1, and Fire needs at
    /// least .6, so the starting value of .5 delays the first volley by about .1 second.
    /// </summary>
    public float SpazerDelay = .5f;
    /// <summary>
    /// Set to this object in Start.
    /// </summary>
    public Samus S;
    public bool WallJumpAvailable;
    public bool characterFrozen;
    public bool morphBallAvailable;
    /// <summary>
    /// True while the collider is shrunk by snapIntoMorphBall. Firing is blocked and up or A tries
    /// to stand back up.
    /// </summary>
    bool isInMorphBallMode;

    bool jumping;
    /// <summary>
    /// Horizontal speed used instead of input while a spin jump is on. CarryMomentumLeft and
    /// CarryMomentumRight move it by .25 per frame toward -SpeedX or SpeedX.
    /// </summary>
    float carryMomentum;
    /// <summary>
    /// Set when a jump starts with nonzero horizontal velocity. Cleared on ground, on falling back
    /// near the start height after .4 seconds, or by a wall grab.
    /// </summary>
    bool spinJumpEnabled;
    /// <summary>
    /// Height at which the current spin jump started, used to decide when it ends.
    /// </summary>
    float carryMomentumYPosition;
    /// <summary>
    /// Seconds since the current jump began. Holding A keeps raising the character only while this
    /// is under .5.
    /// </summary>
    float jumpTimer;
    bool carryMomentumRight;
    bool carryMomentumLeft;
    /// <summary>
    /// The first left or right input of a spin jump snaps momentum to full speed; later inputs only
    /// change which way it accelerates.
    /// </summary>
    bool initialMomentumGiven;
    /// <summary>
    /// Last y recorded while the jump was being raised; compared with the current y once the rise
    /// stops.
    /// </summary>
    float delY;

    public bool ______________Missile_______________;
    public bool spazerAvailable;
    public bool longShotAvailable;
    public bool missileAvailable;

    public int maxMissiles;
    public int currentMissiles;

    /// <summary>
    /// Weapon used by Fire. The missile value also swaps every sprite for its Missile variant.
    /// </summary>
    public enum CurrentWeapon
    {
        basic,
        longShot,
        spazer,
        missile
    }
    public CurrentWeapon currentWeapon = CurrentWeapon.basic;

    /// <summary>
    /// R and L stand, RU and LU aim up on the ground, RD and LD are the morph ball, JUMPR, JUMPL,
    /// JUMPUPR and JUMPUPL are airborne. U, D, JUMP and JUMPUP are requests that the face setter
    /// translates rather than stores.
    /// </summary>
    public enum Facing
    {
        R,
        L,
        RU,
        LU,
        RD,
        LD,
        JUMP,
        JUMPR,
        JUMPL,
        JUMPUP,
        JUMPUPL,
        JUMPUPR,
        U,
        D
    }
    /// <summary>
    /// Backing field of face. initProjectile and AnimationHandler read it directly, bypassing the
    /// setter.
    /// </summary>
    public Facing _face;
    public Rigidbody rigid;
    /// <summary>
    /// jumpAvailable on this object is used as the on-ground flag throughout; movementHandler
    /// clears it itself when a jump starts.
    /// </summary>
    public Foot foot;

    public Sprite morphBallSprite;
    public Sprite spUp;
    public Sprite spDown;
    public Sprite spRight;
    public Sprite fallSprite;
    public Sprite fallSpriteUp;

    public Sprite morphBallSpriteMissile;
    public Sprite spUpMissile;
    public Sprite spDownMissile;
    public Sprite spRightMissile;
    public Sprite fallSpriteMissile;
    public Sprite fallSpriteUpMissile;
    public Sprite spinJumpFrameMissile;

    public SpriteRenderer sprend;
    /// <summary>
    /// Sprite saved by Blink during the hidden half of a flicker so it can be put back.
    /// </summary>
    public Sprite storeSprite;

    public Sprite spinJumpFrame;

    public bool walkingThroughDoors;
    public float longShotTime = 0;
    /// <summary>
    /// Spawn points for shots: origin for sideways and airborne shots, originUp for upward shots on
    /// the ground.
    /// </summary>
    public Transform origin;
    public Transform originUp;

    public GameObject basicshot;
    public GameObject longshot;
    public GameObject missileshot;
    public GameObject spazer;
    /// <summary>
    /// Seconds S has been held. It is exactly 0 on the first frame of a press, which is what the
    /// single-shot branches of Fire test for.
    /// </summary>
    public float currentFireHoldTime;
    /// <summary>
    /// Seconds since the last missile, capped near 1. Fire needs .5 before another missile leaves.
    /// </summary>
    public float currentMissileHoldTime = 0;

    /// <summary>
    /// Cycles from 0 to .06 seconds: hidden for the first .03, visible for the next .03.
    /// </summary>
    public float blinkCounter;

    public AudioSource audioSourceHit;
    public AudioClip ACHit;
    public AudioClip AClong;
    public AudioClip ACbasic;
    public AudioClip ACmissile;
    public AudioClip playpauseclip;
    public AudioClip ACspazer;
    public AudioClip ACJump;
    public HealthHudHandler healthHUD;
    public MissileTextHUD missileHUD;

    /// <summary>
    /// True when the damage source was at or to the left of the character, so knockback pushes
    /// right.
    /// </summary>
    public bool takeRightDamage;
    /// <summary>
    /// Distance walked in the current door transition, in .1 steps, reset to 0 when it ends.
    /// </summary>
    float moveSamusX;

    /// <summary>
    /// Set while DoorWalk runs its second leg after the camera pan, and cleared when the walk ends.
    /// </summary>
    public bool goThroughNextDoor;
    public float missileShotCounter;

    public int missilekey;
    public int longshotkey;
    public int morphballkey;

    /// <summary>
    /// Seconds elapsed in the intro. Below 7.1 the character is kept frozen and introSpriteHandler
    /// runs.
    /// </summary>
    public float introSongCount = 0f;
    public int introspriteCount=0;
    public Sprite introsprite1;
    public Sprite introsprite2;
    public Sprite introsprite3;
    public Sprite introsprite4;

    public bool deadStarted = false;

    /// <summary>
    /// Toggled with F1. While on, Update resets health to a large value every frame.
    /// </summary>
    private bool godMode = false;

    void Start()
    {
        // Overrides any Inspector value, so the health cap is 99 at startup.
        maxHealth = 99;
        missilekey = 1;
        longshotkey = 2;
        morphballkey = 3;
        moveSamusX = 0;

        S = this;
        // The missile HUD starts hidden unless missiles are already unlocked; FixedUpdate shows it
        // once missileAvailable becomes true.
        if (missileAvailable)
        {
            missileHUD.ShowHud();
        }
        else
        {
            missileHUD.HideHud();
        }
        healthHUD.ShowHud();

        // Replaces any Inspector assignment with the AudioSource on this object, which plays every
        // sound effect here.
        audioSourceHit = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Blinks the four intro sprites in turn, one per second of introSongCount: nothing before 3
    /// seconds, introsprite1 from 3 to 4, and so on up to introsprite4 before 7. Each call swaps
    /// between null and the sprite, so it flickers every frame. From 6 seconds on the last block
    /// has no return, so each call also unfreezes the character and calls playNormalRoom. Update
    /// refreezes the character on each frame until the count reaches 7.1.
    /// </summary>
    void introSpriteHandler()
    {
        if (introSongCount < 3)
        {
            this.sprend.sprite = null;
            return;
        }
        if (introSongCount < 4)
        {
            if (this.sprend.sprite == null)
            {
                this.sprend.sprite = introsprite1;
            }
            else
            {
                this.sprend.sprite = null;
            }
            return;
        }

        if (introSongCount < 5)
        {
            if (this.sprend.sprite == null)
            {
                this.sprend.sprite = introsprite2;
            }
            else
            {
                this.sprend.sprite = null;
            }
            return;
        }

        if (introSongCount < 6)
        {
            if (this.sprend.sprite == null)
            {
                this.sprend.sprite = introsprite3;
            }
            else
            {
                this.sprend.sprite = null;
            }
            return;
        }

        if (introSongCount < 7)
        {
            if (this.sprend.sprite == null)
            {
                this.sprend.sprite = introsprite4;
            }
            else
            {
                this.sprend.sprite = null;
            }
        }
        unfreezeCharacter();
        FindObjectOfType<CameraFollow>().playNormalRoom();
    }

    void Update()
    {
        // With god mode on, health is topped up before the death check, so it can't reach zero.
        if (godMode)
        {
            health = 10000000;
        }

        if (Input.GetKeyDown(KeyCode.F1))
        {
            if (godMode)
            {
                godMode = false;
            }
            else
            {
                // Turning god mode on also restores full health.
                health = maxHealth;
                godMode = true;
            }
        }
        // Runs once per death because of deadStarted. It freezes the character, starts the
        // camera's death handling and hides the sprite. Nothing in this class clears deadStarted.
        if (health <= 0 && deadStarted==false)
        {
            characterFrozen = true;
            FindObjectOfType<CameraFollow>().playDead();
            deadStarted = true;
            this.sprend.sprite = null;
            return;
        }
        // Return toggles pause through characterFrozen; while frozen for anything else (a door
        // walk, death) it does nothing.
        if (Input.GetKeyDown(KeyCode.Return) && (pause || !characterFrozen))
        {
            if (!characterFrozen)
            {
                freezeCharacter();
                pause = true;
            }
            else
            {
                unfreezeCharacter();
                pause = false;
            }
            audioSourceHit.PlayOneShot(playpauseclip);
        }

        // Re-freezing on every intro frame undoes the unfreeze that introSpriteHandler performs
        // from 6 seconds on.
        if (introSongCount < 7.1f)
        {
            freezeCharacter();
            introSongCount += Time.deltaTime;
            introSpriteHandler();
        }
        else
        {
            if (!characterFrozen)
            {
                // Counted only while unfrozen, so the spazer does not recharge during a pause or a
                // door walk.
                if (SpazerDelay <= 1)
                {
                    SpazerDelay += Time.deltaTime;
                }

                if (rigid.velocity.y < 0)
                {
                    keyUppedWhenLanded = false;
                }

                // Grounded with A released re-arms the jump; a held A stays blocked until it is
                // let go.
                if (foot.jumpAvailable && !Input.GetKey(KeyCode.A))
                {
                    keyUppedWhenLanded = true;
                }

                // Order matters: movementHandler sets the facing, AnimationHandler picks the
                // sprite, and Blink may then hide it for this frame.
                movementHandler();
                AnimationHandler();

                if (currentMissileHoldTime < 1f)
                {
                    currentMissileHoldTime += Time.deltaTime;
                }
                Blink();
            }
            else
            {
                // X and Y are locked so physics can't move the frozen character. DoorWalk still
                // moves it by writing transform.position directly.
                rigid.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX;
                if (walkingThroughDoors)
                {
                    DoorWalk();
                }
            }
        }
    }

    /// <summary>
    /// Scripted door transition, one step per Update while frozen. It first drops the character .1
    /// per frame until the foot reports ground, then walks .1 per frame until 2.5 units are
    /// covered. Next it asks the camera to pan and waits while smoothMoveCameraToTarget returns
    /// false. Once that returns true it walks on to 4.5 units with goThroughNextDoor set. Finally
    /// it zeroes the camera's delX, clears the door flags and moveSamusX, and unfreezes: about 25
    /// frames, the pan, then about 20 more frames.
    /// </summary>
    void DoorWalk()
    {
        if (!foot.jumpAvailable)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - .1f, 0);
            return;
        }
        if (walkingThroughDoors && moveSamusX < 2.5f)
        {
            if (DoorWalkRight)
            {
                transform.position = new Vector3(transform.position.x + .1f, transform.position.y, 0);
            }
            else
            {
                transform.position = new Vector3(transform.position.x - .1f, transform.position.y, 0);
            }
            moveSamusX += .1f;
        }
        else
        {
            if (!FindObjectOfType<CameraFollow>().smoothMoveCameraToTarget(DoorWalkRight))
            {
            }
            else if (moveSamusX < 4.5f)
            {
                goThroughNextDoor = true;
                if (DoorWalkRight)
                {
                    transform.position = new Vector3(transform.position.x + .1f, transform.position.y, 0);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x - .1f, transform.position.y, 0);
                }
                moveSamusX += .1f;
            }
            else
            {
                FindObjectOfType<CameraFollow>().delX = 0;
                goThroughNextDoor = false;
                walkingThroughDoors = false;
                unfreezeCharacter();
                moveSamusX = 0;
            }
        }

    }
    /// <summary>
    /// Entry point for a door transition. With both flags set, Update routes to DoorWalk on each
    /// following frame until the walk finishes.
    /// </summary>
    public void WalkThroughDoor()
    {
        freezeCharacter();
        characterFrozen = true;
        walkingThroughDoors = true;
    }

    /// <summary>
    /// Runs only while currentIFrames is at or below iFrames, roughly iFrames seconds after a hit.
    /// Each .06-second cycle hides the sprite for .03 seconds and shows the saved one for .03. The
    /// last non-null sprite is kept in storeSprite so a null isn't restored.
    /// </summary>
    void Blink()
    {
        if (currentIFrames <= iFrames)
        {
            currentIFrames += Time.deltaTime;
            blinkCounter += Time.deltaTime;
            if (blinkCounter <= .03f)
            {
                if (this.sprend.sprite != null)
                {
                    storeSprite = this.sprend.sprite;
                }
                this.sprend.sprite = null;
            }
            else if (blinkCounter <= .06f)
            {
                this.sprend.sprite = storeSprite;
            }
            else
            {
                blinkCounter = 0;
            }
        }
    }
    public void hideAllHuds()
    {

    }
    /// <summary>
    /// Accelerates spin-jump momentum by .25 per frame up to SpeedX. With SpeedX 6, going from -6
    /// to 6 takes 48 frames. A value above SpeedX is clamped back to it.
    /// </summary>
    void CarryMomentumRight()
    {
        if (carryMomentum < SpeedX)
        {
            carryMomentum += .25f;
        }
        else if (carryMomentum > SpeedX)
        {
            carryMomentum = SpeedX;
        }
    }
    /// <summary>
    /// Mirror of CarryMomentumRight: .25 per frame toward -SpeedX, with clamping below it.
    /// </summary>
    void CarryMomentumLeft()
    {
        if (carryMomentum > -SpeedX)
        {
            carryMomentum -= .25f;
        }
        else if (carryMomentum < -SpeedX)
        {
            carryMomentum = -SpeedX;
        }
    }
    public void AcidDamage()
    {
    }
    /// <summary>
    /// Adds two missiles, capped at maxMissiles, so with a cap of 0 the count stays 0; the HUD is
    /// refreshed either way.
    /// </summary>
    public void rechargeMissiles()
    {
        currentMissiles += 2;
        if (currentMissiles > maxMissiles)
        {
            currentMissiles = maxMissiles;
        }
        missileHUD.UpdateMissiles(currentMissiles);
    }
    /// <summary>
    /// Adds health and caps it at maxHealth before refreshing the HUD sprites.
    /// </summary>
    public void rechargeHealth(int amount)
    {
        health += amount;
        if (health >= maxHealth)
        {
            health = maxHealth;
        }
        healthHUD.UpdateSprites(health);
    }
    /// <summary>
    /// Restarts the i-frame timer that drives Blink and the .5-second knockback in movementHandler.
    /// It records the side the hit came from and cancels a rising jump. Health can reach zero or
    /// below here; Update then starts the death sequence. The hit sound is skipped if the source is
    /// already playing something.
    /// </summary>
    public void takeDamage(int damage, Vector3 pos)
    {
        health -= damage;
        currentIFrames = 0;
        if (pos.x > transform.position.x)
        {
            takeRightDamage = false;
        }else{
            takeRightDamage = true;
        }
        healthHUD.UpdateSprites(health);
        jumping = false;
        if (audioSourceHit.isPlaying == false)
        {
            audioSourceHit.PlayOneShot(ACHit);
        }
    
    }
    /// <summary>
    /// Builds this frame's velocity in a copy v, taken from the Rigidbody, and writes it back at
    /// the end. Later steps override earlier ones. The order is weapon cycling, spin-jump
    /// bookkeeping, firing, horizontal input or knockback, facing from the vertical axis, morph
    /// ball, jump, gravity, ground lock, spin momentum, and the wall grab last.
    /// </summary>
    private void movementHandler()
    {

        if (Input.GetKeyDown(KeyCode.Return))
        {

        }
        // Right Shift switches to missiles if any remain. From missiles it goes back to the spazer
        // if owned, otherwise the long shot, otherwise the basic shot.
        if (missileAvailable)
        {
            if (Input.GetKeyDown(KeyCode.RightShift))
            {
                if (currentWeapon != CurrentWeapon.missile)
                {
                    if (currentMissiles > 0)
                    {
                        currentWeapon = CurrentWeapon.missile;
                    }
                }
                else
                {
                    if (longShotAvailable)
                    {
                        currentWeapon = CurrentWeapon.longShot;
                    }

                    if (spazerAvailable)
                    {
                        currentWeapon = CurrentWeapon.spazer;
                    }
                    else if (!longShotAvailable)
                    {
                        currentWeapon = CurrentWeapon.basic;
                    }
                }
            }
        }
        if (rigid.velocity.y < 0)
        {
            jumping = false;
        }
        if (carryMomentumLeft)
        {
            CarryMomentumLeft();
        }
        else if (carryMomentumRight)
        {
            CarryMomentumRight();
        }
        // Zero vertical speed is treated as landed, so airborne facings turn into their ground
        // counterparts.
        if (rigid.velocity.y == 0)
        {
            if (face == Facing.JUMPR)
            {
                face = Facing.R;
            }
            else if (face == Facing.JUMPL)
            {
                face = Facing.L;
            }
            else if (face == Facing.JUMPUPR)
            {
                face = Facing.RU;
            }
            else if (face == Facing.JUMPUPL)
            {
                face = Facing.LU;
            }
        }
        if (spinJumpEnabled)
        {
            // Ends the spin jump on ground, or once .4 seconds have passed and the character is no
            // more than .5 above the start height. With a start at y = 2, it ends at y of 2.5 or
            // lower after .4 seconds.
            if ((foot.jumpAvailable || ((carryMomentumYPosition + .5f >= transform.position.y) && jumpTimer > .4f)))
            {
                spinJumpEnabled = false;
                carryMomentumRight = false;
                carryMomentumLeft = false;
                carryMomentum = 0;
                initialMomentumGiven = false;
            }
        }
        // Advances every frame. It is reset only when a jump starts with the foot landed.
        jumpTimer += Time.deltaTime;

        // Fire is called on every frame S is held. It sees a hold time of 0 on the first frame
        // because the time is added after the call.
        if (Input.GetKey(KeyCode.S) && !isInMorphBallMode)
        {
            Fire();
            currentFireHoldTime += Time.deltaTime;
        }
        else
        {
            currentFireHoldTime = 0;
        }

        Vector3 v = rigid.velocity;
        // Left input. Outside a spin jump it sets full speed at once. In a spin jump the first
        // press snaps momentum to -SpeedX, and later presses only set the direction of
        // acceleration.
        if (Input.GetAxis("Horizontal") < 0)
        {
            if (!isInMorphBallMode)
            {
                face = Facing.L;
            }
            else
            {
                face = Facing.LD;
            }
            if (spinJumpEnabled && !initialMomentumGiven)
            {
                carryMomentumLeft = true;
                carryMomentumRight = false;
                carryMomentum = -SpeedX;
                initialMomentumGiven = true;
            }
            else if (spinJumpEnabled)
            {
                carryMomentumRight = false;
                carryMomentumLeft = true;
            }
            else
            {
                carryMomentum = 0;
                v.x = -SpeedX;
            }
        }
        else if (Input.GetAxis("Horizontal") > 0)
        {
            if (!isInMorphBallMode)
            {
                face = Facing.R;
            }
            else
            {
                face = Facing.RD;
            }
            if (spinJumpEnabled && !initialMomentumGiven)
            {
                carryMomentumRight = true;
                carryMomentumLeft = false;
                carryMomentum = SpeedX;
                initialMomentumGiven = true;
            }
            else if (spinJumpEnabled)
            {
                carryMomentumRight = true;
                carryMomentumLeft = false;
            }
            else
            {
                carryMomentum = 0;
                v.x = SpeedX;
            }
        }
        else if (currentIFrames < .5f)
        {
            if (!foot.jumpAvailable)
            {
                if (takeRightDamage)
                {
                    v.x = SpeedX - (currentIFrames / .5f) * SpeedX;
                }
                else
                {
                    v.x = -SpeedX + (currentIFrames / .5f) * SpeedX;
                }
            }
            else
            {
                if (takeRightDamage)
                {
                    v.x = SpeedX;
                }
                else
                {
                    v.x = -SpeedX;
                }
                v.y = SpeedX;
            }
        }
        else
        {
            // With no input and no knockback the character stops at once, unless spin momentum
            // overrides x further down.
            v.x = 0;
        }
        // Airborne without up held asks the setter for JUMP, which turns ground facings into
        // airborne ones.
        if (!foot.jumpAvailable)
        {
            if (!(Input.GetAxis("Vertical") > 0))
            face = Facing.JUMP;
        }
        // Up stands out of the morph ball only if no Tile lies within 2 units above; otherwise it
        // requests an up aim. In the air, right and left facings become the matching jump-up
        // states.
        if (Input.GetAxis("Vertical") > 0)
        {
            if (isInMorphBallMode)
            {
                if (!Physics.Raycast(transform.position, Vector3.up, 2, LayerMask.GetMask("Tile")))
                {
                    snapOutOfMorphBall();
                    isInMorphBallMode = false;
                }
            }
            else if (!isInMorphBallMode || (isInMorphBallMode && !Physics.Raycast(transform.position, Vector3.up, 2, LayerMask.GetMask("Tile"))))
            {
                face = Facing.U;
            }
            if (!foot.jumpAvailable)
            {
                if (face == Facing.RU || face == Facing.JUMPR)
                {
                    face = Facing.JUMPUPR;
                }
                else if (face == Facing.LU || face == Facing.JUMPL)
                {
                    face = Facing.JUMPUPL;
                }
            }
            
        }
        else if (Input.GetAxis("Vertical") == 0)
        {
            // With the vertical axis released, up-aim facings drop back to level ones for the
            // current ground or air state.
            if (foot.jumpAvailable)
            {
                if (face == Facing.RU)
                {
                    face = Facing.R;
                }
                else if (face == Facing.LU)
                {
                    face = Facing.L;
                }
            }
            else
            {
                if (face == Facing.JUMPUPR)
                {
                    face = Facing.JUMPR;
                }
                else if (face == Facing.JUMPUPL)
                {
                    face = Facing.JUMPL;
                }
            }
        }
        // Down enters the morph ball only on the ground and only once the morph ball is unlocked.
        // The collider is shrunk just on entry, keeping the collider changes paired.
        if (Input.GetAxis("Vertical") < 0 && morphBallAvailable)
        {
            if (foot.jumpAvailable)
            {
                //Can't morph ball in mid air
                face = Facing.D;
                if (!isInMorphBallMode)
                {
                    snapIntoMorphBall();
                }
                isInMorphBallMode = true;
            }
        }
        // In the morph ball, A tries to stand up, with the same headroom check as up. Otherwise A
        // starts a jump when re-armed and grounded. Moving horizontally at takeoff makes it a spin
        // jump, and jumpAvailable is cleared so the jump can't restart until Foot sets it again.
        if (Input.GetKey(KeyCode.A))
        {
            if (isInMorphBallMode)
            {
                if (!Physics.Raycast(transform.position, Vector3.up, 2, LayerMask.GetMask("Tile")))
                {
                    snapOutOfMorphBall();
                    isInMorphBallMode = false;
                    if (face == Facing.RD)
                    {
                        face = Facing.R;
                    }
                    else if (face == Facing.LD)
                    {
                        face = Facing.L;
                    }
                }
            }
            else
            {
                if (keyUppedWhenLanded && foot.jumpAvailable)
                {
                    jumping = true;

                    if (audioSourceHit.isPlaying == false)
                    {
                        audioSourceHit.PlayOneShot(ACJump);
                    }
                    
                    if (foot.landed)
                    {
                        jumpTimer = 0;
                    }
                    if (v.x != 0)
                    {
                        carryMomentumYPosition = transform.position.y;
                        spinJumpEnabled = true;
                    }
                    foot.jumpAvailable = false;
                }
            }
                // While A stays held and under .5 seconds have passed, upward speed is reset to
                // SpeedJump each frame, so a longer press gives a higher jump.
                if (jumpTimer < .5 && Input.GetKey(KeyCode.A))
                {
                    delY = transform.position.y;
                    v.y = SpeedJump;
                }
                else if (jumpTimer > .5f || transform.position.y == delY)
                {
                    jumping = false;
                }
                else if (!Input.GetKey(KeyCode.A))
                {
                    jumping = false;
                }
        }
        else if (jumping && jumpTimer > .5)
        {

            keyUppedWhenLanded = false;
            v.y = -3;
            jumping = false;
        }

        if (jumpTimer > .5f)
        {
            jumping = false;
        }
        // Per-frame gravity: v.y drops by .8 each frame, down to -SpeedJump. From +8 it takes 20
        // frames to reach -8. While A holds the rise, the net upward speed written is 8 - .8 =
        // 7.2.
        if (!jumping || !foot.jumpAvailable)
        {
            if (v.y > -SpeedJump)
            {
                v.y -= .8f;
            }
            else
            {
                v.y = -SpeedJump;
            }
        }
        if (foot.jumpAvailable)
        {
            // On the ground Y is frozen and v.y zeroed so the character can't sink or bounce. In
            // the air only rotation and Z are frozen.
            rigid.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY;
            v.y = 0;
        }
        else if (v.y != 0 || !foot.jumpAvailable)
        {
            rigid.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
        }
        if (spinJumpEnabled)
        {
            // During a spin jump the carried momentum replaces any x set from input or knockback.
            v.x = carryMomentum;
        }
        // Wall grab: with A held, wall jump unlocked and a Tile touched on either side, horizontal
        // motion and the spin stop. The character hangs in place, or climbs at 4 while up is held.
        if (Input.GetKey(KeyCode.A) && WallJumpAvailable)
        {
            if (isTouchingWall() == 1)
            {
                spinJumpEnabled = false;
                v.x = 0;
                if (Input.GetAxis("Vertical") > 0)
                {
                    v.y = 4;
                }
                else
                {
                    v.y = 0;
                }
            }
            else if (isTouchingWall() == -1)
            {
                v.x = 0;
                spinJumpEnabled = false;
                if (Input.GetAxis("Vertical") > 0)
                {
                    v.y = 4;
                }
                else
                {
                    v.y = 0;
                }
            }
        }
        rigid.velocity = v;

    }

    void snapIntoJump()
    {
        // Lowers the capsule center on SpriteGameObject by .4 and sets its height to .9;
        // snapOutOfJump undoes this. Calls must pair, because each shifts the center relative to
        // its current value.
        SpriteGameObject.GetComponent<CapsuleCollider>().center = new Vector3(SpriteGameObject.GetComponent<CapsuleCollider>().center.x, SpriteGameObject.GetComponent<CapsuleCollider>().center.y - .4f, SpriteGameObject.GetComponent<CapsuleCollider>().center.z);
        SpriteGameObject.GetComponent<CapsuleCollider>().height = .9f;
    }
    void snapOutOfJump()
    {
        SpriteGameObject.GetComponent<CapsuleCollider>().center = new Vector3(SpriteGameObject.GetComponent<CapsuleCollider>().center.x, SpriteGameObject.GetComponent<CapsuleCollider>().center.y + .4f, SpriteGameObject.GetComponent<CapsuleCollider>().center.z);
        SpriteGameObject.GetComponent<CapsuleCollider>().height = 1.8f;
    }

    void snapIntoMorphBall()
    {
        // Lowers the capsule center by .5 and sets its height to .5. movementHandler pairs this
        // with snapOutOfMorphBall through its isInMorphBallMode checks.
        SpriteGameObject.GetComponent<CapsuleCollider>().center = new Vector3(SpriteGameObject.GetComponent<CapsuleCollider>().center.x, SpriteGameObject.GetComponent<CapsuleCollider>().center.y - .5f, SpriteGameObject.GetComponent<CapsuleCollider>().center.z);
        SpriteGameObject.GetComponent<CapsuleCollider>().height = .5f;
    }

    void snapOutOfMorphBall()
    {
        SpriteGameObject.GetComponent<CapsuleCollider>().center = new Vector3(SpriteGameObject.GetComponent<CapsuleCollider>().center.x, SpriteGameObject.GetComponent<CapsuleCollider>().center.y + .5f, SpriteGameObject.GetComponent<CapsuleCollider>().center.z);
        SpriteGameObject.GetComponent<CapsuleCollider>().height = 1.8f;
    }

    /// <summary>
    /// Aims and places a freshly spawned projectile from _face at speed p.velocity. Level states
    /// shoot along x from origin, and airborne ones start .2 lower. Up states shoot along +y, from
    /// originUp on the ground or from origin offset by .22 and .15 in the air. Sideways missiles
    /// are turned 270 degrees about z for right and 90 for left. States with no branch leave the
    /// prefab's position and velocity untouched.
    /// </summary>
    public void initProjectile(Projectile p )
    { 
        if(_face == Facing.R)
        {
            p.GetComponent<Rigidbody>().velocity = new Vector3(p.velocity, 0,0);
            
            p.transform.position = origin.transform.position;
            if (currentWeapon == CurrentWeapon.missile)
            {
                p.transform.rotation = Quaternion.Euler(0, 0, 270);
            }
        } 
        if (_face == Facing.L)
        {
            p.GetComponent<Rigidbody>().velocity = new Vector3(-p.velocity, 0, 0);
            
            p.transform.position = origin.transform.position;
            if (currentWeapon == CurrentWeapon.missile)
            {
                p.transform.rotation = Quaternion.Euler(0, 0, 90);
            }
        }
        if (_face == Facing.RU || _face == Facing.LU)
        {
            p.GetComponent<Rigidbody>().velocity = new Vector3(0, p.velocity, 0);
            p.transform.position = originUp.transform.position;
        }
        if(_face == Facing.JUMPR)
        { 
            p.GetComponent<Rigidbody>().velocity = new Vector3(p.velocity, 0,0);
            p.transform.position = new Vector3(origin.transform.position.x, origin.transform.position.y-.2f, 0);
            if (currentWeapon == CurrentWeapon.missile)
            {
                p.transform.rotation = Quaternion.Euler(0, 0, 270);
            }
        }
        if (_face == Facing.JUMPL)
        {
            p.GetComponent<Rigidbody>().velocity = new Vector3(-p.velocity, 0, 0);
            p.transform.position = new Vector3(origin.transform.position.x, origin.transform.position.y - .2f, 0);
            if (currentWeapon == CurrentWeapon.missile)
            {
                p.transform.rotation = Quaternion.Euler(0, 0, 90);
            }
        }
        if (_face == Facing.JUMPUPL)
        {
            p.GetComponent<Rigidbody>().velocity = new Vector3(0, p.velocity, 0);
            p.transform.position = new Vector3(origin.transform.position.x + .22f, origin.transform.position.y - .15f, 0);
        }
        if (_face == Facing.JUMPUPR)
        {
            p.GetComponent<Rigidbody>().velocity = new Vector3(0, p.velocity, 0);
            p.transform.position = new Vector3(origin.transform.position.x - .22f, origin.transform.position.y - .15f, 0);
        }
    }

    public void freezeCharacter()
    {
        characterFrozen = true;
    }

    /// <summary>
    /// Pushes the missile HUD to z = 1 and refreshes its count. FixedUpdate moves it back to z = -3
    /// on the next physics step.
    /// </summary>
    public void unfreezeCharacter()
    {
        characterFrozen = false;
        if (missileAvailable)
        {

            Vector3 newPos = new Vector3(missileHUD.transform.position.x, missileHUD.transform.position.y, 1);
            missileHUD.transform.position = newPos;
            missileHUD.UpdateMissiles(currentMissiles);
        }
        
    }

    /// <summary>
    /// Picking up the spazer equips it at once.
    /// </summary>
    public void getSpazer()
    {
        currentWeapon = CurrentWeapon.spazer;
        spazerAvailable = true;
    }

    /// <summary>
    /// Picking up the long shot equips it at once.
    /// </summary>
    public void getLongShot()
    {
        currentWeapon = CurrentWeapon.longShot;
        longShotAvailable = true;
    }

    /// <summary>
    /// Each pickup adds five to both the count and the cap without changing the weapon. The HUD
    /// appears on the next FixedUpdate.
    /// </summary>
    public void getMissile()
    {
        missileAvailable = true;
        currentMissiles += 5;
        maxMissiles += 5;
    }

    public void GetMorphBall()
    {
        morphBallAvailable = true;
    }

    /// <summary>
    /// Called on every frame S is held, so each weapon rate-limits itself: the spazer by
    /// SpazerDelay, basic and long shots by the hold time, missiles by the missile timer.
    /// </summary>
    void Fire()
    {
        switch (currentWeapon)
        {
            case CurrentWeapon.spazer:
                    
                // Spawns three shots at most every .6 seconds. For an upward volley the second
                // shot moves .5 right and the third goes 1 left of the second, so the three sit at
                // x - .5, x and x + .5, all turned 90 degrees. For a sideways volley with origin
                // at y = 0, they end up at 0, -.55 and -.3.
                if (SpazerDelay >= .6f)
                {
                    SpazerDelay = 0;
                    GameObject gameObject1 = Instantiate(spazer);
                    GameObject gameObject2 = Instantiate(spazer);
                    GameObject gameObject3 = Instantiate(spazer);

                    audioSourceHit.PlayOneShot(ACspazer);

                    Projectile projectile1 = gameObject1.GetComponent<Projectile>();
                    Projectile projectile2 = gameObject2.GetComponent<Projectile>();
                    Projectile projectile3 = gameObject3.GetComponent<Projectile>();

                    initProjectile(projectile1);
                    initProjectile(projectile2);
                    initProjectile(projectile3);

                    if (projectile1.GetComponent<Rigidbody>().velocity.y > 0)
                    {
                        projectile2.transform.position = new Vector3(projectile2.transform.position.x + .5f,projectile2.transform.position.y, 0);
                        projectile3.transform.position = new Vector3(projectile2.transform.position.x - 1f,projectile2.transform.position.y, 0);
                        
                        projectile1.transform.rotation = Quaternion.Euler(0, 0, 90);
                        projectile2.transform.rotation = Quaternion.Euler(0, 0, 90);
                        projectile3.transform.rotation = Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                       projectile2.transform.position = new Vector3(projectile2.transform.position.x, projectile2.transform.position.y-.55f,0);
                       projectile3.transform.position = new Vector3(projectile2.transform.position.x, projectile2.transform.position.y+.25f, 0); 
                    }
                }
                break;
            case CurrentWeapon.longShot:
                    
                // One shot on the first frame of a press, then repeats on hold, both blocked while
                // three or more are counted on screen.
                if (currentFireHoldTime == 0)
                {
                    if (numShotsOnScreen < 3)
                    {
                        GameObject gameObject = Instantiate(longshot);
                        audioSourceHit.PlayOneShot(AClong);

                        Projectile projectile = gameObject.GetComponent<Projectile>();
                        initProjectile(projectile);
                        numShotsOnScreen++;
                    }
                }
                else if (currentFireHoldTime >= fire2HoldMax)
                {
                    if (numShotsOnScreen < 3)
                    {
                        GameObject gameObject = Instantiate(longshot);
                        Projectile projectile = gameObject.GetComponent<Projectile>();
                        audioSourceHit.PlayOneShot(AClong);

                        initProjectile(projectile);
                        currentFireHoldTime = .5f;
                        numShotsOnScreen++;
                    }
                }
                break;
            case CurrentWeapon.basic:
                    
                if (currentFireHoldTime == 0)
                {
                    GameObject gameObject = Instantiate(basicshot);

                    Projectile projectile = gameObject.GetComponent<Projectile>();
                    initProjectile(projectile);
                    audioSourceHit.PlayOneShot(ACbasic);
                }
                else if (currentFireHoldTime >= fire2HoldMax)
                {
                    GameObject gameObject = Instantiate(basicshot);
                    Projectile projectile = gameObject.GetComponent<Projectile>();
                    initProjectile(projectile);
                    audioSourceHit.PlayOneShot(ACbasic);
                    currentFireHoldTime = .5f;
                }
                break;
            case CurrentWeapon.missile:
                    
                // Missiles repeat every .5 seconds while S is held, whether or not the key was
                // released. When the last one leaves, the weapon falls back to the spazer, the
                // long shot, or the basic shot, in that order.
                if (currentMissileHoldTime >= .5f)
                {
                    audioSourceHit.PlayOneShot(ACmissile);
                    GameObject gameObject = Instantiate(missileshot);
                    Projectile projectile = gameObject.GetComponent<Projectile>();
                    initProjectile(projectile);
                    currentMissileHoldTime = 0;
                    currentMissiles -= 1;
                    missileHUD.UpdateMissiles(currentMissiles);
                    if(currentMissiles ==0)
                    {
                        if (spazerAvailable)
                        {
                            currentWeapon = CurrentWeapon.spazer;
                        }
                        else if (longShotAvailable)
                        {
                            currentWeapon = CurrentWeapon.longShot;
                        }
                        else
                        {
                            currentWeapon = CurrentWeapon.basic;
                        }
                    }
                }
                break;
        }
    }
    void FixedUpdate()
    {
        // Pins the character to z = 0 on every physics step. The HUDs are shown and kept at z = -3
        // in front of the scene.
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0);
        if (missileAvailable)
        {
            missileHUD.ShowHud();
            missileHUD.transform.position = new Vector3(missileHUD.transform.position.x, missileHUD.transform.position.y, -3);
        }
        healthHUD.ShowHud();

        healthHUD.transform.position = new Vector3(healthHUD.transform.position.x, healthHUD.transform.position.y, -3);
    }


    public Facing face
    {
        get
        {
            return _face;
        }

        set
        {
            // U becomes RU or LU on the ground, or JUMPUPR or JUMPUPL in the air, keeping the
            // side: L in the air becomes JUMPUPL. With the morph ball unlocked, D turns R or L
            // into RD or LD; without it, D drops an up aim. JUMP turns R, RU, L and LU into their
            // airborne forms. JUMPUP changes nothing, and any other value is stored as is.
            switch (value)
            {
                case Facing.U:
                    //aim straight Up ultimately

                    if (_face == Facing.R || _face == Facing.RU || _face == Facing.RD)
                    {
                        if (!foot.jumpAvailable)
                        {
                            _face = Facing.JUMPUPR;
                        }
                        else
                        {
                            _face = Facing.RU;
                        }
                    }
                    else if (_face == Facing.L || _face == Facing.LU || _face == Facing.LD)
                    {
                        if (!foot.jumpAvailable)
                        {
                            _face = Facing.JUMPUPL;
                        }
                        else
                        {
                            _face = Facing.LU;
                        }
                    }

                    break;
                case Facing.D:
                    //Morph ball
                    if (!morphBallAvailable)
                    {
                        if (_face == Facing.R || _face == Facing.RU)
                        {
                            _face = Facing.R;
                        }
                        else if (_face == Facing.L || _face == Facing.LU)
                        {
                            _face = Facing.L;
                        }
                    }
                    else
                    {
                        if (_face == Facing.R)
                        {
                            _face = Facing.RD;
                        }
                        else if (_face == Facing.L)
                        {
                            _face = Facing.LD;
                        }

                    }
                    break;
                case Facing.JUMP:
                    if (_face == Facing.R)
                    {
                        _face = Facing.JUMPR;
                    }
                    else if (_face == Facing.RU)
                    {
                        _face = Facing.JUMPUPR;
                    }
                    else if (_face == Facing.L)
                    {
                        _face = Facing.JUMPL;
                    }
                    else if (_face == Facing.LU)
                    {
                        _face = Facing.JUMPUPL;
                    }
                    break;
                case Facing.JUMPUP:
                    break;
                default:
                    _face = value;

                    break;
            }
            // On ground, any airborne facing left over from the switch is turned into its ground
            // form before the sprite is refreshed.
            if(foot.jumpAvailable)
            {
                if (_face == Facing.JUMPR)
                {
                    _face = Facing.R;
                }
                else if (_face == Facing.JUMPL)
                {
                    _face = Facing.L;
                }
                else if (_face == Facing.JUMPUPR)
                {
                    _face = Facing.RU;
                }
                else if (_face == Facing.JUMPUPL)
                {
                    _face = Facing.LU;
                }
            }
          AnimationHandler();
        }
    }

    /// <summary>
    /// Picks the sprite from _face, each check overriding earlier ones, so the spin-jump frame wins
    /// over any facing. Standing and aim-up sprites change only when vertical speed is exactly 0,
    /// keeping the previous sprite while moving vertically. Finally it rotates the character to
    /// identity for right-facing states and to turnLeft for every other value.
    /// </summary>
    private void AnimationHandler()
    {
        if (_face == Facing.R || _face == Facing.L)
        {
            if (rigid.velocity.y == 0)
            {
                this.sprend.sprite = spRight;
                if (currentWeapon == CurrentWeapon.missile)
                {
                    this.sprend.sprite = spRightMissile;
                }
            }
        }
        if (_face == Facing.RU || _face == Facing.LU)
        {
            if (rigid.velocity.y == 0)
            {
                this.sprend.sprite = spUp;
                if (currentWeapon == CurrentWeapon.missile)
                {
                    this.sprend.sprite = spUpMissile;
                }
            }
        }
        if (_face == Facing.RD || _face == Facing.LD)
        {
            this.sprend.sprite = morphBallSprite;
            if (currentWeapon == CurrentWeapon.missile)
            {
                this.sprend.sprite = morphBallSpriteMissile;
            }
        }
        if (_face == Facing.JUMPL || _face == Facing.JUMPR)
        {
            this.sprend.sprite = fallSprite;
            if (currentWeapon == CurrentWeapon.missile)
            {
                this.sprend.sprite = fallSpriteMissile;
            }
        }
        if (_face == Facing.JUMPUPR || _face == Facing.JUMPUPL)
        {
            this.sprend.sprite = fallSpriteUp;
            if (currentWeapon == CurrentWeapon.missile)
            {
                this.sprend.sprite = fallSpriteUpMissile;
            }
        }
        if (spinJumpEnabled)
        {
            this.sprend.sprite = spinJumpFrame;
            if (currentWeapon == CurrentWeapon.missile)
            {
                this.sprend.sprite = spinJumpFrameMissile;
            }
        }
        if (_face == Facing.R || _face == Facing.RU || _face == Facing.RD || _face == Facing.JUMPR || _face == Facing.JUMPUPR)
        {
            transform.rotation = Quaternion.identity;
        }
        else
        {
            transform.rotation = turnLeft;
        }
    }

    /// <summary>
    /// A BoxStop trigger stops the camera following unless that box's lockx is set, and passes
    /// lockx on to the camera. A PowerUp trigger calls shush on the camera.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "BoxStop")
        {
            CameraNoMove boxStop = other.GetComponent<CameraNoMove>();
            bool tempLockX = boxStop.lockx;
            if (boxStop != null)
            {
                if (boxStop.lockx == false)
                {
                    FindObjectOfType<CameraFollow>().isCameraMovable = false;
                }
            }
            FindObjectOfType<CameraFollow>().getLockX(tempLockX);
        }
        if (other.tag == "PowerUp")
        {
            FindObjectOfType<CameraFollow>().shush();
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Leaving either kind of trigger reverses its entry effect: the camera may move again, or
        // play is called.
        if (other.tag == "BoxStop")
        {
            FindObjectOfType<CameraFollow>().isCameraMovable = true;
        }
        if (other.tag == "PowerUp")
        {
            FindObjectOfType<CameraFollow>().play();
        }
    }
    void OnTriggerStay(Collider other)
    {
        // While a door walk runs, every physics step spent inside a Door trigger calls MoveDoorOff
        // on that door.
        if (other.tag == "Door")
        {
            if (walkingThroughDoors)
            {
                GameObject door = other.gameObject;
                Door myDoor = door.GetComponent<Door>();
                myDoor.MoveDoorOff();
            }
        }
        else if (other.tag == "MoveBitch")
        {
            // Inside this trigger the character is pushed right by .1 each physics step, and the
            // camera is given a fixed x lock and a minimum y.
            this.transform.position += new Vector3(.1f, 0, 0);
            CameraFollow mainCam = FindObjectOfType<CameraFollow>();
            mainCam.xLockPosition = 151f;
            mainCam.lockX = true;
            mainCam.minY = 20f;
        }

    }
    void OnTriggerLeave(Collider other)
    {
        if (other.tag == "Door")
        {

            if (walkingThroughDoors)
            {
                GameObject door = other.gameObject;
                Door myDoor = door.GetComponent<Door>();
                myDoor.MoveDoorOn();
            }
        }
    }

    public void GetWallJump()
    {
        WallJumpAvailable = true;
    }

    int isTouchingWall()
    {
        // Casts .6 units left and then right from .5 above the position against the Tile layer. It
        // returns -1 for a wall on the left, 1 for the right and 0 for none, so walls on both
        // sides report -1.
        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + .5f, 0), new Vector3(-1, 0), .6f, LayerMask.GetMask("Tile")))
        {
            return -1;
        }
        else if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + .5f, 0), new Vector3(1, 0), .6f, LayerMask.GetMask("Tile")))
        {
            return 1;
        }
        return 0;
    }
}
