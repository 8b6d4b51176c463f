/*
 * Makes an orthographic camera follow a target with smoothing.
 */
using UnityEngine;

public class InBetweenCamera : MonoBehaviour
{
	private void Start()
	{
		this.cam = base.GetComponent<Camera>();
	}

	private void Update()
	{
		// At 800 px screen height the size is 10, so 20 world units are visible vertically, or 40
		// pixels per unit.
		this.cam.orthographicSize = Screen.height / 80f;
		if (this.follow)
		{
			// The offset is added after each 10% step, so the camera settles where
			// 0.1·(target−pos) cancels it, at target + (0, 3, −100).
			base.transform.position = Vector3.Lerp(base.transform.position, this.follow.position, 0.1f) + new Vector3(0f, 0.3f, -10f);
		}
	}

	public Transform follow;

	private Camera cam;
}
