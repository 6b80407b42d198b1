/*
 * Animates the logo from the centre to endPos and scale, then activates the menu buttons and
 * raycasts from the mouse each frame. A click on a MenuButton is forwarded as MouseDown, and a
 * hover as MouseOver.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	
	Vector3 startPos;
	Vector3 startScale;
	public Vector3 endPos;
	public Vector3 scale;
	
	public tk2dSprite logo;
	public float animSpeed;
	
	float startTime;
	bool enableMenu;
	
	public tk2dSprite play;
	public tk2dSprite quit;
	public tk2dSprite credits;
	
	public SmoothMoves.BoneAnimation typas;
	

	// Use this for initialization
	void Start () {
		startPos = new Vector3(0, 0, -1);
		startScale = new Vector3(1, 1, 1);
		startTime = Time.time;
		enableMenu = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!enableMenu && (logo.transform.position.x != endPos.x || logo.transform.position.y != endPos.y))
		{
			// Vector3.Lerp clamps its factor to 0..1, so the logo lands exactly on endPos after
			// 1/animSpeed seconds (animSpeed 0.5 gives 2 seconds), which lets the exact x and y
			// test above pass.
			logo.transform.position = Vector3.Lerp(startPos, endPos, animSpeed * (Time.time - startTime));
			logo.transform.localScale = Vector3.Lerp(startScale, scale, animSpeed * (Time.time - startTime));
		}
		else
		{
			enableMenu = true;
			play.gameObject.SetActive(true);
			quit.gameObject.SetActive(true);
			credits.gameObject.SetActive(true);
			typas.gameObject.SetActive(true);
		}
		
		// Once enableMenu is set, the else branch above also runs every frame, keeping the buttons
		// active.
		if(enableMenu)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit = new RaycastHit();
		
			if(Physics.Raycast(ray, out hit, 100.0f)){
				
				MenuButton mb = hit.collider.gameObject.GetComponent<MenuButton>();
				
				if(Input.GetMouseButtonDown(0))
				{
					mb.MouseDown();
				}
				else
				{
					mb.MouseOver();
				}
			}
		}
	}
}
