/*
 * Gives the object one of five weapon sprites, swords or axes, at random when it starts.
 */
using System;
using UnityEngine;

public class RandomSword : MonoBehaviour
{
	private void Start()
	{
		this.sr = base.GetComponent<SpriteRenderer>();
		// Range(1, 6) yields 1..5, one per weapon field.
		int choice = UnityEngine.Random.Range(1, 6);
		if (choice == 1)
		{
			this.sr.sprite = this.sword1;
		}
		if (choice == 2)
		{
			this.sr.sprite = this.sword2;
			// Only sword2 is drawn flipped vertically.
			this.sr.flipY = true;
		}
		if (choice == 3)
		{
			this.sr.sprite = this.sword3;
		}
		if (choice == 4)
		{
			this.sr.sprite = this.axe1;
		}
		if (choice == 5)
		{
			this.sr.sprite = this.axe3;
		}
	}

	public Sprite sword1;

	public Sprite sword2;

	public Sprite sword3;

	public Sprite axe1;

	public Sprite axe3;

	private SpriteRenderer sr;
}
