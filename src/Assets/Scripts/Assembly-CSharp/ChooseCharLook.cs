/*
 * Runs a character-creation screen that cycles head, face and leg sprites from inspector arrays
 * and tints the character with RGB values. Both go to the setAppearance component on the object
 * named CharacterDisplay. Start finds that component, resets the indices to 0 and each colour
 * channel to 128, then applies the look, so Start must run before any button or slider handler is
 * called. Every sprite change goes through updateLooks, and every colour change passes all three
 * channels to addColor at once.
 */
using System;
using UnityEngine;

public class ChooseCharLook : MonoBehaviour
{
	private void Start()
	{
		this.playerLooks = GameObject.Find("CharacterDisplay").GetComponent<setAppearance>();
		this.curFace = 0;
		this.curHead = 0;
		this.curLegs = 0;
		this.red = 128f;
		this.green = 128f;
		this.blue = 128f;
		this.updateLooks();
	}

	/// <summary>
	/// Sends all three current sprites on every call, then calls refresh and creationDone, so
	/// changing one part re-applies the whole look.
	/// </summary>
	public void updateLooks()
	{
		this.playerLooks.setFace(this.faceOptions[this.curFace]);
		this.playerLooks.setHead(this.headOptions[this.curHead]);
		this.playerLooks.setLegs(this.legOptions[this.curLegs]);
		this.playerLooks.refresh();
		this.playerLooks.creationDone();
	}

	public void nextFace()
	{
		// Wraps back to 0 after the last sprite; with 4 faces the order is 0, 1, 2, 3, 0.
		if (this.curFace >= this.faceOptions.Length - 1)
		{
			this.curFace = 0;
		}
		else
		{
			this.curFace++;
		}
		this.updateLooks();
	}

	public void nextHead()
	{
		if (this.curHead >= this.headOptions.Length - 1)
		{
			this.curHead = 0;
		}
		else
		{
			this.curHead++;
		}
		this.updateLooks();
	}

	public void nextLegs()
	{
		if (this.curLegs >= this.legOptions.Length - 1)
		{
			this.curLegs = 0;
		}
		else
		{
			this.curLegs++;
		}
		this.updateLooks();
	}

	public void randomAppearance()
	{
		// Integer Random.Range excludes its max, so curHead is always 1, curFace is 1–6 and
		// curLegs is 1–8. Index 0 is never picked, and faceOptions needs at least 7 entries and
		// legOptions at least 9.
		this.curHead = UnityEngine.Random.Range(1, 2);
		this.curFace = UnityEngine.Random.Range(1, 7);
		this.curLegs = UnityEngine.Random.Range(1, 9);
		this.updateLooks();
	}

	/// <summary>
	/// Slider handler: the other two channels keep their last values, which start at 128.
	/// </summary>
	public void setRed(float newValue)
	{
		this.red = newValue;
		this.playerLooks.addColor(this.red, this.green, this.blue);
	}

	public void setGreen(float newValue)
	{
		this.green = newValue;
		this.playerLooks.addColor(this.red, this.green, this.blue);
	}

	public void setBlue(float newValue)
	{
		this.blue = newValue;
		this.playerLooks.addColor(this.red, this.green, this.blue);
	}

	public Sprite[] headOptions;

	public Sprite[] faceOptions;

	public Sprite[] legOptions;

	public float red;

	public float green;

	public float blue;

	private int curHead;

	private int curFace;

	private int curLegs;

	private setAppearance playerLooks;
}
