/*
 * Inventory overlay, kept in a static field set in Awake. Each frame it slides the panel between y
 * hidden and y shown, staying shown while the mouse is over it or while a timed duration from
 * ShowInvDur runs. It moves each inventory item to its slot and keeps itemInUse under the cursor.
 * Other scripts use SendMessage with PlayMessage to reach it, and it passes the text on to the
 * Dialogue.
 */
using UnityEngine;

public class InvOverlay : MonoBehaviour 
{
	public static InvOverlay overlayManager;

	public GameObject itemInUse;	
	public GameObject overlay;
	public float hidden;
	public float shown;
	public float animSpeed;
	public float textSpeed;
	
	private Vector3 hiddenPos;
	private Vector3 shownPos;
	private float startTime;
	private Vector3 startPosition;
	private bool moving;
	private bool showing;
	private float duration;
	private float durStart;

	private GameObject[] items;
	private Transform inventoryContainer;
	private Transform[] invItems;
	public int itemsNum;

	void Awake(){
		// Set in Awake so other objects' Start and Update can already find the overlay.
		overlayManager = this;
	}
	
	// Use this for initialization
	void Start () {
		moving = false;
		hiddenPos = new Vector3(0,hidden,0);
		shownPos = new Vector3(0,shown,0);
		overlay.transform.position = hiddenPos;
		invItems = new Transform[itemsNum];
		// The slots are children named InvItem0, InvItem1 and so on up to itemsNum - 1.
		inventoryContainer = overlay.transform.FindChild("Inventory_container");
		for(int i = 0; i < itemsNum; i++){
			invItems[i] = inventoryContainer.FindChild("InvItem"+i);
		}
		itemInUse = null;
	}
	
	// Update is called once per frame
	void Update (){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		
		// Shown while hovered or while duration remains. && binds tighter than ||, so the raycast
		// test covers only hovering.
		if(Physics.Raycast(ray,out hit,100.0f) && hit.collider.gameObject == this.gameObject || duration > 0){
			ShowInv();
			if(duration > 0){
				// Subtracts the time since the last frame, so a ShowInvDur(3) keeps the panel up
				// for about three seconds.
				duration -= (Time.time - durStart);
				durStart = Time.time;
			}
		}
		else{
			HideInv();
		}
		
		// GetItems returns null when the inventory is empty, and the null check below skips the
		// loop in that case. Item i goes to slot i.
		items = Inventory.Instance.GetItems();
		
		if(items != null)
		{
			for(int i = 0; i < items.Length; i++)
			{
				items[i].transform.position = invItems[i].position;
			}
		}
		if(itemInUse != null)
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
			// The held item sits 2 units right of and 2 units below the cursor, at z -6.
			pos = new Vector3(pos.x+2,pos.y-2,-6);
			itemInUse.transform.position = pos;
		}
	}
	
	public void ShowInv(){
		Vector3 curr = overlay.transform.position;
		// The exact comparison works because Lerp returns shownPos exactly once its fraction
		// reaches 1.
		if(curr.y != shownPos.y)
		{
			// A slide towards hidden that is still running starts again from here.
			if(!moving || !showing)
			{
				startTime = Time.time;
				startPosition = curr;
				moving = true;
				showing = true;
			}
			// The fraction is animSpeed times the seconds since the slide began, and Lerp clamps
			// it at 1, so the slide takes 1 / animSpeed seconds; with animSpeed 2 it takes 0.5 s.
			overlay.transform.position = Vector3.Lerp(startPosition,shownPos,animSpeed*(Time.time - startTime));
		}
		else
		{
			moving = false;
		}
	}
	public void ShowInvDur(float dur){
		// Update keeps the overlay shown while the duration counts down.
		duration = dur;
		durStart = Time.time;
		ShowInv();
	}
	
	public void HideInv()
	{
		Vector3 curr = overlay.transform.position;
		if(curr.y != hiddenPos.y)
		{
			if(!moving || showing)
			{
				startTime = Time.time;
				startPosition = curr;
				moving = true;
				showing = false;
			}
			// Hiding uses half of animSpeed, so it takes twice as long as showing; with animSpeed
			// 2 it takes 1 s.
			overlay.transform.position = Vector3.Lerp(startPosition,hiddenPos,(animSpeed/2)*(Time.time - startTime));
		}
		else
		{
			moving = false;
		}
	}
	
	public void PlayMessage(string text){
		Inventory.Instance.ManageDialogue.DisplayMessage(text);
	}
	
	private void DisplayText(){
	}
}
