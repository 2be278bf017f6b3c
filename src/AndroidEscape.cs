using UnityEngine;

[System.Serializable]
public class AndroidEscape : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start()
	{
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		// The else binds to the Escape check, so Menu is only tested when Escape is not held; both
		// keys quit on Android only.
		if(Application.platform == RuntimePlatform.Android)
			if(Input.GetKey(KeyCode.Escape))
				Application.Quit();
			
			else
			
			// check for menu button press on android
			if(Input.GetKey(KeyCode.Menu))
				Application.Quit();
	}
	
	public virtual void OnApplicationPause(bool paused)
	{
		if(paused)
			Application.Quit();
	}
}
