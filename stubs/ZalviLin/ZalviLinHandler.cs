// Stand-in for the big-ad service (not the real service): prints what it shows.
using UnityEngine;

public class ZalviLinHandler : MonoBehaviour
{
    public static ZalviLinHandler instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowCBigAds() { Debug.Log("ZalviLinHandler: big ad shown"); }
}
