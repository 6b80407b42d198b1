/*
 * Moves an item through three states: a click in the scene puts it in the inventory, a click there
 * makes it the held item, and TriggerManager later returns it with ReturnToInventory or removes it
 * with DestroyItem.
 */
using UnityEngine;

public class PickUp : Trigger {

	public string PickUpLine;
	public string ExamineLine;
	
	public int InvSpriteIndex;
	public int InventoryIndex;
	
	public ItemState state;
	
	int mouseEnter;
	
	tk2dSprite sprite;
	
	// Use this for initialization
	void Awake () {
		state = ItemState.InGame;
		mouseEnter = 0;
		// Turns a typed backslash-n from the inspector into a real line break.
		PickUpLine = PickUpLine.Replace("\\n", "\n");
		ExamineLine = ExamineLine.Replace("\\n", "\n");
		sprite = gameObject.GetComponent<tk2dSprite>();
	}
	
	void Start () {
	}
	
	protected virtual void Update(){
		if(mouseEnter > 0)
			mouseEnter--;
	}
	
	public override void TriggerAction () {
		
		if(state == ItemState.InGame)
		{
			PlaySound();
			Inventory.Instance.AddItem(gameObject);
			state = ItemState.InInventory;
			sprite.SetSprite(InvSpriteIndex);
			InvOverlay.overlayManager.SendMessage("PlayMessage", PickUpLine);
			
		}
		else if(state == ItemState.InInventory)
		{
			InvOverlay.overlayManager.itemInUse = gameObject;
			Inventory.Instance.RemoveItem(gameObject);
			state = ItemState.InUse;
			// Layer 8 is left out of TriggerManager's raycast mask, so the held item does not
			// block clicks on what lies behind it.
			gameObject.layer = 8;
			gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		}
		else
			Debug.Log("InUse");
	}
	
	public void MouseEnterAction(){
		if(state == ItemState.InInventory)
		{
			// Shows the examine line once per hover; repeated calls keep the counter above zero,
			// and it must drain to zero in Update before the line can show again.
			if(mouseEnter == 0)
			{
				mouseEnter = 5;
				InvOverlay.overlayManager.SendMessage("PlayMessage", ExamineLine);
			}
			else
			{
				mouseEnter++;
			}
		}
		
	}
	
	public void ReturnToInventory()
	{
		state = ItemState.InInventory;
		gameObject.layer = 0;
		Inventory.Instance.AddItem(gameObject);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);	
	}
	
	public void DestroyItem()
	{
		Destroy(gameObject);
	}
	
	public void ChangeSprite(int index)
	{
		Debug.Log("sprite" + index);
		sprite.SetSprite(index);
	}
	
	public void ChangeCode(int code)
	{
		Debug.Log("code" + code);
		// Changes which triggers accept this item in CheckInteractCode.
		interactCode = code;
	}
}
