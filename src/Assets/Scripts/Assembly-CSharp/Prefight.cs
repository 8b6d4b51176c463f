/*
 * Waits a set number of frames, then loads the arena scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Prefight : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// This counts frames, not seconds, so the delay depends on the frame rate.
		if (this.time > 0)
		{
			this.time--;
		}
		else
		{
			SceneManager.LoadScene("arena");
		}
	}

	public int time;
}
