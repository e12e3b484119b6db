using UnityEngine;

public class LevelController : MonoBehaviour {
	[Space(1)]
	[Header("Unlock Configuration [For Testing]")]
	public bool unlockAll = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Written every frame, so the Inspector toggle overrides the stored value while this
		// object exists.
		if (unlockAll == true) {
			PlayerPrefs.SetString ("UnlockAll", "true");
		} else {
			PlayerPrefs.SetString ("UnlockAll", "false");		
		}
	}

	public void GotoScene(string sceneName){
			// The scene name must match a scene in the build settings.
			Application.LoadLevel (sceneName);		
	}
}
