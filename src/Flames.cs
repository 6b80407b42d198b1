/*
 * A dialog trigger that shows its text when clicked. When interacted with, it hides its renderer,
 * shows the interaction message, and after exitTime seconds marks a room finished, sets
 * flameInHand and loads a level.
 */
using UnityEngine;
using System.Collections;

public class Flames : DialogTrigger {

	public int level;
	public float exitTime;
	public int finishedLevel;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	override public void TriggerAction(){
		PlaySound();
		InvOverlay.overlayManager.SendMessage("PlayMessage",text);
	}
	
	override public void InteractAction(){
		StartCoroutine(MySwitch(exitTime));
	}
	
	IEnumerator MySwitch(float time){
		PlayInterSound();
		InvOverlay.overlayManager.SendMessage("PlayMessage",interactionMsg);
		// Only the renderer is turned off, so the object stays and the coroutine keeps running
		// until the level loads.
		this.gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(time);
		// A finishedLevel of -1 loads the level without marking any room.
		if(finishedLevel != -1){
			Inventory.Instance.finishedRooms[finishedLevel] = 1;
		}
		// While this flag is set, LoadSceneTrigger won't let the player leave for another room.
		Inventory.Instance.flameInHand = true;
		Application.LoadLevel(level);
	}
}
