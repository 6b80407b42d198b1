/*
 * Each frame it raycasts from the mouse and tells the MenuButton hit to run MouseDown on a left
 * click, or MouseOver otherwise.
 */
using UnityEngine;

public class IntroManager : MonoBehaviour
{
    void Start ()
    {
	
    }
	
    void Update ()
    {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast(ray,out hit,100.0f))
		{
			MenuButton button = hit.collider.gameObject.GetComponent<MenuButton>();
			if(Input.GetMouseButtonDown(0))
			{
				button.MouseDown();
			}
			else
			{
				button.MouseOver();
			}
		}
	}
}
