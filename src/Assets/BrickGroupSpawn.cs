/*
 * Keeps spawning obstacle groups above the camera. Start places one random group 6 units up. After
 * that, FixedUpdate adds another group 9.5 units above the newest whenever the newest sits less
 * than 12 units above the camera.
 */
using UnityEngine;

public class BrickGroupSpawn : MonoBehaviour {

    public GameObject[] barGroups;
    private Transform tran_camera;
    /// <summary>
    /// Newest group spawned; FixedUpdate measures against it and spaces the next one from it.
    /// </summary>
    private Transform tran_brickGroup;

	// Use this for initialization
	void Start () {
        tran_camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        tran_brickGroup = SpawnBrickGroup().transform;
        tran_brickGroup.position = new Vector3(tran_brickGroup.position.x, tran_brickGroup.position.y + 6, tran_brickGroup.position.z);
	}

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        if (tran_brickGroup.position.y - tran_camera.position.y < 12)
        {
            Transform t = SpawnBrickGroup().transform;
            t.position = new Vector3(t.position.x, tran_brickGroup.position.y + 9.5f, t.position.z);
            tran_brickGroup = t;
        } 
    }

    private GameObject SpawnBrickGroup()
    {
        // Range with int bounds excludes the upper bound, so index falls in 0..Length-1.
        int index = UnityEngine.Random.Range(0, barGroups.Length);
        return GameObject.Instantiate(barGroups[index], Vector3.zero, Quaternion.identity, transform);
    }
}
