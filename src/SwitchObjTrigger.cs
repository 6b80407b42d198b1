using UnityEngine;
using System.Collections;

/// <summary>
/// When clicked, plays its sound and hides itself, activates switchObj after chainDelay seconds,
/// then after another chainDelay shows its text and deactivates itself; a chainDelay of 1 gives the
/// switch at 1 s and the message at 2 s.
/// </summary>
public class SwitchObjTrigger : Trigger {
	
	public GameObject switchObj;
	
	public int time;
	
	public string text;
	
	public float chainDelay;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void TriggerAction(){
		StartCoroutine(MySwitch(chainDelay));
	}
	
	IEnumerator MySwitch(float time)
	{
		PlaySound();
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(time);
		switchObj.SetActive(true);
		
		yield return new WaitForSeconds(time);
		InvOverlay.overlayManager.SendMessage("PlayMessage", text);
		gameObject.SetActive(false);
	}
}
