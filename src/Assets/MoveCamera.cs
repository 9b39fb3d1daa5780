using UnityEngine;

public class MoveCamera : MonoBehaviour {

    float timer = 0;
    float speed = 0.5f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        // Every 10 seconds the climb speed is rerolled between 0.5 and 0.8 units per second.
        if (timer >= 10 )
        {
            timer = 0;
            speed = UnityEngine.Random.Range(0.5f, 0.8f);
        }
    }

    private void FixedUpdate()
    {
        transform.Translate(Vector3.up * Time.deltaTime* speed);
    }
}
