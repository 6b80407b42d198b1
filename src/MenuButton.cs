/*
 * Swaps a menu button's sprite between normal, hover and pressed frames, and on a click loads a
 * scene or quits depending on the object's name. MenuManager calls MouseOver on each hovered frame
 * and MouseDown on a click.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	public int btn;
	public int btnOver;
	public int btnActive;
	
	int curBtn;
	tk2dSprite sprite;
	int mouseOver;
	
	// Use this for initialization
	void Start () {
		curBtn = btn; 
		mouseOver = 0;
		sprite = gameObject.GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// While the button is hovered, MouseOver adds one each frame and this removes one, so the
		// count holds steady; once the pointer leaves, it drains over about five frames before the
		// normal sprite returns.
		if(mouseOver > 0)
			mouseOver--;
		else
		{
			
			curBtn = btn;
			sprite.SetSprite(curBtn);
		}
	}
	
	public void MouseDown(){
		//Apply appropriate behavior 
		//Set button to active
		if(curBtn != btnActive)
		{
			curBtn = btnActive;
			sprite.SetSprite(curBtn);
		}
		Debug.Log(gameObject.name);
		// Only these four names do anything beyond showing the pressed sprite.
		if(gameObject.name == "play")
			Application.LoadLevel(2);
		else if(gameObject.name == "quit")
			Application.Quit();
		else if(gameObject.name == "credits")
			Application.LoadLevel(7);
		else if(gameObject.name == "next")
			Application.LoadLevel(3);
		
	}
	
	public void MouseOver(){
	
		if(mouseOver == 0)
		{
			mouseOver = 5;
			if(curBtn != btnOver)
			{
				curBtn = btnOver;
				sprite.SetSprite(curBtn);
			}
		}
		else
		{
			mouseOver++;
		}
	}
}
