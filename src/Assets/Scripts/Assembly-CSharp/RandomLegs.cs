/*
 * Gives the object's SpriteRenderer one of nine leg sprites at random when it starts.
 */
using System;
using UnityEngine;

public class RandomLegs : MonoBehaviour
{
	private void Start()
	{
		this.sr = base.GetComponent<SpriteRenderer>();
		// Range(1, 10) excludes 10, so choice is 1..9, matching l1 through l9 with equal odds.
		int choice = UnityEngine.Random.Range(1, 10);
		if (choice == 1)
		{
			this.sr.sprite = this.l1;
		}
		if (choice == 2)
		{
			this.sr.sprite = this.l2;
		}
		if (choice == 3)
		{
			this.sr.sprite = this.l3;
		}
		if (choice == 4)
		{
			this.sr.sprite = this.l4;
		}
		if (choice == 5)
		{
			this.sr.sprite = this.l5;
		}
		if (choice == 6)
		{
			this.sr.sprite = this.l6;
		}
		if (choice == 7)
		{
			this.sr.sprite = this.l7;
		}
		if (choice == 8)
		{
			this.sr.sprite = this.l8;
		}
		if (choice == 9)
		{
			this.sr.sprite = this.l9;
		}
	}

	public Sprite l1;

	public Sprite l2;

	public Sprite l3;

	public Sprite l4;

	public Sprite l5;

	public Sprite l6;

	public Sprite l7;

	public Sprite l8;

	public Sprite l9;

	private SpriteRenderer sr;
}
