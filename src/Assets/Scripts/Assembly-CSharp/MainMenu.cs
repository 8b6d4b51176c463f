/*
 * Scene-changing handlers for menu buttons: one opens the character creator, the other leaves it
 * for the town.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnClickPlay()
	{
		SceneManager.LoadScene("CharacterCreator");
	}

	/// <summary>
	/// Moves on only when every stat point is spent and a name has been set to something non-null.
	/// </summary>
	public void OnClickDone()
	{
		if (ChooseCharStats.unallocated == 0 && ChooseCharStats.playerName != null)
		{
			SceneManager.LoadScene("Town01");
		}
	}
}
