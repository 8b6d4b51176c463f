/*
 * Drives the arena player from the keyboard each frame: horizontal-axis movement and facing, a
 * jump allowed once per ground contact, and one-frame attack, kick and push flags published as
 * static fields. Blocking is held with E and limited by a meter that drains while held and refills
 * afterward. The script reads EnemyAI's static kick and push flags, and EnemyAI reads this
 * script's static flags, so the two fighters react to each other through these shared statics
 * every frame.
 */
using UnityEngine;

public class ArenaCombatControl : MonoBehaviour
{
    Rigidbody2D Player;
    Animator myAnimator;
    public Rigidbody2D Enemy;
    [SerializeField]
    private float speed;
    public float original;
    private bool LookRight = true;
    private bool canJump;
    private bool canRefill;
    private bool canMove = true;
    /// <summary>
    /// Static so EnemyAI can read them without a reference; attack, kick and push are true only on
    /// a frame where their key goes down.
    /// </summary>
    public static bool kick = false;
    public static bool attack;
    public static bool block;
    public static bool push;
    private bool canBlock = true;
    public int pushCount;
    private float attackSpeedCooldown;
    /// <summary>
    /// Block meter in seconds, set to 3 in Start; it drains while E is held and refills back toward
    /// 3.
    /// </summary>
    private float blockCoolDown;
    public bool kicked;

    // Use this for initialization
    void Start()
    {
        Player = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
        blockCoolDown = 3;
    }

    // Update is called once per frame
    void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");
        // Read before Block runs, so an enemy kick in this frame can break the block.
        kicked = EnemyAI.isEnemyKicking;
        Movement(horizontal);
        FlipPlayer(horizontal);
        RotatePlayerZaxis(horizontal);
        Attack();
        Block();
        Jump();
        Kick();
        Push();
        EnemyPushCheck();
    }
    private void EnemyPushCheck()
    {
        if (EnemyAI.isEnemyPushing)
        {
            Debug.Log("Getting Pushed");
            // The shove opposes the player's facing: facing left adds +500 on x and facing right
            // adds −500, on each frame the enemy's push flag is set.
            if (!LookRight)
            {
                Player.AddForce(new Vector2(500, 0));
            }
            else
            {
                Player.AddForce(new Vector2(-500, 0));
            }
        }
    }

    private void Movement(float horizontal)
    {
        if (canMove == true)
        {
            // Keeps the current vertical velocity so jumps and gravity are not overwritten.
            Player.velocity = new Vector2(speed * horizontal, Player.velocity.y);
            myAnimator.SetFloat("speed", Mathf.Abs(horizontal));
        }

    }
    private void Attack()
    {
        attackSpeedCooldown -= Time.deltaTime;
        // Attack fires only on the Space key-down frame, and only once the cooldown has run down
        // to zero or below.
        if (Input.GetKeyDown(KeyCode.Space) && attackSpeedCooldown <= 0)
        {
            attack = true;
            myAnimator.SetBool("attack", true);
        }
        else
        {
            attack = false;
            myAnimator.SetBool("attack", false);
        }


    }
    private void Kick()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            kick = true;
            myAnimator.SetBool("kick", true);
        }
        else
        {
            kick = false;
            myAnimator.SetBool("kick", false);
        }

    }
    private void Push()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            push = true;
        }
        else
        {
            push = false;
        }

    }
    private void Block()
    {
        if (canBlock == true && Input.GetKey(KeyCode.E))
        {
            block = true;

            if (kicked == true)
            {
                // An enemy kick clears the block flag even while E is held, though the freeze and
                // animation below still run this frame.
                block = false;
            }

            Debug.Log("blocking");
            myAnimator.SetBool("block", true);
            Player.velocity = Vector2.zero;
            canMove = false;
            canRefill = false;
            blockCoolDown -= Time.deltaTime;

        }

        // Draining below 0 locks blocking out until the meter climbs back above 3.
        if (blockCoolDown < 0)
        {
            block = false;
            canRefill = true;
            canBlock = false;
        }
        if (canBlock == false)
        {
            Debug.Log("filling");
            block = false;
            myAnimator.SetBool("block", false);
            // While locked out, both this step and the canRefill step below add deltaTime, so a
            // drained meter refills in about 1.5 seconds rather than 3.
            blockCoolDown += Time.deltaTime;
        }
        if (blockCoolDown > 3)
        {
            Debug.Log("true");
            canBlock = true;
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            block = false;
            Debug.Log("KeyOff");
            myAnimator.SetBool("block", false);
            canMove = true;
            canRefill = true;
        }

        // A kick ends any block, restores movement and empties the meter to 0, so with canBlock
        // still true a full refill takes 3 seconds.
        if (kicked == true)
        {
            block = false;
            Debug.Log("KeyOff");
            myAnimator.SetBool("block", false);
            canMove = true;
            canRefill = true;
            blockCoolDown = 0;
        }

        if (canRefill && blockCoolDown < 3)
        {
            blockCoolDown += Time.deltaTime;
        }

    }

    private void Jump()
    {
        if (Input.GetKeyDown(KeyCode.W) && canJump == true)
        {
            // Cleared so only one jump happens per ground contact; OnCollisionEnter2D sets it
            // again.
            canJump = false;
            Player.AddForce(new Vector2(0, 300));
        }
    }

    private void FlipPlayer(float horizontal)
    {
        if (horizontal > 0 && !LookRight || horizontal < 0 && LookRight)
        {
            LookRight = !LookRight;
            Vector3 scales = transform.localScale;
            // Negating x scale mirrors the sprite to face the new direction.
            scales.x *= -1;
            transform.localScale = scales;
        }
    }
    private void RotatePlayerZaxis(float horizonal)
    {
        Vector3 eulerAngles = gameObject.transform.rotation.eulerAngles;

        Vector3 pos = transform.localPosition;
        // Outside x from −4 to 5, any rotation is reset to upright.
        if (pos.x < -4 || pos.x > 5)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {

            // eulerAngles.z is reported from 0 to 360, so a small lean the other way such as −10°
            // reads as 350 and is also reset to 0 here.
            if (eulerAngles.z > 90)
            {

                eulerAngles.z = Mathf.Clamp(0, 0, 0);
                transform.rotation = Quaternion.Euler(eulerAngles);
            }

            if (eulerAngles.z < -90)
            {
                eulerAngles.z = Mathf.Clamp(0, 0, 0);
                transform.rotation = Quaternion.Euler(eulerAngles);
            }

        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Only colliders tagged "ground" re-enable jumping.
        if (coll.gameObject.tag == "ground")
        {
            canJump = true;
        }
    }
}
