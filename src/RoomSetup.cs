using UnityEngine;

/// <summary>
/// On scene start, plays the room's background music and entry sounds through the shared audio
/// manager, and shows the entry message if it is not empty.
/// </summary>
public class RoomSetup : MonoBehaviour {
	
	public AudioClip bgMusic;
	public AudioClip [] enterSoundEffects;
	public string enterMessage;

	// Use this for initialization
	void Start () {
	
		if(bgMusic != null)
			Inventory.Instance.ManageAudio.PlayBackgroundMusic(bgMusic);
		
		if(enterSoundEffects != null)
			Inventory.Instance.ManageAudio.PlayClips(enterSoundEffects);
		
		if(enterMessage.Length > 0)
			InvOverlay.overlayManager.SendMessage("PlayMessage", enterMessage);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
