/*
 * Weapon asset data: name, price, description, icon, attack speed and a minimum–maximum damage
 * range.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponStats : ScriptableObject
{
	public string weaponName;

	public int cost;

	public string weaponDescription;

	public Sprite image;

	public float attackSpeed;

	public int damageMin;

	public int damageMax;
}
