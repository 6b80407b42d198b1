using UnityEngine;

public class InvisiblePickUp : PickUp {
	public int newSpriteIndex;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}
	
	override public void TriggerAction()
	{
		// The sprite is swapped before the base pickup logic runs.
		this.gameObject.GetComponent<tk2dSprite>().SetSprite(newSpriteIndex);
		base.TriggerAction();
	}
}
