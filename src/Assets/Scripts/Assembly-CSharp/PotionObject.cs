/*
 * Potion asset data: one stat name, its buff amount, price, description, icon and inventory count.
 */
using System;
using UnityEngine;

[Serializable]
public class PotionObject : ScriptableObject
{
	public string potionName;

	public string stat;

	public int buffAmount;

	public int cost;

	public string potionDescription;

	public Sprite image;

	public int inInventory;
}
