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
		tk2dSprite sprite = this.gameObject.GetComponent<tk2dSprite>();
		// The sprite is swapped before the base pickup logic runs.
		sprite.SetSprite(newSpriteIndex);
		base.TriggerAction();
	}
}
