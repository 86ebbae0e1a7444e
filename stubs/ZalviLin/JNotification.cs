// Stand-in for the toast notification service (not the real service): prints the toast.
using UnityEngine;

public class JNotification : MonoBehaviour
{
    public static JNotification instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ToastMessage(string message) { Debug.Log("Toast: " + message); }
}
