/*
 * Shows a Unity button only once an Android Java plugin reports that it is loaded. Start hides the
 * button and initialises the plugin on the Android UI thread the first time any Veedi component
 * starts. It then begins a polling coroutine: checkForVideo asks isVeediLoaded each second and
 * restarts itself until it gets true, then handleVeediLoaded activates the button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Veedi : MonoBehaviour
{
	public int DeveloperID;
	public int gameID;
	public GameObject button;

	private bool videoLoaded = false;

	/// <summary>
	/// Shared by all Veedi components. It is set only on the UI thread after the runnable from
	/// Start runs, so isVeediLoaded returns false until then.
	/// </summary>
	private static AndroidJavaObject VeediObject = null;

	private static AndroidJavaObject activityContext = null;
	private static AndroidJavaObject pluginClass = null;

	void Start ()
	{
		if (button != null) {
			button.SetActive (false);
		}
		
		// VeediObject is assigned later on the UI thread and can still be null here after the first
		// Start has run, so the check is on pluginClass, which the first Start sets at once.
		if (pluginClass == null) {
			AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activityContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			pluginClass = new AndroidJavaClass("com.play.im.VeediBridge");
			if (pluginClass != null) {
				activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
					AndroidJNI.AttachCurrentThread();
					VeediObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
					VeediObject.Call("setContext", activityContext);
					// The argument order here is gameID first, then DeveloperID.
					VeediObject.Call("initVeedi", gameID,DeveloperID);
				}));
			}
		}
		StartCoroutine (checkForVideo ());
	}

	public static void startPlayer(int level){
		Debug.Log("VEEDI SDK | Start player clicked. level=" + level);
		VeediObject.Call ("startPlayerActivity",level);
	}

	public static bool isVeediLoaded(){
		return VeediObject != null && VeediObject.Call<bool>("isVeediLoaded");
	}
		
    void handleVeediLoaded()
    {
		if (button != null) {
			button.SetActive (true);
		}
		
		Debug.Log("VEEDI SDK | Vedeo Loaded!");
    }

    IEnumerator checkForVideo()
    {
        yield return new WaitForSeconds(1);
        Debug.Log("VEEDI SDK | Waiting for Video...");

        videoLoaded = isVeediLoaded();
        if (videoLoaded)
        {
            handleVeediLoaded();
        }
        else
        {
            // Each pass starts a fresh coroutine and lets the current one end, so polling goes on
            // with no limit while the component stays active and the plugin reports false.
            StartCoroutine(checkForVideo());
        }
    }
}
