/*
 * A dialog trigger that leads to another scene. Clicking it gives a refusal message if the target
 * room is already finished or if the flame is still in hand. Otherwise it plays its sound and
 * text, waits exitTime seconds, marks finishedLevel and loads the level.
 */
using UnityEngine;
using System.Collections;

public class LoadSceneTrigger : DialogTrigger {
	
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
		// Scene number level maps to room flag level - 3, so level 3 checks flag 0 and level 7
		// checks flag 4.
		if(Inventory.Instance.finishedRooms[level - 3] == 1)
		{
			InvOverlay.overlayManager.SendMessage("PlayMessage","There is no need to\ngo there anymore.");
		}
		else if(Inventory.Instance.flameInHand)
		{
			InvOverlay.overlayManager.SendMessage("PlayMessage","I should light the altar \nbefore moving to another room.");
		}
		else{
			StartCoroutine(MyRoutine(exitTime));
		}
	}
	
	IEnumerator MyRoutine(float time)
	{
		PlaySound();
		InvOverlay.overlayManager.SendMessage("PlayMessage",text);
		yield return new WaitForSeconds(time);
		// A finishedLevel of -1 loads the scene without marking any room.
		if(finishedLevel != -1){
			Inventory.Instance.finishedRooms[finishedLevel] = 1;
		}
		Application.LoadLevel(level);
	}
}
