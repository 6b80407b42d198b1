using UnityEngine;
using System.Collections;

/// <summary>
/// On interaction, plays a sound, waits 2.5 seconds and shows a message, then slides the object 50
/// units down from its Start position over 1/animSpeed seconds.
/// </summary>
public class Plaketa : DialogTrigger {
	
	public float animSpeed;
	
	bool stable;
	
	Vector3 startPos;
	Vector3 endPos; 
	
	float startTime;

	// Use this for initialization
	void Start () {
	
		stable = true;
		startPos = gameObject.transform.position;
		
		endPos = startPos;
		
		endPos.y -= 50;
	}
	
	// Update is called once per frame
	void Update () {
		if(!stable)
		{
			gameObject.transform.position = Vector3.Lerp(startPos, endPos, animSpeed * (Time.time - startTime));
		}
	}
	
	public override void InteractAction()
	{
		StartCoroutine(Interact());
	}
	
	IEnumerator Interact()
	{
		PlayInterSound();
		
		yield return new WaitForSeconds(2.5f);
		
		InvOverlay.overlayManager.SendMessage("PlayMessage", "Holy glactose! A muffin!");
		
		// Clearing stable and recording startTime makes Update begin the lerp from this moment.
		stable = false;
		
		startTime = Time.time;
	}
}
