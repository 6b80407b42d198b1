/*
 * Runs the spoken dialogue. A message is split at newlines and typed one character per step into a
 * two-line GUIText, scrolling up when a third line starts. When the message ends, the row of
 * responses matching dialogIndex either shows three reply buttons picked by the player's traits or
 * moves on by itself. Every move to a new node goes through ChanceForChange: a random interlude
 * line (10 to 14) shows for five seconds while Inventory.traitChange is true, and then the
 * destination node shows. The typing coroutine restarts itself each step and shares its position
 * fields with DisplayMessage and ClearDialogue.
 */
using UnityEngine;
using System.Collections;

public class Dialogue : MonoBehaviour {
	public GUIText messageHolder;
	public GUIText response1;
	public GUIText response2;
	public GUIText response3;

	public float speed;
	
	/// <summary>
	/// True only while a message is loaded; DisplayTextMessage does nothing while it is false.
	/// </summary>
	private bool displayText;
	private string[] messageParts;
	/// <summary>
	/// The part (line) of messageParts being typed, the line of holderParts it goes into (0 or 1),
	/// and how many of its characters show.
	/// </summary>
	private int partToDisplay;
	private string[] holderParts;
	private int holderIndex;
	private int stringIndex;
	/// <summary>
	/// Index of the current node; it selects both the dlgTree entry and the row of responses.
	/// </summary>
	private int dialogIndex;
	private bool responsesActive;
	/// <summary>
	/// One counter for each of the six response columns, raised when a reply in that column is
	/// clicked.
	/// </summary>
	private int[] stats;
	/// <summary>
	/// Handle of the latest typing step, so a new message can stop the one running.
	/// </summary>
	private Coroutine typing;
	
	public struct Speech{
	    public string speech; 
		public AudioClip audio;
		public Speech(string sp, AudioClip aclip){
			speech = sp; audio = aclip;
	    }
	}

	/// <summary>
	/// Indices 0 to 9 are story nodes and 10 to 14 are the interludes that ChanceForChange picks
	/// from. Each index matches the row of responses with the same index.
	/// </summary>
	private Speech[] dlgTree = new Speech[]{
		new Speech("Time is of the esence my child... Embrace me! ", Resources.Load("Sounds/1", typeof(AudioClip)) as AudioClip),
		new Speech("Your life is now over. \nYour blood is now cold. \nBut let me guide you through what can be \nthe light of a new beginning. \nYour new beginning. ", Resources.Load("Sounds/2a", typeof(AudioClip)) as AudioClip),
		new Speech("What lies beyond the gate is what \n you will choose to be! Confess! ", Resources.Load("Sounds/2b", typeof(AudioClip)) as AudioClip),
		new Speech("Sacrifice is the key to reenter \n a life full of experiences. ", Resources.Load("Sounds/3a", typeof(AudioClip)) as AudioClip),
		new Speech("Embrace your insticts, redifine your purpose. \n This room will reveal the way to your own reality. ", Resources.Load("Sounds/3b", typeof(AudioClip)) as AudioClip),
		new Speech("You are within and beyond. This place resides \nin the collective subcounsious of humanity. \nIt's a portal to define your new reality. ", Resources.Load("Sounds/3c", typeof(AudioClip)) as AudioClip),
		new Speech("Damn You! You are just another filthy sinner. \nGet the mystical items and leave. \n There is not much to choose anyway. ", Resources.Load("Sounds/3d", typeof(AudioClip)) as AudioClip),
		new Speech("This room has even more to reveal... ", Resources.Load("Sounds/4a", typeof(AudioClip)) as AudioClip),
		new Speech("There are more to find for yourself... ", Resources.Load("Sounds/4b", typeof(AudioClip)) as AudioClip),
		new Speech("There's no room for you anymore... ", Resources.Load("Sounds/4c", typeof(AudioClip)) as AudioClip),
		new Speech("Reinvent yourself! \n(Q,W,E) ", Resources.Load("Sounds/R1", typeof(AudioClip)) as AudioClip),
		new Speech("Choose the path wisely... \n(Q,W,E) ",Resources.Load("Sounds/R2", typeof(AudioClip)) as AudioClip),
		new Speech("You may try something new this time. \n(Q,W,E) ", Resources.Load("Sounds/R3", typeof(AudioClip)) as AudioClip),
		new Speech("How can a sane killer exist in the first place. \n(Q,W,E)", Resources.Load("Sounds/R4", typeof(AudioClip)) as AudioClip),
		new Speech("Insanity may lead you out. \n(Q,W,E) ", Resources.Load("Sounds/R5", typeof(AudioClip)) as AudioClip)
		};
	
	/// <summary>
	/// A reply: its button text and the dlgTree index it leads to. An empty text marks a node that
	/// moves on without buttons, and a negative destination ends the exchange there.
	/// </summary>
	public struct Choice{
		public string response;
		public int destination;
		public Choice(string re,int des){
			response = re;
			destination = des;
		}
	}

	/// <summary>
	/// Fifteen rows, one per dlgTree node, with six columns each. Rows 10 to 14 belong to the
	/// interludes and all hold -1, so an interlude stops typing with no buttons and
	/// ChanceForChangeCorout moves on from it after its wait.
	/// </summary>
	private Choice[,] responses = new Choice[,]{ 
		{new Choice("Let's hurry... I want out!",1),new Choice("Time is only an illusion.",2),
		 new Choice("Grr... I still smell blood. Fresh.",1),new Choice("Why am I here?",2),
		 new Choice("Where the hell is my stuff??",2),new Choice("Tell me what I have to do.",1)},
		
		{new Choice("Guide me out of this miserable place.",3),new Choice("Life and blood and light! Hooray!",4),
		 new Choice("A new beginning gives the chance of more endings...",4), new Choice("Bring me closer to that light, polite creature.",3),
		 new Choice("Always something new, always someone new. Please begin, everything new excites me",4), new Choice("I will follow your guidance",3)},
		
		{new Choice("I've done nothing wrong. Tell me your concerns.",4),new Choice("If only there was more light in here...",3),
		 new Choice("I've done nothing wrong. Get me out now!",3), new Choice("My only sin is I haven't killed when I had to.",4),
		 new Choice("I still don't understand why this happens.",3), new Choice("I'm ready to face my sins and redeem myself.",4)},
		
		{new Choice("Experiences make life worth living?",7),new Choice("Living is an awkward manifestetion of our phych.",7),
		 new Choice("Sacrifice is only a joke.",7), new Choice("Sacrifice cannot come with personal gain.",8),
		 new Choice("What kind of experiences we talk about?",8), new Choice("I'm totally prepared to sacrifice everything.",9)},
			
		{new Choice("Is this the only way?",8),new Choice("Reality only exists to augment your ego.",8),
		 new Choice("Enough with the riddles. Show me what I need!",9), new Choice("Even if more blood has to be shed?",7),
		 new Choice("I am Ready!",8), new Choice("Insticts exist only to be supressed.",7)},
		
		{new Choice("This is just a dream. I'm sure now.",7),new Choice("I see... It's quiet in here. Shall I just stay?",8),
		 new Choice("That means I can live through... Again and again.",8), new Choice("The unavoidability of death itself.",7),
		 new Choice("Stop wasting time. Get me back, full in ridles, already!",9), new Choice("Let me redeem myself in the misery of a street beggow",8)},
			
		{new Choice("What about my choices?",8),new Choice("3d-r2",9),new Choice("Reveal them to mre!",7),new Choice("3d-r4",1),
		 new Choice("3d-r5",1),new Choice("If choice does not exist, there is no meaning for anything.",8)},
		 
		 {new Choice("",1),new Choice("",1),
		 new Choice("",1),new Choice("",1),
		 new Choice("",1),new Choice("",1)},
		 
		 {new Choice("",2),new Choice("",2),
		 new Choice("",2),new Choice("",2),
		 new Choice("",2),new Choice("",2)},
		 
		 {new Choice("",-2),new Choice("",1),
		 new Choice("",1),new Choice("",1),
		 new Choice("",1),new Choice("",1)},
		 
		 {new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1)},
		 
		 {new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1),
		 new Choice("", -1),new Choice("",-1)},
		 
		 {new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1)},
		 
		 {new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1)},
		 
		 {new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1),
		 new Choice("",-1),new Choice("",-1)}
		 };
	
	private string[] ChangeLines = new []{"as","as","as","as","as"};
	
	
	// Use this for initialization
	void Start () 
	{
		// This runs before holderParts is created; it is safe because ClearDialogue's loop does
		// nothing while holderIndex is 0.
		InitializeDialogueGUI();
		holderParts = new string[2];
		responsesActive = false;
		stats = new int[6];
		for(int i = 0; i < stats.Length; i++){
			stats[i] = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void DisplayMessage(string message)
	{
		// An empty message resets nothing, so the new coroutine continues any message already in
		// progress; the old one is stopped so that only one types.
		if(message.Length > 0)
		{
			 InitializeDialogueGUI();
			 // "\n"[0] is the newline char, so each line becomes a part; for example, "A \nB"
			 // gives the parts "A " and "B".
			 messageParts = message.Split("\n"[0]);
			 displayText = true;
		}
		if(typing != null)
			StopCoroutine(typing);
		typing = StartCoroutine(DisplayTextMessage());
	}
	
	IEnumerator DisplayTextMessage()
	{
		if(displayText)
		{
			if(partToDisplay < messageParts.Length)
			{
				// Inventory sets speed to 0.05, so about 20 characters show per second, and a
				// 40-character line takes 41 steps, about 2 seconds.
				yield return new WaitForSeconds(speed);
				string displayString = messageParts[partToDisplay];
				// The step where stringIndex is one past the length starts the next part. For
				// "Hi", stringIndex goes 0, 1, 2 to show "", "H", "Hi", and step 3 moves on.
				if(stringIndex <= displayString.Length)
				{
					// Substring(0, stringIndex) shows stringIndex characters; the whole part shows
					// at the final step, when stringIndex reaches its length.
					holderParts[holderIndex] = displayString.Substring(0,stringIndex); 	
					stringIndex++;
				}
				else
				{
					stringIndex = 0;
					partToDisplay++;
					if(partToDisplay >= messageParts.Length)
					{
						// Only column 0 of the current row decides whether the node moves on by
						// itself or shows buttons.
						if(responses[dialogIndex,0].response.Length == 0)
						{
							if(responses[dialogIndex,0].destination >= 0){
								// With a negative destination the dialogue stops here with no
								// reply buttons.
								yield return new WaitForSeconds(1.5f);
								ChanceForChange(responses[dialogIndex,0].destination);
								// ChanceForChange started a new message, which types on its own.
								yield break;
							}
							else if(responses[dialogIndex,0].destination != -2){
								
							}
						}
						else
						{
							responsesActive = true;
						}
					}
					else
					{
						if(holderIndex == 1)
						{
							holderParts[0] = holderParts[1];
							yield return new WaitForSeconds(0.2f);
						}
						else
						{
							holderIndex++;
						}
					}
				}
				string msgToDisplay = string.Empty;
				// Joins the visible holder lines, 0 up to holderIndex, each ending in a newline.
				for(int i = 0; i <= holderIndex; i++){
					msgToDisplay += holderParts[i] + "\n";
				}
				messageHolder.text = msgToDisplay;
				// Each step starts the next one and stores it in typing, so DisplayMessage always
				// stops the step that is current. Once partToDisplay passes the last part, the new
				// step does nothing and the chain ends.
				typing = StartCoroutine(DisplayTextMessage());
			}
			
		}	
	}
	
	void InitializeDialogueGUI()
	{
		displayText = false;
		ClearDialogue();
		partToDisplay = 0;
		holderIndex = 0;
		stringIndex = 0;
	}
	
	public void ClearDialogue()
	{
		for(int i = 0; i < holderIndex; i++){
			holderParts[i] = " ";
		}
		holderIndex = -1;
		displayText = false;
		// messageHolder must already be set when Start runs; Inventory assigns it right after
		// adding this component.
		messageHolder.text = string.Empty;
		responsesActive = false;
	}
	
	public void ShowDialogue(int i){
		DisplayMessage(dlgTree[i].speech);
		Debug.Log(dlgTree[i].audio);
		Inventory.Instance.ManageAudio.PlayClip(dlgTree[i].audio);
		// dialogIndex is set after typing starts, which still works because the typing coroutine
		// waits speed seconds before its first step and reads dialogIndex only at the end of the
		// message.
		dialogIndex = i;
	}
	
	void OnGUI(){
		if(responsesActive){	
			GUIStyle buttonStyle = new GUIStyle(GUI.skin.button);
			buttonStyle.fontSize = 25;
			Font myFont = Resources.Load("TheSkinny-bold", typeof(Font)) as Font;
			buttonStyle.font = myFont;
			buttonStyle.normal.background = null;
			buttonStyle.normal.textColor = Color.white;
			buttonStyle.hover.textColor = Color.red;
	
	
			Vector3 scale = new Vector3(0,0,0);
			// Positions are in a space 720 units tall, scaled the same on both axes by screen
			// height, so on a 1080-pixel screen every unit is 1.5 pixels.
			scale.y = Screen.height/720f;
			scale.x = scale.y;
			scale.z = 1f;
	
			Matrix4x4 matrix = GUI.matrix;
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
			
			// With traits of 0 or 1, as SetTraits writes them, the three picks fall in columns
			// 0–1, 2–3 and 4–5. For example, traits {1,0,1} give columns 1, 2 and 5.
			int[] select = Inventory.Instance.GetTraits();
			
			GUI.backgroundColor = new Color(0f, 0f, 0f, 0f);
			
			Vector2 size = buttonStyle.CalcSize(new GUIContent("- "+responses[dialogIndex,select[0]].response));
			// Each button is centred on x 640, with rows at y 570, 610 and 650.
			if(GUI.Button(new Rect(640.0f-(size.x/2),570,size.x,size.y), "- "+responses[dialogIndex,select[0]].response, buttonStyle))
			{
				// A click counts the column, then moves on through the interlude to that reply's
				// destination node.
				stats[select[0]]++;
				CheckStats();
				ChanceForChange(responses[dialogIndex,select[0]].destination);
			}
			
			size = buttonStyle.CalcSize(new GUIContent("- "+responses[dialogIndex,select[1]].response));
			if(GUI.Button(new Rect(640.0f-(size.x/2),610,size.x,size.y), "- "+responses[dialogIndex,select[1]].response, buttonStyle))
			{
				stats[select[1]]++;
				CheckStats();
				ChanceForChange(responses[dialogIndex,select[1]].destination);
			}
			
			size = buttonStyle.CalcSize(new GUIContent("- "+responses[dialogIndex,select[2]].response));
			if(GUI.Button(new Rect(640.0f-(size.x/2),650,size.x,size.y), "- "+responses[dialogIndex,select[2]].response, buttonStyle))
			{
				stats[select[2]]++;
				CheckStats();
				ChanceForChange(responses[dialogIndex,select[2]].destination);
			}
			// Restoring the matrix draws the trait label below at normal, unscaled screen pixels.
			GUI.matrix = matrix;
		}
		// Drawn on every GUI pass, whether or not replies are active, showing the raw trait
		// values.
		GUI.Label(new Rect(0,0,100,50), "S: "+Inventory.Instance.traits[0]+" K: "+Inventory.Instance.traits[1]+" I: "+Inventory.Instance.traits[2]);
	}
	
	void CheckStats(){
		for(int i =0; i < stats.Length; i++){
			if(stats[i] > 2){
			}
		}
	}
	
	/// <summary>
	/// Every move to a new node goes through here, so a random interlude always comes before the
	/// destination.
	/// </summary>
	void ChanceForChange(int destination){
		// Random.Range with ints excludes the maximum, so 15 picks one of lines 10 to 14.
		int lineNum = Random.Range(10,15);
		Debug.Log(lineNum);
		StartCoroutine(ChanceForChangeCorout(lineNum,destination));
	}
	
	IEnumerator ChanceForChangeCorout(int line,int destination){
		ShowDialogue(line);
		// traitChange stays true only for the five seconds the interlude is on screen.
		Inventory.Instance.traitChange = true;
		yield return new WaitForSeconds(5);
		Inventory.Instance.traitChange = false;
		// DisplayMessage stops the interlude's typing, so the destination replaces it even if it
		// is still typing.
		ShowDialogue(destination);
	}
}
