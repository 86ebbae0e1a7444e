// Stand-in for the Facebook sign-in and posting service (not the real service).
using UnityEngine;

public class JFacebook : MonoBehaviour
{
    public static JFacebook instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SignIn()
    {
        if (JAllCalls.instance) JAllCalls.instance.SignInFacebook();
    }

    public void PostMsg() { Debug.Log("JFacebook: message posted"); }
}
