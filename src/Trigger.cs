/*
 * Base for clickable objects: TriggerAction runs on a plain click, InteractAction runs on the
 * target when a held item with a matching code is used, and each sound helper plays its clips only
 * when its flag is set.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	public int interactCode;
	public string interactionMsg;
	public GameObject target;
	public bool triggerSound = false;
	public AudioClip [] clips;
	
	public bool interactionSound = false;
	public AudioClip [] intClips;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool CheckInteractCode(int code) {
		// An interactCode of 0 accepts no item; with interactCode 5, code 5 matches and code 4
		// does not.
		if(interactCode == 0 || code != interactCode)
		{
			return false;
		}
		
		return true;
	}
	
	public virtual void TriggerAction(){
		
	}
	
	public virtual void InteractAction()
	{
		
	}
	
	public void PlaySound()
	{
		if(triggerSound)
			Inventory.Instance.ManageAudio.PlayClips(clips);
	}
	
	public void PlayInterSound()
	{
		if(interactionSound)
			Inventory.Instance.ManageAudio.PlayClips(intClips);	
	}
}
