/*
 * Runs the character creator's stat allocation. Five stats and a pool of unallocated points are
 * kept here, and every change goes through the same two steps: refresh the on-screen labels with
 * updateScore, then push the values into the PlayerStats on the "CharacterDisplay" object with
 * setStats. The player name and the unallocated count are static, so they outlive this component
 * and can be read by MainMenu when the player confirms. Manual edits and randomStats both keep the
 * total at 35 points, with each stat at least 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChooseCharStats : MonoBehaviour
{
	/// <summary>
	/// Starts with 5 in each stat plus 10 unallocated, which totals 35. The PlayerStats lookup must
	/// come before setStats, or setStats has nothing to write to.
	/// </summary>
	private void Start()
	{
		this.vitality = 5;
		this.strength = 5;
		this.defense = 5;
		this.agility = 5;
		this.luck = 5;
		ChooseCharStats.unallocated = 10;
		this.stats = GameObject.Find("CharacterDisplay").GetComponent<PlayerStats>();
		this.updateScore();
		this.setStats();
	}

	/// <summary>
	/// Copies the name and all five stats into the display's PlayerStats. Every stat change calls
	/// it after updateScore.
	/// </summary>
	public void setStats()
	{
		this.stats.setName(ChooseCharStats.playerName);
		this.stats.setVitality(this.vitality);
		this.stats.setStrength(this.strength);
		this.stats.setDefense(this.defense);
		this.stats.setAgility(this.agility);
		this.stats.setLuck(this.luck);
	}

	/// <summary>
	/// Rewrites each label from the current values. It has to run after every change, because the
	/// labels are not bound to the fields.
	/// </summary>
	private void updateScore()
	{
		this.unalocText.text = "Unallocated: " + ChooseCharStats.unallocated.ToString();
		this.vitText.text = "Vitality: " + this.vitality.ToString();
		this.strText.text = "Strength: " + this.strength.ToString();
		this.defText.text = "Defense: " + this.defense.ToString();
		this.agiText.text = "Agility: " + this.agility.ToString();
		this.lucText.text = "Luck: " + this.luck.ToString();
	}

	/// <summary>
	/// Rolls a full build. Each stat starts at 1 and 30 points are dealt out, so the total is 35,
	/// the same as the manual start. Random.Range(int, int) excludes its upper bound, so pick is
	/// 1..5 and each pass feeds exactly one stat.
	/// </summary>
	public void randomStats()
	{
		int remaining = 30;
		int vit = 1;
		int str = 1;
		int def = 1;
		int agi = 1;
		int luc = 1;
		int pick = UnityEngine.Random.Range(1, 6);
		while (remaining != 0)
		{
			if (pick == 1)
			{
				int points;
				// While more than 15 points remain, one grant takes less than half the pool. With
				// 30 left the bound is 31/2 = 15, giving 1..14; with 16 left it gives 1..7. At 15
				// or fewer, a grant is 1..remaining, so it can never overshoot and the loop stops
				// at exactly 0.
				if (remaining > 15)
				{
					points = UnityEngine.Random.Range(1, (remaining + 1) / 2);
				}
				else
				{
					points = UnityEngine.Random.Range(1, remaining + 1);
				}
				vit += points;
				remaining -= points;
			}
			if (pick == 2)
			{
				int points;
				if (remaining > 15)
				{
					points = UnityEngine.Random.Range(1, (remaining + 1) / 2);
				}
				else
				{
					points = UnityEngine.Random.Range(1, remaining + 1);
				}
				str += points;
				remaining -= points;
			}
			if (pick == 3)
			{
				int points;
				if (remaining > 15)
				{
					points = UnityEngine.Random.Range(1, (remaining + 1) / 2);
				}
				else
				{
					points = UnityEngine.Random.Range(1, remaining + 1);
				}
				def += points;
				remaining -= points;
			}
			if (pick == 4)
			{
				int points;
				if (remaining > 15)
				{
					points = UnityEngine.Random.Range(1, (remaining + 1) / 2);
				}
				else
				{
					points = UnityEngine.Random.Range(1, remaining + 1);
				}
				agi += points;
				remaining -= points;
			}
			if (pick == 5)
			{
				int points;
				if (remaining > 15)
				{
					points = UnityEngine.Random.Range(1, (remaining + 1) / 2);
				}
				else
				{
					points = UnityEngine.Random.Range(1, remaining + 1);
				}
				luc += points;
				remaining -= points;
			}
			pick = UnityEngine.Random.Range(1, 6);
		}
		this.vitality = vit;
		this.strength = str;
		this.defense = def;
		this.agility = agi;
		this.luck = luc;
		// This is always 0 here, which lets MainMenu.OnClickDone accept a random build at once.
		ChooseCharStats.unallocated = remaining;
		this.updateScore();
		this.setStats();
	}

	public void change_name(string newName)
	{
		ChooseCharStats.playerName = newName;
	}

	/// <summary>
	/// Each increment spends one pooled point and does nothing once the pool is empty.
	/// </summary>
	public void inc_vit()
	{
		if (ChooseCharStats.unallocated > 0)
		{
			ChooseCharStats.unallocated--;
			this.vitality++;
			this.updateScore();
			this.setStats();
		}
	}

	public void inc_str()
	{
		if (ChooseCharStats.unallocated > 0)
		{
			ChooseCharStats.unallocated--;
			this.strength++;
			this.updateScore();
			this.setStats();
		}
	}

	public void inc_def()
	{
		if (ChooseCharStats.unallocated > 0)
		{
			ChooseCharStats.unallocated--;
			this.defense++;
			this.updateScore();
			this.setStats();
		}
	}

	public void inc_agi()
	{
		if (ChooseCharStats.unallocated > 0)
		{
			ChooseCharStats.unallocated--;
			this.agility++;
			this.updateScore();
			this.setStats();
		}
	}

	public void inc_luc()
	{
		if (ChooseCharStats.unallocated > 0)
		{
			ChooseCharStats.unallocated--;
			this.luck++;
			this.updateScore();
			this.setStats();
		}
	}

	/// <summary>
	/// Each decrement refunds one point to the pool but never takes a stat below 1.
	/// </summary>
	public void dec_str()
	{
		if (this.strength > 1)
		{
			this.strength--;
			ChooseCharStats.unallocated++;
			this.updateScore();
			this.setStats();
		}
	}

	public void dec_vit()
	{
		if (this.vitality > 1)
		{
			this.vitality--;
			ChooseCharStats.unallocated++;
			this.updateScore();
			this.setStats();
		}
	}

	public void dec_def()
	{
		if (this.defense > 1)
		{
			this.defense--;
			ChooseCharStats.unallocated++;
			this.updateScore();
			this.setStats();
		}
	}

	public void dec_agi()
	{
		if (this.agility > 1)
		{
			this.agility--;
			ChooseCharStats.unallocated++;
			this.updateScore();
			this.setStats();
		}
	}

	public void dec_luc()
	{
		if (this.luck > 1)
		{
			this.luck--;
			ChooseCharStats.unallocated++;
			this.updateScore();
			this.setStats();
		}
	}

	public Text vitText;

	public Text strText;

	public Text defText;

	public Text agiText;

	public Text lucText;

	public Text unalocText;

	/// <summary>
	/// Static, so it is still set after the scene changes. It stays null until change_name is
	/// called.
	/// </summary>
	public static string playerName;

	private int vitality;

	private int strength;

	private int defense;

	private int agility;

	private int luck;

	/// <summary>
	/// Static and shared with MainMenu, which only lets the player leave the creator when this is
	/// 0.
	/// </summary>
	public static int unallocated;

	private PlayerStats stats;
}
