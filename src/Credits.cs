/*
 * Each frame it raycasts from the mouse and, on a left click, sends TriggerAction to any object
 * hit that has a Trigger component.
 */
using UnityEngine;

public class Credits : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// -1 has every bit set, and subtracting 1 << 8 clears bit 8, so the ray tests every layer
		// except layer 8.
		LayerMask mask = -1 - (1 << 8);
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast(ray,out hit,100.0f, mask))
		{
			if(Input.GetMouseButtonDown(0))
			{
				Trigger trigger_holder = hit.collider.gameObject.GetComponent<Trigger>();
				if(trigger_holder != null)
				{
					hit.collider.gameObject.SendMessage("TriggerAction");
				}
			}
		}
	}
}
