/*
 * A clickable trigger that shows its text when triggered. When interacted with, it plays the
 * interaction sound and the "Open" animation, then after chainDelay seconds it activates newObj
 * and turns off its own collider.
 */
using UnityEngine;
using System.Collections;

public class ChocolateScript : Trigger {
	public GameObject newObj;
	public string text;
	public float chainDelay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	override public void TriggerAction()
	{
		InvOverlay.overlayManager.SendMessage("PlayMessage",text);
	}
	
	override public void InteractAction()
	{
		StartCoroutine(MySwitch(chainDelay));
	}
	
	IEnumerator MySwitch(float time)
	{
		PlayInterSound();
		this.gameObject.animation.Play("Open");
		yield return new WaitForSeconds(time);
		newObj.SetActive(true);
		// With the collider off, later raycasts can no longer hit this object, so it can't be
		// opened again.
		this.gameObject.collider.enabled = false;
	}
}
