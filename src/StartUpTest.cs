using UnityEngine;

/// <summary>
/// Sets traits to {1, 3, 4} and shows dialogue 0 once, 5 seconds after the scene starts.
/// </summary>
public class StartUpTest : MonoBehaviour {

	public AudioClip clip;
	float time = 0;
	bool start = false;
	// Use this for initialization
	void Start () {
		int [] traits = { 1, 3, 4};
		Inventory.Instance.SetTraits(traits);
		time = Time.time;
		start = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(((Time.time - time) > 5) && (start)){
			Inventory.Instance.ManageDialogue.ShowDialogue(0);
			start = false;
		}
	}
	
	
}
