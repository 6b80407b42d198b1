using UnityEngine;

/// <summary>
/// Keeps this object alive across Application.LoadLevel calls.
/// </summary>
public class PermanentItem : MonoBehaviour {


	// Use this for initialization
	void Awake () {
	
		DontDestroyOnLoad(gameObject);
	}
	
	void Start () {
	}

	void Update() {
	}
}
