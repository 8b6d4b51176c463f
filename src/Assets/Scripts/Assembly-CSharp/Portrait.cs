using UnityEngine;
using UnityEngine.UI;

public class Portrait : MonoBehaviour
{
	private void Start()
	{
		this.stats = GameObject.FindWithTag("Player").GetComponent<PlayerStats>();
	}

	private void Update()
	{
	}

	private setAppearance appearance;

	private PlayerStats stats;

	public Text playerName;

	public Image face;

	public Image head;

	public Color color;
}
