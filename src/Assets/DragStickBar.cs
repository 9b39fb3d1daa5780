/*
 * Tilts this bar about Z as the player drags horizontally, using the DragEvent callbacks
 * subscribed in Start. FixedUpdate holds the bar within 1.8 units below the camera.
 */
using UnityEngine;

public class DragStickBar : MonoBehaviour {

    public DragEvent dragEvent;//观察者
    public DragBarAnimation dragBarAnim;
    Transform tran_camera;

    float distanceX;
    float originEularZ;

	// Use this for initialization
	void Start () {
        tran_camera = GameObject.FindGameObjectWithTag("MainCamera").transform;

        dragEvent.onStickDragEvent += this.OnStickDragEvent;
        dragEvent.onPointerDownEvent += this.OnPointerDownEvent;//添加监听
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void FixedUpdate()
    {
        if (tran_camera.position.y - transform.position.y >= 1.8f)
        {
            transform.position = new Vector3(0, tran_camera.position.y - 1.8f, transform.position.z);
        }
    }

    //响应监听
    private void OnPointerDownEvent(Vector2 vec)
    {
        // Unity reports angles in 0..360, so values above 300 are shifted negative. For example,
        // 350 becomes -10, which keeps tilts on either side of zero continuous.
        originEularZ = transform.rotation.eulerAngles.z;
        if (originEularZ > 300)
        {
            originEularZ -= 360;
        }
    }

    private void OnStickDragEvent(Vector2 vec)
    {
        distanceX = vec.x;
        // Six pixels of drag make one degree. For example, 120 px from a start of -10 gives 10
        // degrees, and the rotation is applied only while the total stays within ±75.
        float dragAngle = distanceX / 6;
        if (Mathf.Abs(dragAngle + originEularZ) < 75)
        {
            transform.rotation = Quaternion.Euler(0, 0, originEularZ+dragAngle);
        }
        if (dragBarAnim)
        {
            dragBarAnim.SetStartInvoke();
        }
    }
}
