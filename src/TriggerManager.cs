/*
 * Handles each frame's input for the game scenes. Escape quits, and Q, W and E flip traits while
 * trait changes are allowed. A left click fires a trigger or uses the held item on it, hovering
 * over an item asks for its examine line, and a right click puts the held item back.
 */
using UnityEngine;

public class TriggerManager : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
				Application.Quit();
		}
		
		if(Inventory.Instance.traitChange)
		{ 
			if(Input.GetKeyDown(KeyCode.Q)){
				Debug.Log("q");
				// Abs(x - 1) swaps 0 and 1: 1 gives 0 and 0 gives 1.
				Inventory.Instance.traits[0] = Mathf.Abs(Inventory.Instance.traits[0] - 1);
				
			}
			if(Input.GetKeyDown(KeyCode.W)){
				
				Inventory.Instance.traits[1] = Mathf.Abs(Inventory.Instance.traits[1] - 1);
			}
			if(Input.GetKeyDown(KeyCode.E)){
				
				Inventory.Instance.traits[2] = Mathf.Abs(Inventory.Instance.traits[2] - 1);
			}
		}
		
		// Every layer but 8, where PickUp puts the held item, so the ray passes through that item.
		int mask = ~( 1 << 8 );
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	    RaycastHit hit = new RaycastHit();
		 
		if(Physics.Raycast(ray, out hit, 100.0f, mask)){
				
			if(Input.GetMouseButtonDown(0))
			{
				//activate the action or object
				Trigger trigger = hit.collider.gameObject.GetComponent<Trigger>();
				
				
				if(trigger != null)
				{
					if(InvOverlay.overlayManager.itemInUse != null)
					{
						int code = InvOverlay.overlayManager.itemInUse.GetComponent<PickUp>().interactCode;
	
					    if(trigger.CheckInteractCode(code))
						{
							if(trigger.interactionMsg.Length > 0)
							{
								InvOverlay.overlayManager.SendMessage("PlayMessage", trigger.interactionMsg);
							}

							// The reaction runs on trigger.target, which may be a different object
							// from the one clicked.
							trigger.target.SendMessage("InteractAction");
							
							if(InvOverlay.overlayManager.itemInUse.gameObject.name != "Candle")
								InvOverlay.overlayManager.itemInUse.GetComponent<PickUp>().DestroyItem();
							else
							{
								PickUp candle = InvOverlay.overlayManager.itemInUse.GetComponent<PickUp>();	
									
								// The Candle is kept rather than destroyed and flips between two
								// states: code 5 becomes sprite 13 with code 6, and any other code
								// becomes sprite 12 with code 5.
								if(candle.interactCode == 5)
								{
									candle.ChangeSprite(13);
									candle.ChangeCode(6);
								}
								else
								{
									candle.ChangeSprite(12);
									candle.ChangeCode(5);
								}
								
								InvOverlay.overlayManager.itemInUse.GetComponent<PickUp>().ReturnToInventory();
								InvOverlay.overlayManager.itemInUse = null;
								Inventory.Instance.flameInHand = false;
							}
						}
						else
						{
							InvOverlay.overlayManager.itemInUse.GetComponent<PickUp>().ReturnToInventory();
							InvOverlay.overlayManager.itemInUse = null;
						}
					}
					else
			   		{
						// With nothing held, the clicked object itself gets TriggerAction, for
						// example a pickup moving into the inventory.
						hit.collider.gameObject.SendMessage("TriggerAction");
					}
				}
			}
			else
			{
				PickUp pickUp = hit.collider.gameObject.GetComponent<PickUp>();
				if(pickUp != null)
				{
					hit.collider.gameObject.SendMessage("MouseEnterAction");
				}
			}
		}
		
		if((Input.GetMouseButtonDown(1)) && (InvOverlay.overlayManager.itemInUse != null)) {
			
				InvOverlay.overlayManager.itemInUse.GetComponent<PickUp>().ReturnToInventory();
				InvOverlay.overlayManager.itemInUse = null;
		}
	}
}
