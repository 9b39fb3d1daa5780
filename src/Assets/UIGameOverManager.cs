/*
 * Game-over screen. Start shows the current and best scores from GameScore, and both buttons clear
 * the current score, play a click sound and reload scene_main.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class UIGameOverManager : MonoBehaviour {

    public AudioSource audioSource;
    public Text txt_currentScore;
    public Text txt_bestScore;

	// Use this for initialization
	void Start () {
        // The singleton still holds the finished round's score, because nothing has reset it
        // before this point.
        txt_currentScore.text = GameScore.instance().score.ToString();
        txt_bestScore.text = GameScore.instance().maxScore.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnStartButtonClick()
    {
        GameScore.instance().resetScore();
        audioSource.Play();
        SceneManager.LoadScene("scene_main");
    }

    public void OnADStartButtonClick()
    {
        GameScore.instance().resetScore();
        audioSource.Play();
        SceneManager.LoadScene("scene_main");
    }
}
