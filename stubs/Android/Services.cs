// Stand-ins for the Android analytics, ads and Google Play sign-in plug-ins: no service is reached.
// Each logs what it would send or show; Google Play stays signed out unless a test sets State.
using UnityEngine;

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
    public void SendView(string screen) => Debug.Log("analytics: view " + screen);

    public void SendEvent(string category, string action, string label, long value = 0) =>
        Debug.Log("analytics: event " + category + " " + action + " " + label + " " + value);
}

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
    public bool bannerShown;

    public void ShowBanner()
    {
        bannerShown = true;
        Debug.Log("ads: banner shown");
    }
}

public class AndroidAdMobBanner : MonoBehaviour { }

public enum GPConnectionState { STATE_UNCONFIGURED, STATE_CONNECTED, STATE_CONNECTING, STATE_DISCONNECTED }

public static class GooglePlayConnection
{
    public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;
}

public class GooglePlayerTemplate
{
    public string name = "";
    public object icon;
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    public GooglePlayerTemplate player = new GooglePlayerTemplate();

    public void RevealAchievementById(string id) => Debug.Log("google play: reveal achievement " + id);

    public void UnlockAchievementById(string id) => Debug.Log("google play: unlock achievement " + id);
}
