using UnityEngine;
//双击退出游戏
public class DoubleClickToQuit : MonoBehaviour {

    float doubleClickStart = 0.0f;
    //用户2次点击的间隔时间，设置阈值
    float doubleClickTime = 0.5f;

	// Use this for initialization
	void Start () {  
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // A first Escape release records the time; a second release within doubleClickTime
            // (0.5 s) quits.
            if (Time.time - doubleClickStart > doubleClickTime)
            {
                doubleClickStart = Time.time;
            }
            else if(Time.time > doubleClickStart)
            {
                Application.Quit();
            }
        }
    }
}
