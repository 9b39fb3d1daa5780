/*
 * A pickup that, when an object tagged "ball" enters its trigger, adds one point through GameScore
 * and starts a fade. Each frame, alpha drops by 0.015 and scale grows by 2% until alpha reaches 0,
 * and then the object is destroyed.
 */
using UnityEngine;

public class HeartAnimation : MonoBehaviour {

    bool isStartAnim;
    SpriteRenderer sp;
    PolygonCollider2D pColl;
	// Use this for initialization
	void Start () {
        sp = GetComponent<SpriteRenderer>();
        pColl = GetComponent<PolygonCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
        if (isStartAnim)
        {
            sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, sp.color.a - 0.015f);
            transform.localScale = transform.localScale * 1.02f;
            if (sp.color.a <= 0)
            {
                Destroy(this.gameObject);
            }
        }
	}

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if ("ball" ==  coll.gameObject.tag)
        {
            isStartAnim = true;
            // Removing the collider keeps the same heart from scoring again.
            Destroy(pColl);
            GameScore.instance().AddScore();
        }
    }
}
