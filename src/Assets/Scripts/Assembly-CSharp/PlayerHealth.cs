/*
 * Stops the player colliding with the object named weapon, and on touching an object named Enemy
 * sends it one point of damage and a health-bar update by message.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	private void Start()
	{
		GameObject weapon = GameObject.Find("weapon");
		Physics2D.IgnoreCollision(weapon.GetComponent<Collider2D>(), base.GetComponent<Collider2D>());
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.name == "Enemy")
		{
			Debug.Log("Enemy hit");
			// DontRequireReceiver lets the message pass silently when the target has no matching
			// method.
			other.gameObject.SendMessage("ApplyDamageE", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("ChangeHealthBare", 1, SendMessageOptions.DontRequireReceiver);
		}
	}
}
