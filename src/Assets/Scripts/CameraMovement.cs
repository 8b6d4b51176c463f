using UnityEngine;

public class CameraMovement : MonoBehaviour {
    public Transform follow;
    private Camera cam;

	// Use this for initialization
	void Start () {

        cam = GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {

        cam.orthographicSize = ((float)Screen.height / 100) / 2;
        if (follow) {
            transform.position = Vector3.Lerp(transform.position, follow.position, 0.1f) + new Vector3(0, 0.08f, -10);
        }

    }
}
