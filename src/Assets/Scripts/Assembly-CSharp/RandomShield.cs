/*
 * Gives the object's SpriteRenderer one of six shield sprites at random when it starts.
 */
using System;
using UnityEngine;

public class RandomShield : MonoBehaviour
{
	private void Start()
	{
		this.sr = base.GetComponent<SpriteRenderer>();
		// Range(1, 7) yields 1..6, one value per shield sprite.
		int choice = UnityEngine.Random.Range(1, 7);
		if (choice == 1)
		{
			this.sr.sprite = this.s1;
		}
		if (choice == 2)
		{
			this.sr.sprite = this.s2;
		}
		if (choice == 3)
		{
			this.sr.sprite = this.s3;
		}
		if (choice == 4)
		{
			this.sr.sprite = this.s4;
		}
		if (choice == 5)
		{
			this.sr.sprite = this.s5;
		}
		if (choice == 6)
		{
			this.sr.sprite = this.s6;
		}
	}

	public Sprite s1;

	public Sprite s2;

	public Sprite s3;

	public Sprite s4;

	public Sprite s5;

	public Sprite s6;

	private SpriteRenderer sr;
}
