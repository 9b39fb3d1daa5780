using UnityEngine;

public class MoveBG : MonoBehaviour {

    Transform tran_camera;

	// Use this for initialization
	void Start () {
        tran_camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void FixedUpdate()
    {
        // Once the background is 11 units below the camera, it jumps 12.28 units above it and
        // reuses the same tile.
        if (transform.position.y - tran_camera.position.y <= -11)
        {
            transform.position = new Vector3(transform.position.x, tran_camera.position.y + 12.28f, transform.position.z);
        }
    }
}
