using UnityEngine;

/// <summary>
/// A pickup whose in-game sprite changes to newSpriteIndex before the normal pickup runs.
/// </summary>
public class Scissors : PickUp {

	public int newSpriteIndex;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}
	
	public override void TriggerAction () {
		// The state is checked before base.TriggerAction, which moves it to InInventory.
		if(state == ItemState.InGame)
		{
			gameObject.GetComponent<tk2dSprite>().SetSprite(newSpriteIndex);
		}
		base.TriggerAction();
	}
}
