/*
 * Randomly mirrors this object horizontally at Start, and destroys it once the camera is more than
 * 12 units above it.
 */
using UnityEngine;

public class StructModel : MonoBehaviour {

    Transform tran_camera;

	// Use this for initialization
	void Start () {
        tran_camera = GameObject.FindGameObjectWithTag("MainCamera").transform;

        // The sign of a random value in -1..1 picks +1 or -1, flipping the x scale half the time.
        float sign = Mathf.Sign(Random.Range(-1f, 1f));
        transform.localScale = new Vector3(transform.lossyScale.x * sign, transform.localScale.y, transform.localScale.z);
    }
	
	// Update is called once per frame
	void Update () {
        if (tran_camera.position.y - transform.position.y > 12)
        {
            Destroy(this.gameObject);
        }
	}
}
