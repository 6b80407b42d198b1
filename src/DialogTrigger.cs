using UnityEngine;

public class DialogTrigger : Trigger {
	public int time;
	public string text;
	// Use this for initialization
	void Start () {
		// Inspector strings hold a literal backslash-n; turning it into a newline lets Dialogue
		// split the text into lines.
		text = text.Replace("\\n","\n");
		if(interactionMsg != null)
		{
			interactionMsg = interactionMsg.Replace("\\n","\n");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	override public void TriggerAction()
	{
		PlaySound();
		InvOverlay.overlayManager.SendMessage("PlayMessage",text);
	}
}
