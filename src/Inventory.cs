/*
 * Game-wide state kept in one instance, created the first time the class is used. Its constructor
 * builds three persistent GameObjects that hold the AudioManager, the Dialogue with its GUIText,
 * and the TriggerManager, and the properties fetch those components for other scripts. It also
 * stores picked-up items, the three player traits, five room-finished flags and the flags that
 * scenes read. Creating it reads Camera.main, so the first use needs a main camera in the scene.
 */
using System.Collections.Generic; 
using UnityEngine;

public sealed class Inventory
{
	static readonly Inventory instance = new Inventory();
	private GameObject audioManager;
	private GameObject dialogueManager;
	private GameObject triggerManager;
	
	public int[] traits;
	public bool dismissDialog;
	public bool traitChange;
	public bool flameInHand;
	public int[] finishedRooms;
	
	private List<GameObject> items;
	
	Inventory(){
		items = new List<GameObject>();
		// Five room flags, set to 1 when a room is done; LoadSceneTrigger reads them as level - 3
		// and both trigger scripts write them through finishedLevel.
		finishedRooms = new int[5];
		for(int i=0; i < finishedRooms.Length; i++){
			finishedRooms[i] = 0;
		}
		flameInHand = false;
		dismissDialog = false;
		// DontDestroyOnLoad inside each builder keeps these managers alive across scene loads, so
		// only one set exists for the whole game.
		CreateAudioManager();
		CreateDialogueManager();
		CreateTriggerManager();
		traits = new int[3];
		traitChange = false;
	}

	/// <summary>
	/// With a static constructor, C# sets up the static instance on the class's first use and not
	/// at some earlier point chosen by the runtime.
	/// </summary>
	static Inventory(){
	}

	public static Inventory Instance{
		get{
			return instance;
		}
	}
	
	public AudioManager ManageAudio{
		get{
			return audioManager.GetComponent<AudioManager>();
		}
	}
	
	void Update(){
	}
	
	public void AddItem(GameObject item){
		items.Add(item);
	}
	
	public void RemoveItem(GameObject item){
		items.Remove(item);
	}
	
	/// <summary>
	/// Returns a new array copy, or null instead of an empty array when there are no items.
	/// </summary>
	public GameObject[] GetItems(){
		if(items.Count > 0)
		{
			return items.ToArray();
		}
		else
		{
			return null;
		}
	}
	
	public GameObject GetItem(int index){
		return items[index];
	}
	
	private void CreateAudioManager(){
		audioManager = new GameObject();
		// Placed at the main camera when created, with linear rolloff on the source.
		audioManager.transform.position = Camera.main.transform.position;
		Object.DontDestroyOnLoad(audioManager);
		AudioSource cameraAudio = audioManager.AddComponent<AudioSource>();
		cameraAudio.playOnAwake = false;
		cameraAudio.rolloffMode = AudioRolloffMode.Linear;
		audioManager.AddComponent<AudioManager>();
	}
	
	private void CreateDialogueManager(){
		dialogueManager = new GameObject();
		
		dialogueManager.transform.position = new Vector3(0,0,0);
		Object.DontDestroyOnLoad(dialogueManager);
		dialogueManager.AddComponent<Dialogue>();
		dialogueManager.AddComponent(typeof(GUIText));
		
		Dialogue dialogue = dialogueManager.GetComponent<Dialogue>();
		// The Dialogue's Start runs later and needs messageHolder, which is why it is assigned
		// here right after the components are added.
		dialogue.messageHolder = dialogueManager.GetComponent<GUIText>();
		
		// A GUIText position is in viewport units from 0 to 1, so this centres the text across and
		// puts it a quarter of the way up the screen.
		dialogue.messageHolder.transform.position = new Vector3(0.5f,0.25f,0f);
		dialogue.messageHolder.anchor = TextAnchor.MiddleCenter;
		dialogue.messageHolder.alignment = TextAlignment.Center;
		
		dialogue.messageHolder.font = Resources.Load("TheSkinny-bold") as Font;
		dialogue.messageHolder.fontSize = 30;
		
		dialogue.speed = 0.05f;
	}
	
	public Dialogue ManageDialogue
	{
		get
		{
			return dialogueManager.GetComponent<Dialogue>();
		}
	}
	
	private void CreateTriggerManager(){
		triggerManager = new GameObject();
		triggerManager.transform.position = new Vector3(0,0,0);
		Object.DontDestroyOnLoad(triggerManager);
		triggerManager.AddComponent<TriggerManager>();
	}
	
	public TriggerManager ManageTrigger
	{
		get
		{
			return triggerManager.GetComponent<TriggerManager>();
		}
	}
	
	public int[] GetTraits()
	{
		int[] returnArray = new int[3];
		
		returnArray[0] = traits[0];
		// The offsets turn each 0/1 trait into a column of the six reply columns. For example,
		// traits {0,1,1} give {0,3,5}.
		returnArray[1] = traits[1]+2;
		returnArray[2] = traits[2]+4;
		
		return returnArray;
	}
	
	public void SetTraits(int[] t)
	{
		for(int i =0; i < t.Length;i++){
			// Each entry gives a trait index (t / 2) and a value (t minus twice that, which is 0
			// or 1). For example, {1,2,5} set traits[0]=1, traits[1]=0 and traits[2]=1, so entries
			// 0 to 5 cover the three traits.
			traits[t[i]/2] = t[i] - (t[i]/2)*2;
		}
	}
}
