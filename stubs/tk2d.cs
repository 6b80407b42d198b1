// Stand-in for the 2D Toolkit add-on (tk2dSprite, tk2dSpriteAnimator, tk2dSpriteAnimationClip): only the
// members that src/ and the example call. A sprite is its number; a clip is a name and a length.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}

public class tk2dSpriteAnimationClip
{
	public string name;
	public float length;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	tk2dSpriteAnimationClip playing;
	float playStart;

	// Asking for the clip that is playing does not restart it.
	public void Play(string name)
	{
		if(playing != null && playing.name == name)
			return;
		playing = Array.Find(clips, c => c.name == name);
		playStart = Time.time;
		Engine.Print("clip " + name);
	}

	void Update()
	{
		if(playing != null && Time.time - playStart >= playing.length)
		{
			tk2dSpriteAnimationClip clip = playing;
			playing = null;
			if(AnimationCompleted != null)
				AnimationCompleted(this, clip);
		}
	}
}
