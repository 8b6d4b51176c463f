/*
 * Fills a portrait UI from the object tagged "Player". On each frame it copies the name from
 * PlayerStats and the face sprite, head sprite and tint from setAppearance, so the portrait keeps
 * up with any change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Portrait : MonoBehaviour
{
	private void Start()
	{
		// Both components are taken from the same tagged object, which must exist when Start runs.
		this.stats = GameObject.FindWithTag("Player").GetComponent<PlayerStats>();
		this.appearance = GameObject.FindWithTag("Player").GetComponent<setAppearance>();
	}

	private void Update()
	{
		this.playerName.text = this.stats.getName();
		this.face.sprite = this.appearance.getFace();
		this.head.sprite = this.appearance.getHead();
		this.color = this.appearance.getColor();
		this.head.color = this.color;
	}

	private setAppearance appearance;

	private PlayerStats stats;

	public Text playerName;

	public Image face;

	public Image head;

	public Color color;
}
