/*
 * Moves a player character outside the arenas from the horizontal input axis, mirrors its sprite
 * to face the direction of travel, keeps its z rotation near upright, and lets it jump with Space
 * once per ground contact.
 */
using UnityEngine;

public class InBetween : MonoBehaviour
{
    Rigidbody2D Player;
    Animator myAnimator;
    [SerializeField]
    private float speed;
    private bool LookRight = true;
    private bool canMove = true;
    private bool canJump = true;

    // Use this for initialization
    void Start()
    {
        Player = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");
        Movement(horizontal);
        FlipPlayer(horizontal);
        RotatePlayerZaxis(horizontal);

        Jump();

    }

    private void Movement(float horizontal)
    {
        if (canMove == true)
        {
            // Keeps vertical velocity so jumps and gravity are not overwritten.
            Player.velocity = new Vector2(speed * horizontal, Player.velocity.y);
            myAnimator.SetFloat("speed", Mathf.Abs(horizontal));
        }
    }



    private void Jump()
    {
        if (Input.GetKeyDown(KeyCode.Space) && canJump == true)
        {
            // canJump starts true, so one jump is allowed before the first landing; ground contact
            // restores it.
            canJump = false;
            Player.AddForce(new Vector2(0, 600));
        }

    }

    private void FlipPlayer(float horizontal)
    {
        if (horizontal > 0 && !LookRight || horizontal < 0 && LookRight)
        {
            LookRight = !LookRight;
            Vector3 scales = transform.localScale;
            scales.x *= -1;
            transform.localScale = scales;
        }
    }

    private void RotatePlayerZaxis(float horizonal)

    {
        Vector3 eulerAngles = gameObject.transform.rotation.eulerAngles;

        Vector3 pos = transform.localPosition;
        // Outside x from −4 to 5, rotation is reset to upright.
        if (pos.x < -4 || pos.x > 5)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {

            // eulerAngles.z runs from 0 to 360, so a −10° lean reads as 350 and is reset too.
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
        if (coll.gameObject.tag == "ground")
        {
            canJump = true;
        }

    }
}
