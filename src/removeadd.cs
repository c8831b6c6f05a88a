/*
 * On click, logs an analytics event named after this object, then calls Inapppurchases.Removeadds.
 */
using UnityEngine;

public class removeadd : MonoBehaviour {

	void OnClick()
    {
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent(gameObject.name, "Clicked", string.Empty, 1);
        Inapppurchases.Removeadds();
    }
}
