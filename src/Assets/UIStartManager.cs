/*
 * Start screen that spawns the background music object once per run and loads scene_main from its
 * button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIStartManager : MonoBehaviour {

    public AudioSource audioSource;
    public GameObject MusicBk;
    GameObject clone;
    //背景音乐是否存在
    public static bool IsHaveMusicBk = false;

	// Use this for initialization
	void Start () {

        // The static flag survives scene loads, so returning to this screen doesn't spawn a second
        // music object; in that case, clone stays null.
        if (!IsHaveMusicBk)
        {
            clone = GameObject.Instantiate(MusicBk, transform.position, transform.rotation);
            IsHaveMusicBk = true;
        }

        GameObject.DontDestroyOnLoad(clone);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnStartButtonClick()
    {
        audioSource.Play();
        SceneManager.LoadScene("scene_main");
    }

    
}
