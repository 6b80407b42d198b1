/*
 * Plays audio through the AudioSource on this object. Background music loops on the source's own
 * clip, while effects play as one-shots, either layered at once or one after another in a
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {

    public static AudioManager manager;
	
	AudioClip bgClip;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// A clip with the same name as the current one keeps playing, so scene scripts can call this
    /// on every load without restarting the music.
    /// </summary>
    public void PlayBackgroundMusic(AudioClip clip)
    {
		if (!this.audio.isPlaying)
		{
			this.audio.clip = clip;
			this.audio.Play();
		}
		else
		{
			if(clip.name != this.audio.clip.name){
				this.audio.Stop();
				this.audio.clip = clip;
				this.audio.Play();
			}
		}
    }

    public void PlayClip(AudioClip clip)
    {
		Debug.Log("Play");
		audio.PlayOneShot(clip);
    }
	
	public void PlayClips(AudioClip[] clips)
	{
		// All clips start in the same frame and play over each other.
		for(int i = 0; i < clips.Length; i++)
		{
			audio.PlayOneShot(clips[i]);
		}
	}

	public void PlayClipsQueued(AudioClip[] clips)
	{
		StartCoroutine(PlayQueued(clips));
	}
	
	IEnumerator PlayQueued(AudioClip[] clips)
	{
		int i = 0;
		while(i < clips.Length)
		{
			audio.PlayOneShot(clips[i]);
			// Each next clip starts only after the previous clip's length has passed, so the clips
			// play one after another without overlap.
			yield return new WaitForSeconds(clips[i].length);
			i++;
		}
	}
}
