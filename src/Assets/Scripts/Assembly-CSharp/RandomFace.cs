/*
 * Gives the object's SpriteRenderer one of seven face sprites at random when it starts.
 */
using System;
using UnityEngine;

public class RandomFace : MonoBehaviour
{
	private void Start()
	{
		this.sr = base.GetComponent<SpriteRenderer>();
		// Range(1, 8) excludes 8, so choice is 1..7 and each of the seven faces is equally likely.
		int choice = UnityEngine.Random.Range(1, 8);
		if (choice == 1)
		{
			this.sr.sprite = this.f1;
		}
		if (choice == 2)
		{
			this.sr.sprite = this.f2;
		}
		if (choice == 3)
		{
			this.sr.sprite = this.f3;
		}
		if (choice == 4)
		{
			this.sr.sprite = this.f4;
		}
		if (choice == 5)
		{
			this.sr.sprite = this.f5;
		}
		if (choice == 6)
		{
			this.sr.sprite = this.f6;
		}
		if (choice == 7)
		{
			this.sr.sprite = this.f7;
		}
	}

	public Sprite f1;

	public Sprite f2;

	public Sprite f3;

	public Sprite f4;

	public Sprite f5;

	public Sprite f6;

	public Sprite f7;

	private SpriteRenderer sr;
}
