using UnityEngine;

/// <summary>
/// Shows the plokami and fire renderers and hides its own renderer. Its collider stays in place.
/// </summary>
public class Plokami : DialogTrigger {
	
	public GameObject plokami;
	public GameObject fire;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void InteractAction()
	{
		PlayInterSound();
		
		plokami.renderer.enabled = true;
		fire.renderer.enabled = true;
		gameObject.renderer.enabled = false;
	}
}
