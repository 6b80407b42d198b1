/*
 * Starts the background music, waits one second, then reveals and plays the "Opening" sprite
 * animation, and loads scene NextSceen when the AnimationCompleted callback fires.
 */
using UnityEngine;
using System.Collections;

public class OpeningScript : MonoBehaviour {
	
	public tk2dSprite scroll;
	public tk2dSpriteAnimator opening;
	public int NextSceen;
	public AudioClip bgMusic;

	// Use this for initialization
	void Start () {
		Inventory.Instance.ManageAudio.PlayBackgroundMusic(bgMusic);
		StartCoroutine(MyAnimation());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator MyAnimation(){
		
		yield return new WaitForSeconds(1);
		opening.gameObject.SetActive(true);
		opening.Play("Opening");
		opening.AnimationCompleted = OpeningCompleteDelegate;
	}
	
	void OpeningCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		Application.LoadLevel(NextSceen);
	}
}
