using UnityEngine;

/// <summary>
/// Reveals the water and key renderers, then deactivates itself so it can no longer be clicked.
/// </summary>
public class Statue : DialogTrigger {

	public GameObject water;
	public GameObject key;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void InteractAction()
	{
		PlayInterSound();
		
		water.renderer.enabled = true;
		
		key.renderer.enabled = true;
		
		gameObject.SetActive(false);
	}
}
