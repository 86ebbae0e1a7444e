// Stand-in for the Unity Ads reward-video service (not the real service): the video ends a second after the call.
using UnityEngine;

public class JUnityAds : MonoBehaviour
{
    public static JUnityAds instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void GiveRewards()
    {
        Debug.Log("JUnityAds: reward video started");
        Invoke("VideoEnded", 1);
    }

    void VideoEnded()
    {
        Debug.Log("JUnityAds: reward video watched");
        JAllCalls.VideoWatched();
    }
}
