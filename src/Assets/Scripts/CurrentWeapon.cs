using UnityEngine;

public class CurrentWeapon : MonoBehaviour {

    public WeaponStats currentWeapon;

    SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {

        // inits the SpriteRenderer of current object
        spriteRenderer = GetComponent<SpriteRenderer>();

        // update the weapons
        updateWeapon();
	
	}
	
	// Update is called once per frame
	void Update () {
        updateWeapon();
	}


    void updateWeapon() {

        if (currentWeapon.image == null)
        {
            Debug.Log("A weapon image was not set properly! (it's NULL)");
            return;
        }
        else
        {
            spriteRenderer.sprite = currentWeapon.image;
        }
    }
}
