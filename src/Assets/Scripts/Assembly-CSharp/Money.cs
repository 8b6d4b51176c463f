/*
 * Tracks the player's coins in a static counter, so the amount carries across scenes and
 * instances, starting at 100. Each change refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour
{
	private void Start()
	{
		this.coinAmount.text = Money.coins.ToString();
	}

	public void increaseCoins(int amount)
	{
		Money.coins += amount;
		this.coinAmount.text = Money.coins.ToString();
	}

	/// <summary>
	/// Clamps the balance at 0, so spending more than is held empties the purse instead of going
	/// negative.
	/// </summary>
	public void decreaseCoins(int amount)
	{
		Money.coins -= amount;
		if (Money.coins <= 0)
		{
			Money.coins = 0;
		}
		this.coinAmount.text = Money.coins.ToString();
	}

	public int getMoney()
	{
		return Money.coins;
	}

	public Text coinAmount;

	private static int coins = 100;
}
