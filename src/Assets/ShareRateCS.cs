/*
 * Handles the store, rating and share buttons. On iOS, it opens the store link for iosAppId. On
 * Android, it builds an Intent through Unity's Java wrappers and starts it from the current
 * activity. Sharing runs as a coroutine that captures the screen and sends it with an ACTION_SEND
 * Intent. isProcessing stays true until focus returns, so repeated taps can't start overlapping
 * shares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShareRateCS : MonoBehaviour {

    /// <summary>
    /// isProcessing blocks concurrent shares, and isFocus mirrors the latest OnApplicationFocus
    /// value.
    /// </summary>
    bool isProcessing,isFocus;
    
    private string iosAppId = "YOUR_IOS_APP_ID";
    private string iosShareTitle = "分享的标题29分";
    private string iosShareLink = "http://www.baidu.com";
    private string androidPackageNameOther = "YOUR_OTHER_ANDROID_PACKAGE_NAME";
    private string androidPackageName = "YOUR_ANDROID_PACKAGE_NAME";
    private string androidShareTitle = "Balanzer";
    private string androidShareText = "Balanzer";
    private string googlePlayAPPS = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 更多应用
    /// </summary>
    public void OnMoreButtonClick()
    {
        // On iOS, this button does nothing; only Android opens a page.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Builds a Java Intent with the action ACTION_VIEW and the data set to the parsed
            // googlePlayAPPS URI, then starts it from UnityPlayer.currentActivity.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", googlePlayAPPS);
            intentObject.Call<AndroidJavaObject>("setData", uriObject);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, string.Empty);
            currentActivity.Call("startActivity", intentObject);
        }
    }

    /// <summary>
    /// 其它应用
    /// </summary>
    public void OnOtherButtonClick()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The itms-apps scheme opens the store page for iosAppId directly.
            Application.OpenURL("itms-apps://itunes.apple.com/app/id" + iosAppId);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            // Same steps as OnMoreButtonClick, except the URI is the store details page for
            // androidPackageNameOther.
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "https://play.google.com/store/apps/details?id=" + androidPackageNameOther);
            intentObject.Call<AndroidJavaObject>("setData", uriObject);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, string.Empty);
            currentActivity.Call("startActivity", intentObject);
        }
    }

    /// <summary>
    /// 评价
    /// </summary>
    public void OnRateButtonClick()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("itms-apps://itunes.apple.com/app/id" + iosAppId);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            // Opens the details page for this app's own androidPackageName.
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "https://play.google.com/store/apps/details?id=" + androidPackageName);
            intentObject.Call<AndroidJavaObject>("setData", uriObject);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, string.Empty);
            currentActivity.Call("startActivity", intentObject);
        }
    }

    public void OnShareButtonClick()
    {
        // While a share is in progress, taps do nothing until the coroutine clears isProcessing.
        if (!isProcessing)
        {
            StartCoroutine(ShareScreenshot());
        }
    }

    //截屏之后分享
    IEnumerator ShareScreenshot()
    {
        string destination = string.Empty;

        // The flag is set before the first yield, so a tap in the next frame is already blocked.
        isProcessing = true;
        // Lets the current frame finish rendering before the capture call.
        yield return new WaitForEndOfFrame();

        try
        {
            // Factor 2 captures at twice the screen resolution. On a device, a relative name is
            // saved under persistentDataPath, and destination is built to match.
            ScreenCapture.CaptureScreenshot("screenshot.png", 2);
            destination = System.IO.Path.Combine(Application.persistentDataPath, "screenshot.png");

        }
        catch (System.IO.IOException)
        {
            Debug.Log("IO转化的不是一个int型数据");
        }

        yield return new WaitForSeconds(0.3f);


        // Skipped in the editor, where the Java classes aren't available.
        if (!Application.isEditor)
        {
            try
            {
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
                intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
                AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
                AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
                // The screenshot's file URI goes in EXTRA_STREAM and androidShareText goes in
                // EXTRA_TEXT.
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), androidShareText);
                intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
                // This path starts the chooser, so the user picks the target app under the title
                // androidShareTitle.
                AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, androidShareTitle);
                currentActivity.Call("startActivity", chooser);
            }
            catch (System.IO.IOException)
            {
                Debug.Log("IO转化的不是一个int型数据");
            }
            // Gives the chooser a second to take focus; without this wait, the focus wait below
            // could pass at once.
            yield return new WaitForSeconds(1f);
        }

        // Holds isProcessing true until OnApplicationFocus reports the app in front again.
        yield return new WaitUntil(() =>
        {
            return isFocus;
        });

        isProcessing = false;
    }

    void OnApplicationFocus(bool focus)
    {
        // isFocus is set only here.
        isFocus = focus;
    }
}
