/*
 * Opens an inspector-set link through the platform and keeps a handler registered on the shared
 * GUIActions show-download hub from Awake until OnDestroy. On Android it can ask the package
 * manager for a launch intent to tell whether a package is installed. It can also attach the
 * link-opening call to a Button on this object or, failing that, on a child.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DownloadGameMgr : MonoBehaviour
{
    [SerializeField]
    string mstrGameLink;

    void Awake()
    {
        InitDelegates();
    }

    void OnDestroy()
    {
        // Removing the handler on destroy stops the static hub from keeping a reference to this
        // destroyed component.
        GUIActions.mobjActionShowDownloadGame -= OnShowSelf;
    }


    public void ListenerDownloadGame()
    {
        Application.OpenURL(mstrGameLink);
    }

    void OnShowSelf()
    {
    }

    /// <summary>
    /// Returns true only on Android, when the package manager gives back a launch intent for the
    /// given package name; a thrown exception or a null intent yields false.
    /// </summary>
    bool IsGameDownloaded(String _strGameLink)
    {
        if (Application.platform == RuntimePlatform.Android)
        {

            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
            AndroidJavaObject launchIntent = null;

            try
            {
                launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", _strGameLink);
            }
            catch (Exception)
            {
                return false;
            }
            if (launchIntent == null)
                return false;

            return true;
        }
        else
        {
            return false;
        }
    }

    void InitValues()
    {
        // Prefers a Button on this object and otherwise uses the first Button found among its
        // children; with no Button in either place, the listener call on the null result throws.
        if (gameObject.GetComponent<Button>() != null)
            gameObject.GetComponent<Button>().onClick.AddListener(() => { ListenerDownloadGame(); });
        else
            gameObject.GetComponentInChildren<Button>().onClick.AddListener(() => { ListenerDownloadGame(); });
    }

    void InitDelegates()
    {
        GUIActions.mobjActionShowDownloadGame += OnShowSelf;
    }

}
