/*
 * Armour asset data: name, price, description, icon and defence bonus.
 */
using System;
using UnityEngine;

[Serializable]
public class ArmourStats : ScriptableObject
{
	public string armourName;

	public int cost;

	public string armourDescription;

	public Sprite image;

	public int defenseBonus;
}
