/*
 * Applies a shared character look to a rig of child SpriteRenderers. The chosen face, head and
 * legs sprites and the RGB tint are static, so a look picked in one scene is reapplied when any
 * instance wakes in a later scene. The setters only store sprites; refresh copies them onto the
 * renderers, and it does so only after creationDone has set the created flag. addColor both stores
 * the tint and applies it right away.
 */
using UnityEngine;

public class setAppearance : MonoBehaviour
{
	/// <summary>
	/// Looks up the named direct children first, because refresh and addColor write to those
	/// renderers. The stored tint is then reapplied, so a new instance matches the last colour
	/// chosen.
	/// </summary>
	private void Awake()
	{
		this.face = base.transform.FindChild("face").gameObject.GetComponent<SpriteRenderer>();
		this.body = base.transform.FindChild("body").gameObject.GetComponent<SpriteRenderer>();
		this.head = base.transform.FindChild("head").gameObject.GetComponent<SpriteRenderer>();
		this.arm = base.transform.FindChild("arm").gameObject.GetComponent<SpriteRenderer>();
		this.forearm = base.transform.FindChild("forearm").gameObject.GetComponent<SpriteRenderer>();
		this.legR = base.transform.FindChild("legR").gameObject.GetComponent<SpriteRenderer>();
		this.legL = base.transform.FindChild("legL").gameObject.GetComponent<SpriteRenderer>();
		this.refresh();
		this.addColor(setAppearance.curRed, setAppearance.curGreen, setAppearance.curBlue);
	}

	/// <summary>
	/// Until creationDone is called, this does nothing and the rig keeps its own sprites. Both legs
	/// use the one stored legs sprite.
	/// </summary>
	public void refresh()
	{
		if (setAppearance.created)
		{
			this.face.sprite = setAppearance.curFace;
			this.head.sprite = setAppearance.curHead;
			this.legR.sprite = setAppearance.curLegs;
			this.legL.sprite = setAppearance.curLegs;
		}
	}

	/// <summary>
	/// Tints the head, body, both legs, arm and forearm at full opacity. The face renderer is left
	/// untinted.
	/// </summary>
	public void addColor(float red, float green, float blue)
	{
		setAppearance.curRed = red;
		setAppearance.curGreen = green;
		setAppearance.curBlue = blue;
		this.head.color = new Color(red, green, blue, 1f);
		this.body.color = new Color(red, green, blue, 1f);
		this.legR.color = new Color(red, green, blue, 1f);
		this.legL.color = new Color(red, green, blue, 1f);
		this.arm.color = new Color(red, green, blue, 1f);
		this.forearm.color = new Color(red, green, blue, 1f);
	}

	/// <summary>
	/// Only records the sprite; it shows on screen after refresh runs with created set.
	/// </summary>
	public void setFace(Sprite newFace)
	{
		setAppearance.curFace = newFace;
	}

	public void setHead(Sprite newHead)
	{
		setAppearance.curHead = newHead;
	}

	public void setLegs(Sprite newLegs)
	{
		setAppearance.curLegs = newLegs;
	}

	public void creationDone()
	{
		setAppearance.created = true;
	}

	public Sprite getHead()
	{
		return setAppearance.curHead;
	}

	public Sprite getFace()
	{
		return setAppearance.curFace;
	}

	/// <summary>
	/// Rebuilds the stored tint with alpha 1; this is white until addColor is first called.
	/// </summary>
	public Color getColor()
	{
		return new Color(setAppearance.curRed, setAppearance.curGreen, setAppearance.curBlue, 1f);
	}

	private static Sprite curFace;

	private static Sprite curHead;

	private static Sprite curLegs;

	/// <summary>
	/// The tint channels start at 1, so the default colour is white and leaves sprites unchanged.
	/// </summary>
	private static float curRed = 1f;

	private static float curGreen = 1f;

	private static float curBlue = 1f;

	private SpriteRenderer head;

	private SpriteRenderer face;

	private SpriteRenderer body;

	private SpriteRenderer legR;

	private SpriteRenderer legL;

	private SpriteRenderer arm;

	private SpriteRenderer forearm;

	/// <summary>
	/// Static and never cleared in this class, so after one creationDone every later refresh
	/// applies the stored sprites.
	/// </summary>
	private static bool created;
}
