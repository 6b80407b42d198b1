using UnityEngine;
using System.Collections;

public class AnimationPlayer : MonoBehaviour
{
	public string animName;
	public AudioClip[] clips;
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine(AnimPlayer());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator AnimPlayer()
	{
		float time = Random.Range(15.0f,20.0f);
		yield return new WaitForSeconds(time);
		Inventory.Instance.ManageAudio.PlayClips(this.clips);
		gameObject.animation.Play(animName);
		// Restarts itself after each play, so the clips and animation repeat every 15 to 20
		// seconds for the object's lifetime.
		StartCoroutine(AnimPlayer());
	}
}
