/*
 * Keeps a bar sprite no more than 2.8 units below the camera, and fades it out after a delay.
 * SetStartInvoke schedules StartAnim after 1.5 s. From then on, Update lowers alpha by 0.01 per
 * frame, so a fully opaque sprite takes roughly 100 frames to reach 0 and be destroyed.
 */
using UnityEngine;

public class DragBarAnimation : MonoBehaviour {

    bool isStartAnim;
    SpriteRenderer sp;
    Transform tran_camera;

	// Use this for initialization
	void Start () {
        tran_camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        sp = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        if (isStartAnim)
        {
            sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, sp.color.a - 0.01f);
            if (sp.color.a <= 0)
            {
                Destroy(this.gameObject);
            }
        }
	}

    private void FixedUpdate()
    {
        if (tran_camera.position.y - transform.position.y >= 2.8f)
        {
            transform.position = new Vector3(0, tran_camera.position.y - 2.8f, transform.position.z); 
        }
    }

    public void SetStartInvoke()
    {
        Invoke("StartAnim", 1.5f);
    }

    public void StartAnim()
    {
        isStartAnim = true;
    }
}
