/*
 * Gives the object one of two head sprites at random when it starts.
 */
using System;
using UnityEngine;

public class RandomHead : MonoBehaviour
{
	private void Start()
	{
		this.sr = base.GetComponent<SpriteRenderer>();
		// Range(1, 3) gives 1 or 2, one for each head.
		int choice = UnityEngine.Random.Range(1, 3);
		if (choice == 1)
		{
			this.sr.sprite = this.h1;
		}
		if (choice == 2)
		{
			this.sr.sprite = this.h2;
		}
	}

	public Sprite h1;

	public Sprite h2;

	private SpriteRenderer sr;
}
