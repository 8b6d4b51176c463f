/*
 * Holds the player's stats, money, potion counts, blessings and equipment in static fields, so
 * every instance shares them and they survive scene loads. The instance methods are mostly
 * accessors for those statics. In the arena scene, Start adds the bonuses of each active blessing,
 * logs the stats, and shows the equipped weapon and shield sprites, using the inspector defaults
 * when nothing is equipped. When ApplyDamageP takes health to zero or below, it starts
 * waitandload, which removes the arena bonuses, clears the blessings, waits two seconds and loads
 * Town01.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerStats : MonoBehaviour
{
	/// <summary>
	/// The bonuses are added only in the arena, and waitandload subtracts the same amounts, so both
	/// must change together.
	/// </summary>
	private void Start()
	{
		if (SceneManager.GetActiveScene().name == "arena")
		{
			if (this.getOffenseBlessing())
			{
				PlayerStats.agility++;
				PlayerStats.strength++;
			}
			if (this.getDefenseBlessing())
			{
				PlayerStats.defense++;
				PlayerStats.vitality++;
			}
			if (this.getLuckBlessing())
			{
				PlayerStats.luck += 2;
			}
		}
		Debug.Log("Player Stats:\n\nname: " + PlayerStats.playerName +
			"\nvit: " + PlayerStats.vitality + "\nstr: " + PlayerStats.strength + "\ndef: " + PlayerStats.defense + "\nagi: " + PlayerStats.agility + "\nluck: " + PlayerStats.luck);
		Debug.Log("Bliessings:\noffense: " + PlayerStats.offenseBlessing + "\ndefense: " + PlayerStats.defenseBlessing + "\nluck: " + PlayerStats.luckBlessing);
		this.updateWeapon();
		this.updateShield();
	}

	/// <summary>
	/// Each blessing flag is cleared right after its bonus is removed, all before the first yield.
	/// A second call while health stays at or below zero therefore cannot subtract twice, though it
	/// does schedule another load.
	/// </summary>
	private IEnumerator waitandload()
	{
		if (SceneManager.GetActiveScene().name == "arena")
		{
			if (this.getOffenseBlessing())
			{
				PlayerStats.agility--;
				PlayerStats.strength--;
				this.setOffenseBlessing(false);
			}
			if (this.getDefenseBlessing())
			{
				PlayerStats.defense--;
				PlayerStats.vitality--;
				this.setDefenseBlessing(false);
			}
			if (this.getLuckBlessing())
			{
				PlayerStats.luck -= 2;
				this.setLuckBlessing(false);
			}
		}
		// Runs only because the coroutine was started on this component; the scene load comes
		// after the two-second pause.
		yield return new WaitForSeconds(2f);
		SceneManager.LoadScene("Town01");
	}

	/// <summary>
	/// Starts the coroutine by its string name, so renaming waitandload breaks this call.
	/// </summary>
	public void ApplyDamageP(int damage)
	{
		PlayerStats.curHealth -= damage;
		if (PlayerStats.curHealth <= 0f)
		{
			base.StartCoroutine("waitandload");
		}
	}

	public void ChangeHealthBarp(int damage)
	{
		GameObject playerHealthBar = GameObject.Find("healthbarFullp");
		// The int damage is divided by the float maxHealth, so the division is fractional. Each
		// maxHealth worth of damage removes 0.3 of x scale; for example, maxHealth 50 and damage 5
		// shrink x by 0.03.
		float currentScale = playerHealthBar.transform.localScale.x - damage / PlayerStats.maxHealth * 0.3f;
		playerHealthBar.transform.localScale = new Vector3(currentScale, 0.3f, 1f);
		if (PlayerStats.curHealth <= 0f)
		{
			playerHealthBar.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	/// <summary>
	/// Needs an object tagged currentWeapon. A null current weapon is replaced by the inspector
	/// default and stored in the static field, so later reads return that default.
	/// </summary>
	private void updateWeapon()
	{
		SpriteRenderer spriteRenderer = GameObject.FindWithTag("currentWeapon").GetComponent<SpriteRenderer>();
		if (PlayerStats.currentWeapon != null)
		{
			spriteRenderer.sprite = PlayerStats.currentWeapon.image;
		}
		else
		{
			PlayerStats.currentWeapon = this.defaultWeapon;
			spriteRenderer.sprite = this.defaultWeapon.image;
		}
	}

	private void updateShield()
	{
		SpriteRenderer spriteRenderer = GameObject.FindWithTag("currentShield").GetComponent<SpriteRenderer>();
		if (PlayerStats.currentShield != null)
		{
			spriteRenderer.sprite = PlayerStats.currentShield.image;
		}
		else
		{
			PlayerStats.currentShield = this.defaultShield;
			spriteRenderer.sprite = this.defaultShield.image;
		}
	}

	public WeaponStats getWeapon()
	{
		return PlayerStats.currentWeapon;
	}

	public ArmourStats getShield()
	{
		return PlayerStats.currentShield;
	}

	/// <summary>
	/// Static, so it can be read without an instance.
	/// </summary>
	public static float getHealth()
	{
		return PlayerStats.curHealth;
	}

	public void setWeapon(WeaponStats newWeapon)
	{
		PlayerStats.currentWeapon = newWeapon;
		this.updateWeapon();
	}

	public void setShield(ArmourStats newShield)
	{
		PlayerStats.currentShield = newShield;
		this.updateShield();
	}

	public void setName(string newName)
	{
		PlayerStats.playerName = newName;
	}

	/// <summary>
	/// Changing vitality also resets max and current health.
	/// </summary>
	public void setVitality(int newVitality)
	{
		PlayerStats.vitality = newVitality;
		this.setMaxHealth();
	}

	private void setMaxHealth()
	{
		// Max health is ten per vitality point; vitality 5 gives 50, and current health is
		// refilled to 50.
		PlayerStats.maxHealth = PlayerStats.vitality * 10;
		PlayerStats.curHealth = PlayerStats.maxHealth;
	}

	public void setStrength(int newStrength)
	{
		PlayerStats.strength = newStrength;
	}

	public void setDefense(int newDefense)
	{
		PlayerStats.defense = newDefense;
	}

	public void setAgility(int newAgility)
	{
		PlayerStats.agility = newAgility;
	}

	public void setLuck(int newLuck)
	{
		PlayerStats.luck = newLuck;
	}

	/// <summary>
	/// Negative incr spends money; the result is not bounded.
	/// </summary>
	public void changeMoney(int incr)
	{
		PlayerStats.money += incr;
	}

	public int getMoney()
	{
		return PlayerStats.money;
	}

	public void addHealthPot(int amount)
	{
		PlayerStats.healthPotions += amount;
	}

	public void addStrengthPot(int amount)
	{
		PlayerStats.strengthPotions += amount;
	}

	public void addDefensePot(int amount)
	{
		PlayerStats.defensePotions += amount;
	}

	public void addAgilityPot(int amount)
	{
		PlayerStats.agilityPotions += amount;
	}

	public void subtractHealthPot(int amount)
	{
		PlayerStats.healthPotions -= amount;
	}

	public void subtractStrengthPot(int amount)
	{
		PlayerStats.strengthPotions -= amount;
	}

	public void subtractDefensePot(int amount)
	{
		PlayerStats.defensePotions -= amount;
	}

	public void subtractAgilityPot(int amount)
	{
		PlayerStats.agilityPotions -= amount;
	}

	public void setOffenseBlessing(bool option)
	{
		PlayerStats.offenseBlessing = option;
	}

	public void setDefenseBlessing(bool option)
	{
		PlayerStats.defenseBlessing = option;
	}

	public void setLuckBlessing(bool option)
	{
		PlayerStats.luckBlessing = option;
	}

	public int getHealthPot()
	{
		return PlayerStats.healthPotions;
	}

	public int getStrengthPot()
	{
		return PlayerStats.strengthPotions;
	}

	public int getDefensePot()
	{
		return PlayerStats.defensePotions;
	}

	public int getAgilityPot()
	{
		return PlayerStats.agilityPotions;
	}

	public bool getOffenseBlessing()
	{
		return PlayerStats.offenseBlessing;
	}

	public bool getDefenseBlessing()
	{
		return PlayerStats.defenseBlessing;
	}

	public bool getLuckBlessing()
	{
		return PlayerStats.luckBlessing;
	}

	public string getName()
	{
		return PlayerStats.playerName;
	}

	/// <summary>
	/// Static fields are shared by all instances and persist across scene loads until the program
	/// exits.
	/// </summary>
	private static float maxHealth;

	/// <summary>
	/// Public static, so other code can change it directly without going through ApplyDamageP or
	/// the health bar.
	/// </summary>
	public static float curHealth;

	private static string playerName;

	private static int vitality;

	private static int strength;

	private static int defense;

	private static int agility;

	private static int luck;

	private static int money;

	private static int healthPotions;

	private static int strengthPotions;

	private static int defensePotions;

	private static int agilityPotions;

	private static bool offenseBlessing;

	private static bool defenseBlessing;

	private static bool luckBlessing;

	public WeaponStats defaultWeapon;

	public ArmourStats defaultShield;

	private static ArmourStats currentShield;

	private static WeaponStats currentWeapon;

	private EnterDoor spawn;
}
