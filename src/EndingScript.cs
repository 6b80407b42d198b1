/*
 * Starts the ending scene's music, waits one second, then activates and plays the "Ending" sprite
 * animation. When that animation completes, it loads scene NextSceen.
 */
using UnityEngine;
using System.Collections;

public class EndingScript : MonoBehaviour {
	public tk2dSprite scroll;
	public tk2dSpriteAnimator ending;
	public int NextSceen; 
	public AudioClip bgMusic;
	
	// Use this for initialization
	void Start () {
		Inventory.Instance.ManageAudio.PlayBackgroundMusic(this.bgMusic);
		StartCoroutine(MyAnimation());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator MyAnimation(){
		yield return new WaitForSeconds(1);
		ending.gameObject.SetActive(true);
		ending.Play("Ending");
		// The handler is set right after Play and runs once the clip completes. Assigning it with
		// = replaces any handler set before.
		ending.AnimationCompleted = EndingCompleteDelegate;
	}
	
	void EndingCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip){
		Application.LoadLevel(NextSceen);
	}
}
