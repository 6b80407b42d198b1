using UnityEngine;

/// <summary>
/// Moves the key to this spot, shows it, triggers it (picking it up if it is a PickUp), and then
/// removes itself.
/// </summary>
public class kleidi_dummy : Trigger {
	
	public GameObject key;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void TriggerAction()
	{
		key.transform.position = gameObject.transform.position;
		key.renderer.enabled = true;
		key.SendMessage("TriggerAction");
		Destroy(gameObject);
	}
}
