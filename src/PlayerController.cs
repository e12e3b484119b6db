/*
 * Moves the player's Rigidbody2D from the arrow keys, Space and Return, or from matching on-screen
 * button handlers. A PlayerMoveState value is read and rewritten by the walk coroutines, the jump
 * logic and the collision callbacks. Walking runs a coroutine that ramps horizontal speed for as
 * long as the state stays Walk. A jump changes the state to Jump, which ends that coroutine, and
 * landing on any collision restores Walk or Idle. flagMoving acts as the grounded flag that allows
 * a first jump, while a press in the Jump state gives one double jump. Shooting spends
 * TotalBulletAmount, and enemy and water triggers lower TotalHealthStat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

#region Player Controller
/// <summary>
/// Player Controller.
/// </summary>
public class PlayerController : MonoBehaviour
{
    //Recent
    Animator PlayerAnimatorComponent;

    /// <summary>
    /// The walk coroutines loop only while this stays WalkLeft or WalkRight, so assigning any other
    /// state stops them.
    /// </summary>
    private PlayerMoveState statePlayer;

    private string hitObjName;

    /// <summary>
    /// True while a move key or button is held; landing uses it to choose Walk over Idle.
    /// </summary>
    private bool moving = false;

    /// <summary>
    /// Set false by a first jump and true by any collision; a first jump is allowed only while it
    /// is true.
    /// </summary>
    private bool flagMoving = false;
    /// <summary>
    /// True during the first part of the damage blink; enemy contact then costs no health.
    /// </summary>
    private bool safeTime = false;

    [Header("Bullet")]
    public GameObject bulletShoot;

    /// <summary>
    /// Set on enemy body contact and cleared when the blink ends; while it is set, EnemyHead
    /// contacts give no bounce.
    /// </summary>
    private bool hitEnemy = false;

    /// <summary>
    /// true faces right and false faces left; it chooses the jump branch, the bullet side and the
    /// landing state.
    /// </summary>
    private bool direction = true;

	private void Awake()
	{
	}

    void Start()
    {
       
        PlayerAnimatorComponent = gameObject.GetComponent<Animator>();
        direction = true; //Right
        flagMoving = true;
        statePlayer = PlayerMoveState.IdleRight;

      
    }

    #region "===== Fixed Update Method ===== "

    /// <summary>
    /// Called 50 frames per second
    /// </summary>
    void FixedUpdate()
    {
    	
    }
    #endregion

    void Update()
    {
        KeyboardEvent();
    }
	
	public void PressDownMoveLeft()
    {
        direction = false; //Left
        moving = true;
		statePlayer = PlayerMoveState.WalkLeft;
		// Rotating 180° about Y mirrors the sprite to face left; 0° faces right.
		this.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
		StartCoroutine(WalkingLeft());
    }

    public void PressUpMoveLeft()
    {
        // Horizontal speed is zeroed but vertical speed is kept, so releasing the button mid-air
        // does not cancel a jump or a fall.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
		// Leaving WalkLeft ends the walk coroutine at its next 0.1 s check.
		statePlayer = PlayerMoveState.IdleLeft;
        moving = false;
        PlayerAnimatorComponent.SetBool("bWalk", false);
    }

    public void PressDownMoveRight()
    {
        direction = true; //Right
        moving = true;
		statePlayer = PlayerMoveState.WalkRight;
		this.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
		StartCoroutine(WalkingRight());
    }

    public void PressUpMoveRight()
    {
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
		statePlayer = PlayerMoveState.IdleRight;
        moving = false;
        PlayerAnimatorComponent.SetBool("bWalk", false);
    }

    /// <summary>
    /// Both A handlers jump, and both B handlers below shoot.
    /// </summary>
    public void PressDownButtonA()
    {
        JumpPress();
    }
    
    public void PressButtonA()
    {
        JumpPress();
    }

    public void PressUpButtonA()
    {
    }
    
    public void PressButtonB()
    {
        ShootBullet();
    }

    public void PressDownButtonB()
    {
        ShootBullet();
    }

    public void PressUpButtonB()
    {
    }

    /// <summary>
    /// Check keyboard event
    /// </summary>
    public void KeyboardEvent()
    {
        // Mirrors the on-screen handlers: the same state changes happen on left and right down and
        // up, Space jumps and Return shoots.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            direction = false; //Left
            moving = true;
            statePlayer = PlayerMoveState.WalkLeft;
            this.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            StartCoroutine(WalkingLeft());
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
            statePlayer = PlayerMoveState.IdleLeft;
            moving = false;
            PlayerAnimatorComponent.SetBool("bWalk", false);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            direction = true; //Right
            moving = true;
            statePlayer = PlayerMoveState.WalkRight;
            this.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            StartCoroutine(WalkingRight());
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
            statePlayer = PlayerMoveState.IdleRight;
            moving = false;
            PlayerAnimatorComponent.SetBool("bWalk", false);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            JumpPress();
        }
        if (Input.GetKeyDown(KeyCode.Return))
        {
            ShootBullet();
        }
    }

    private void JumpPress()
    {
        // The animator flag is raised on every press, whether or not a jump happens;
        // OnCollisionEnter2D lowers it.
        PlayerAnimatorComponent.SetBool("bJump", true);
        if (direction == true)
        {
            this.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);

            // The double-jump test comes before the grounded check because the first jump has
            // already cleared flagMoving. A third press finds DoubleJumpRight and does nothing.
            if (statePlayer == PlayerMoveState.JumpRight)
            {
                AudioEffect.Current.PlayPlayerJump();
                DoubleJumpingRightAction();
                // Vertical speed is set, not added, so both jumps launch at 10 whatever the
                // current fall speed.
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 10.0f);
            }

            // Returns when airborne, for example right after a double jump.
            if (flagMoving == false)
            {
                return;
            }
            // A first jump from idle or walking keeps the horizontal speed; switching to JumpRight
            // ends any walk coroutine.
            if (statePlayer == PlayerMoveState.IdleRight && flagMoving == true)
            {
                flagMoving = false;
                AudioEffect.Current.PlayPlayerJump();
                JumpingRightAction();
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 10.0f);
            }
            if (statePlayer == PlayerMoveState.WalkRight && flagMoving == true)
            {
                flagMoving = false;
                AudioEffect.Current.PlayPlayerJump();
                JumpingRightAction();
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 10.0f);
            }
        }
        else //Left
        {
            this.transform.rotation =  Quaternion.AngleAxis(180, Vector3.up);
            // The left side mirrors the right: a double jump from JumpLeft, a first jump from
            // IdleLeft or WalkLeft.
            if (statePlayer == PlayerMoveState.JumpLeft)
            {
                AudioEffect.Current.PlayPlayerJump();
                DoubleJumpingLeftAction();
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 10.0f);
            }

            if (flagMoving == false)
            {
                return;
            }
            if (statePlayer == PlayerMoveState.IdleLeft && flagMoving == true)
            {
                flagMoving = false;
                AudioEffect.Current.PlayPlayerJump();
                JumpingLeftAction();
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 10.0f);
            }
            if (statePlayer == PlayerMoveState.WalkLeft && flagMoving == true)
            {
                flagMoving = false;
                AudioEffect.Current.PlayPlayerJump();
                JumpingLeftAction();
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 10.0f);
            }
        }
    }

    void ShootBullet()
    {
        //Check empty bullet
        if (MainGameController.TotalBulletAmount <= 0)
        {
            return;
        }
        //Decrease bullet
        MainGameController.TotalBulletAmount--;

        // Bullets spawn 1.5 units ahead of the player on the facing side and 0.1 units lower.
        if (direction == true)
        {
            Vector3 rightFire = new Vector3(1.5f, -0.1f, 0.01f) + this.transform.position;
            GameObject rightBullet = (GameObject)Instantiate(bulletShoot, rightFire, Quaternion.Euler(0, 180, 0));
            // Only the X component of 20 acts as horizontal speed; Y is 0, so the shot flies level.
            rightBullet.transform.GetComponent<Rigidbody2D>().velocity = new Vector3(20, 0, gameObject.transform.position.z);
        }
        else
        {
            Vector3 leftFire = new Vector3(-1.5f, -0.1f, 0.01f) + this.transform.position;
            GameObject leftBullet = (GameObject)Instantiate(bulletShoot, leftFire, Quaternion.Euler(0, 180, 0));
            // The same speed, mirrored to -20 for a left-facing shot.
            leftBullet.transform.GetComponent<Rigidbody2D>().velocity = new Vector3(-20, 0, gameObject.transform.position.z);
        }

        //SFX
        AudioEffect.Current.PlayShootBullet();
    }

    IEnumerator WalkingRight()
    {
        PlayerAnimatorComponent.SetBool("bWalk", true);
        // Speed ramps from 3 by 0.5 per 0.1 s tick (3.5, 4.0, …) and reaches the cap of 7 on the
        // eighth tick, about 0.8 s after the press.
        float speedStart = 3.0f;
        while (statePlayer == PlayerMoveState.WalkRight)
        {
            if ((speedStart += 0.5f) > 7.0f)
            {
                speedStart = 7.0f;
            }
            // Only X is written; Y comes from the body, so gravity and jumps are unaffected.
            GetComponent<Rigidbody2D>().velocity = new Vector2(speedStart, GetComponent<Rigidbody2D>().velocity.y);
            yield return new WaitForSeconds(0.1f);
        }
        PlayerAnimatorComponent.SetBool("bWalk", false);
    }

    IEnumerator WalkingLeft()
    {
        PlayerAnimatorComponent.SetBool("bWalk", true);
        // The same ramp mirrored: from -3.5 down to -7.
        float speedStart = -3.0f;
        while (statePlayer == PlayerMoveState.WalkLeft)
        {
            if ((speedStart += -0.5f) < -7.0f)
            {
                speedStart = -7.0f;
            }
            GetComponent<Rigidbody2D>().velocity = new Vector2(speedStart, GetComponent<Rigidbody2D>().velocity.y);
            yield return new WaitForSeconds(0.1f);
        }
        PlayerAnimatorComponent.SetBool("bWalk", false);
    }

    void SetIdleDefault()
    {
        PlayerAnimatorComponent.SetTrigger("isIdleRight");
    }

    void JumpingRightAction()
    {
        statePlayer = PlayerMoveState.JumpRight;
    }

    void JumpingLeftAction()
    {
        statePlayer = PlayerMoveState.JumpLeft;
    }

    void DoubleJumpingRightAction()
    {
        statePlayer = PlayerMoveState.DoubleJumpRight;
    }
    void DoubleJumpingLeftAction()
    {
        statePlayer = PlayerMoveState.DoubleJumpLeft;
    }
    void OnCollisionEnter2D(Collision2D incoming)
    {
        // Any collision counts as landing, whatever it touches, and re-enables the first jump.
        flagMoving = true;
        // A jump ends here only if the facing matches its direction. If a move is still held,
        // walking resumes with a fresh coroutine that starts again from 3.5.
        if (statePlayer == PlayerMoveState.JumpRight && direction == true)
        {
            if (moving == true)
            {
                statePlayer = PlayerMoveState.WalkRight;
                StartCoroutine(WalkingRight());
            }
            else
            {
                statePlayer = PlayerMoveState.IdleRight;
            }
        }
        if (statePlayer == PlayerMoveState.DoubleJumpRight && direction == true)
        {
            if (moving == true)
            {
                statePlayer = PlayerMoveState.WalkRight;
                StartCoroutine(WalkingRight());
            }
            else
            {
                statePlayer = PlayerMoveState.IdleRight;
            }
        }
        if (statePlayer == PlayerMoveState.JumpLeft && direction == false)
        {
            if (moving == true)
            {
                statePlayer = PlayerMoveState.WalkLeft;
                StartCoroutine(WalkingLeft());
            }
            else
            {
                statePlayer = PlayerMoveState.IdleLeft;
            }
        }
        if (statePlayer == PlayerMoveState.DoubleJumpLeft && direction == false)
        {
            if (moving == true)
            {
                statePlayer = PlayerMoveState.WalkLeft;
                StartCoroutine(WalkingLeft());
            }
            else
            {
                statePlayer = PlayerMoveState.IdleLeft;
            }
        }

        PlayerAnimatorComponent.SetBool("bJump", false);
    }

    void OnTriggerEnter2D(Collider2D incoming)
    {
        // Tags are compared exactly, unlike the bullet's lower-case check.
        if (incoming.tag == "Enemy")
        {
            hitEnemy = true;
            // Health drops only outside safeTime; the blink started here makes hits count again
            // after about 0.3 s.
            if (safeTime != true)
            {
                StartCoroutine(ChangeColorBody());
                AudioEffect.Current.PlayEnemyDamage();
                MainGameController.TotalHealthStat--;
            }
        }
        // A head contact bounces the player with vertical speed 8 unless a body hit has already
        // registered in the current blink window.
        if (incoming.tag == "EnemyHead" && hitEnemy == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 8.0f);
        }
        if (incoming.tag == "Water")
        {
			AudioEffect.Current.PlayGameOver();
            MainGameController.TotalHealthStat = 0;
        }
        // Checked after every trigger, so health reaching 0 from an enemy hit or from water
        // removes the player 1 s later; MainGameController's health poll raises GameOver
        // separately.
        if (MainGameController.TotalHealthStat == 0)
        {
            Invoke("PlayerDestory", 1.0f);
        }
    }

    void PlayerDestory()
    {
        Destroy(gameObject);
    }

    void IdleAction()
    {
        if (direction == true)
        {
            statePlayer = PlayerMoveState.IdleRight;
        }
        else
        {
            statePlayer = PlayerMoveState.IdleLeft;
        }
    }

    IEnumerator ChangeColorBody()
    {
        int count = 0;
        safeTime = true;
        // The explicit cast needs the Renderer to be a SpriteRenderer; otherwise it throws
        // InvalidCastException.
        SpriteRenderer renderer = (SpriteRenderer)gameObject.GetComponent<Renderer>();
        // Ten 0.1 s steps with count 0–9: even counts show at half alpha and odd counts at full,
        // so the sprite blinks five times over about 1 s.
        while (count <= 9)
        {
            if (count == 0 || count == 2 || count == 4 || count == 6 || count == 8)
            {
                renderer.color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                renderer.color = new Color(1f, 1f, 1f, 1f);
            }
            if (count == 3)
            {
                // Protection ends after about 0.3 s, before the blink finishes, so a second enemy
                // contact can hurt during the rest of the blink.
                safeTime = false;
            }
            count++;
            yield return new WaitForSeconds(0.1f);
        }
        safeTime = false;
        // hitEnemy clears only now, so head bounces stay off for the whole second.
        hitEnemy = false;
    }
}

#endregion
