using UnityEngine;

public class BackButton : Trigger {
	public int level;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	override public void TriggerAction()
	{
		// Loads by build index, so the inspector value must match the scene order in the build
		// settings.
		Application.LoadLevel(level);
	}
}
