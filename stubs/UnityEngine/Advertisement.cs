// Stand-in for Unity Ads: no ad service here, showing an ad prints that one was shown.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    public static void Show() => Debug.Log("Advertisement shown");
}
