/*
 * Applies the end-of-game rules for the player object. Update ends the game once the player is 6.4
 * units below the camera or beyond x = ±3.7; otherwise it shows the current score. A "heart"
 * contact plays clips[0]. A "brick" contact plays clips[1], stops the camera scroll, hides the
 * sprite, spawns 19 pieces and ends the game one second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PlayerController : MonoBehaviour {

    public AudioClip[] clips;
    public AudioSource audioMain;
    public GameObject pre_feature;
    public Text txt_score;
    Transform tran_camera;
    SpriteRenderer sp;

	// Use this for initialization
	void Start () {
        tran_camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        sp = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        //跳出屏幕则游戏结束
        if (transform.position.y - tran_camera.position.y <= -6.4f || Mathf.Abs(transform.position.x) > 3.7f)
        {
            ShowGameOver();
        }else
        {
            txt_score.text = GameScore.instance().score.ToString();
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        //吃到爱心，播放吃到爱心音效，此时爱心会自已销毁
        if ("heart" == coll.gameObject.tag)
        {
            audioMain.clip = clips[0];
            audioMain.Play();
        }else if("brick" == coll.gameObject.tag)
        {
            audioMain.clip = clips[1];
            audioMain.Play();
            // Disabling MoveCamera keeps the view still during the one-second delay.
            tran_camera.GetComponent<MoveCamera>().enabled = false;
            sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, 0);
            CreateFeature(19);
            Invoke("ShowGameOver", 1.0f);
        }
    }

    private void CreateFeature(int count)
    {
        for (int i = 0; i < count; i ++ )
        {
            GameObject clone = GameObject.Instantiate(pre_feature, Vector3.zero, Quaternion.identity, transform);
            // Clones start at the player's centre; each one then scatters itself.
            clone.transform.localPosition = Vector3.zero;
        }
    }

    //游戏结束，加载游戏结束画面
    private void ShowGameOver()
    {
        Debug.Log("game over");
        SceneManager.LoadScene("scene_over");
        // Range with float bounds gives a value in 0..3, so an ad shows about one time in three.
        if (Random.Range(0, 3.0f) > 2.0f)
        {
            Advertisement.Show();
        }
    }
}
