/*
 * Blessing asset data: two stat names with one shared buff amount, price, description, icon and a
 * purchased flag.
 */
using System;
using UnityEngine;

[Serializable]
public class BlessingObject : ScriptableObject
{
	public string blessingName;

	public string stat1;

	public string stat2;

	public int buffAmount;

	public int cost;

	public string blessingDescription;

	public Sprite image;

	public bool purchased;
}
