using UnityEngine;

/// <summary>
/// Changes the sprite, shows the key and replaces the examine text after a matching item is used on
/// it.
/// </summary>
public class Pillow : DialogTrigger {

	public int newSpriteIndex;
	public GameObject key;
	
	// Use this for initialization
	void Start () {
		// Turns a literal backslash-n from the inspector into a newline.
		text = text.Replace("\\n", "\n");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void InteractAction()
	{
		PlayInterSound();
		
		gameObject.GetComponent<tk2dSprite>().SetSprite(newSpriteIndex);
		
		text = "I should have given it more thought.";
		
		key.SetActive(true);
	}
}
