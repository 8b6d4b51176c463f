using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Collisions : MonoBehaviour
{

    // Use this for initialization
    public float playerCurrentHealth = 10;
    public float playerMaxHealth;

    public WeaponStats[] weapons;
    public int currentWeapon;
    public Image healthBar;
    public Text healthBarText;

    void Start()
    {
        playerMaxHealth = playerCurrentHealth;
        healthBarText.text = (int)playerCurrentHealth + "/" + playerMaxHealth;
    }

    // Update is called once per frame
    void Update()
    {

        if (playerCurrentHealth <= 0)
        {
            Death();
        }

        healthBar.fillAmount = playerCurrentHealth / playerMaxHealth;
        healthBarText.text = (int)playerCurrentHealth + "/" + playerMaxHealth;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {

        //if our tag is "Weapon" (if we are a weapon we shouldnt take damage)
        if (this.tag == "Weapon")
        {
            return;
        }

        playerCurrentHealth = playerCurrentHealth - (Random.Range(weapons[currentWeapon].damageMin, weapons[currentWeapon].damageMax));
    }

    private void Death()
    {
        //if I am the player go back to the scene mainScene1
        if (this.tag == "Player")
        {
            SceneManager.LoadScene("mainScene1");
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
