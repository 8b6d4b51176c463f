/*
 * Drives the player each frame from input. It sets the Rigidbody2D velocity from the movement
 * axes, mirrors the sprite to face the direction of travel, resets stray rotation, and feeds
 * attack and block flags to the Animator. Blocking sets canMove to false, which stops Movement
 * from changing velocity until E is released.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	private void Start()
	{
		this.Player = base.GetComponent<Rigidbody2D>();
		this.myAnimator = base.GetComponent<Animator>();
	}

	private void Update()
	{
		float horizontal = Input.GetAxis("Horizontal");
		float vertical = Input.GetAxis("Vertical");
		this.Movement(horizontal, vertical);
		this.FlipPlayer(horizontal);
		this.RotatePlayerZaxis(horizontal);
		this.attack();
		this.block();
	}

	/// <summary>
	/// Speed scales the raw axis values, so a diagonal goes faster than a straight line. The
	/// animator's "speed" is |h| + |v|, which is 0 only when there is no input.
	/// </summary>
	private void Movement(float horizontal, float vertical)
	{
		if (this.canMove)
		{
			this.Player.velocity = new Vector2(this.speed * horizontal, this.speed * vertical);
			this.myAnimator.SetFloat("speed", Mathf.Abs(horizontal) + Mathf.Abs(vertical));
		}
	}

	/// <summary>
	/// The cooldown is cut by frame time on every frame, including while idle. A Space press counts
	/// only once it reaches 0, then resets it to 1 second. The "attack" flag is true just for the
	/// frame of the accepted press and false on every other frame.
	/// </summary>
	private void attack()
	{
		this.attackSpeedCooldown -= Time.deltaTime;
		if (Input.GetKeyDown(KeyCode.Space) && this.attackSpeedCooldown <= 0f)
		{
			this.attackSpeedCooldown = 1f;
			this.myAnimator.SetBool("attack", true);
		}
		else
		{
			this.myAnimator.SetBool("attack", false);
		}
	}

	/// <summary>
	/// Pressing E halts the body and locks movement. Releasing E clears the lock; no other code in
	/// this class restores canMove.
	/// </summary>
	private void block()
	{
		if (Input.GetKeyDown(KeyCode.E))
		{
			this.myAnimator.SetBool("block", true);
			this.Player.velocity = Vector2.zero;
			this.canMove = false;
		}
		if (Input.GetKeyUp(KeyCode.E))
		{
			this.myAnimator.SetBool("block", false);
			this.canMove = true;
		}
	}

	/// <summary>
	/// The sprite is mirrored by negating local scale x when input points the other way. Zero input
	/// keeps the current facing.
	/// </summary>
	private void FlipPlayer(float horizontal)
	{
		if ((horizontal > 0f && !this.LookRight) || (horizontal < 0f && this.LookRight))
		{
			this.LookRight = !this.LookRight;
			Vector3 localScale = base.transform.localScale;
			localScale.x *= -1f;
			base.transform.localScale = localScale;
		}
	}

	/// <summary>
	/// Outside local x of -4 to 5 the rotation is reset to identity. Inside that band, only a z
	/// angle above 90 degrees is set back to 0.
	/// </summary>
	private void RotatePlayerZaxis(float horizonal)
	{
		Vector3 eulerAngles = base.gameObject.transform.rotation.eulerAngles;
		Vector3 localPosition = base.transform.localPosition;
		if (localPosition.x < -4f || localPosition.x > 5f)
		{
			base.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else
		{
			if (eulerAngles.z > 90f)
			{
				eulerAngles.z = Mathf.Clamp(0f, 0f, 0f);
				base.transform.rotation = Quaternion.Euler(eulerAngles);
			}
			if (eulerAngles.z < -90f)
			{
				eulerAngles.z = Mathf.Clamp(0f, 0f, 0f);
				base.transform.rotation = Quaternion.Euler(eulerAngles);
			}
		}
	}

	private Rigidbody2D Player;

	private Animator myAnimator;

	[SerializeField]
	private float speed;

	private float attackSpeedCooldown;

	private bool LookRight = true;

	private bool canMove = true;
}
