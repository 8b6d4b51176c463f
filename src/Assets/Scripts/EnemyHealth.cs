/*
 * Makes this object ignore collisions with the object named "weapon", and on touching the object
 * named "Player" sends it two damage messages of 1 that need no receiver.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	void Start () {

		GameObject weapon = GameObject.Find("weapon");
		Physics2D.IgnoreCollision(weapon.GetComponent<Collider2D>(), GetComponent<Collider2D>());
	}

	void OnCollisionEnter2D (Collision2D other) {
		if(other.gameObject.name == "Player" ) {
			Debug.Log("Player hit");
            other.gameObject.SendMessage("ApplyDamageP", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("ChangeHealthBarp", 1, SendMessageOptions.DontRequireReceiver);
        }
    }
}
