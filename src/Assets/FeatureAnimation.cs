/*
 * A spawned piece starts with a random velocity of up to 2.5 on each axis, a random spin and a
 * scale of 0.5–1.5. It then shrinks by 4% each frame and destroys itself once its x scale reaches
 * 0.01.
 */
using UnityEngine;

public class FeatureAnimation : MonoBehaviour {

    Rigidbody2D rb;
    SpriteRenderer sp;
    float speed = 2.5f;

	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody2D>();
        sp = GetComponent<SpriteRenderer>();
        rb.velocity = new Vector2(Random.Range(-speed, speed), Random.Range(-speed, speed));
        transform.localEulerAngles = new Vector3(0, 0, (Random.Range(0f, 360f)));
        transform.localScale = Vector3.one * Random.Range(0.5f, 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
        transform.localScale = transform.localScale * 0.96f;
        if (transform.localScale.x <= 0.01f)
        {
            Destroy(this.gameObject);
        }
    }
}
