using UnityEngine;

//Vault Code Wheel, code generated randomly each round
//with recorded time, changed by tapping a/d and enter

public class Mulos : MonoBehaviour {
	
	private OTSprite sprite;
	
	//Speed of the Code Wheel Rotation
	private int rotspeed = 2;

	public float timer ;
	public float Record;
	public float stalltimer;
	
	/// <summary>
	/// (-1000, -1000, -1000) marks that no drag has started. Release and mouse exit put it back.
	/// </summary>
	private Vector3 prev;
	private Vector3 mov;
	/// <summary>
	/// The drag origin moves to the pointer every 21 held OnInput calls, so mov is the drag over
	/// that window.
	/// </summary>
	private int counter = 0;
	private int dir;
	/// <summary>
	/// The code digit being set, kept within 0 to 3.
	/// </summary>
	private int index;
	private bool turning;
	private bool correct = false;
	private bool gameover = false;
	private bool win = false;
	private bool menuappear = false;
	private bool saved = false;
	private bool Right = false;
	private bool Left = false;
	public int curNumber;
	/// <summary>
	/// Last wheel number seen. A sound and a stored digit come only when curNumber differs from it.
	/// </summary>
	public int temp;
	/// <summary>
	/// Shown code, with braces around the selected digit.
	/// </summary>
	private string NUM;
	private int[] Sequence;
	private int[] myseq;
	
	/// <summary>
	/// Must stay between 2 and 360. 360 / Numbers is integer division used as the segment angle,
	/// and with one number the neighbour loop in Start never ends. 12 gives 30 degrees per number.
	/// </summary>
	public int Numbers = 12;
	public GameObject dbutton;
	public Font fontsf;
	private GameObject savemanager;
	public GUIStyle LeftButton;
	public GUIStyle RightButton;
	public GameObject soundindi;
	
	// Use this for initialization
	void Start () {
		
		//Time Resume
		Time.timeScale = 1;
		
		//A Coord System
		prev = new Vector3 (-1000,-1000,-1000);
		
		//Animated Sprite Code Wheel
		sprite = gameObject.GetComponent<OTSprite>();
		sprite.onInput = OnInput;
		sprite.onMouseExitOT = OnMouseExitOT;
		
		//Lenght of Generates Code
		Sequence = new int[4];
		myseq = new int[4];
		myseq[0] = 0;
		myseq[1] = 0;
		myseq[2] = 0;
		myseq[3] = 0;
		NUM = "{0}-0-0-0";
		
		//Default time, replaced by the time set by the prev scene
		timer = 30;
		
		//Loading until Manager is Loaded
		//when Loaded get time needed
		while(savemanager == null)
		{
			// Never returns if no object named SaveManager exists, since Find is retried with no
			// yield.
			savemanager = GameObject.Find("SaveManager");
		}
		
		timer = savemanager.GetComponent<DataSOurce>().VaultTime;
		
		//Delay for shown result
		stalltimer = 2;
		
		//Random Sequence, no two neighbours equal
		for (int i = 0 ; i < 4 ; i++)
		{
			// Range with ints excludes the top, so digits run from 0 to Numbers - 1.
			Sequence[i] = Random.Range(0,Numbers);
			if (i>0)
			{
				while(Sequence[i] == Sequence[i-1])
				{
					Sequence[i] = Random.Range(0,Numbers);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		//Pause Menu
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
		{
			Time.timeScale = 0;
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().pause = true; 
		}
		
		//If not Pause Time Countdown
		if(Time.timeScale != 0 && !(gameover) && !(win)) 
		{

			// Once timer reaches zero or below, the next running frame ends the round as lost.
			if (timer > 0)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				gameover = true;
			}

			// Counts only frames that are unpaused and still playing.
			Record += Time.deltaTime;
	
			if(!soundindi.GetComponent<OTAnimatingSprite>().isPlaying)
			{
				soundindi.GetComponent<OTAnimatingSprite>().Play("Idle");
			}
			
			//Let Pointer in action
			UpdatePointer();
		
			//Decide Rotation
			if(Mathf.Abs(mov.x) > 5 || Mathf.Abs(mov.y) > 5 && turning)
			{
				// Dragging round the screen middle turns the wheel. In the upper half a drag to
				// the right gives -1 and in the lower half +1; up and down work the same way on
				// either side. Screen y grows upward.
				if(Mathf.Abs(mov.x) > Mathf.Abs(mov.y))
				{
					//Mouse A as Center of Circle, drag X Direction determines Rotation or Spin
					if(prev.y > Screen.height /2f)
					{
						if(mov.x > 0)
						{
							//Rotation Understood as Clockwise
							dir = -1;
						}
						else
						{
							dir = 1;
							
						}
					}
					else
					{
						if(mov.x > 0)
						{
							dir = 1;
						}
						else
						{
							dir = -1;
						}
					}
				}
				else
				{
					//Mouse A as Center of Circle, drag Y Direction determines Rotation or Spin
					if(prev.x > Screen.width /2f)
					{
						if(mov.y < 0)
						{
							dir = -1;
						}
						else
						{
							dir = 1;
							
						}
					}
					else
					{
						if(mov.y < 0)
						{
							dir = 1;
						}
						else
						{
							dir = -1;
						}
					}
					
				}
			}
			else
			{
				dir = 0;
			}
			
			//Direction Rotate * Sensitivity
			if(turning && !GetComponent<AudioSource>().isPlaying)
			{
				// Read before this frame's turn, so it lags the sprite by one frame. With
				// 30-degree segments, rotation 95 gives 3. The cast truncates toward zero, so
				// small negative angles read as 0.
				curNumber = (int)(sprite.rotation /(360/Numbers));
				// At 2 degrees a frame, a 30-degree segment takes 15 frames.
				sprite.rotation += rotspeed * dir;

				//Check if Changed Position
				if(temp != curNumber)
				{
					//If number stopped at the correct one; play1 (sound), else play 2
					if(Sequence[index] ==  curNumber)
					{
						// Pitch 3 and the "right" animation when the digit matches the code, pitch
						// 2 and "wrong" otherwise.
						GetComponent<AudioSource>().pitch = 3;
						soundindi.GetComponent<OTAnimatingSprite>().PlayOnce("right");
					}
					else
					{
						GetComponent<AudioSource>().pitch = 2;
						soundindi.GetComponent<OTAnimatingSprite>().PlayOnce("wrong");
					}

					GetComponent<AudioSource>().Play();

					temp = curNumber;
					// A digit is stored only when the wheel crosses into a new number. Moving the
					// pointer does not copy the current number into the new slot.
					myseq[index] = curNumber;
					ChangeNUM(curNumber);

				}
			}
		}
		//When Game Done, Delay Result
		else if(gameover || win)
		{
			if(stalltimer > 0)
			{
				stalltimer -= Time.deltaTime;
			}
			else
			{
				menuappear = true;
			}
		}
	}
	
	//Control for Pointer
	void UpdatePointer()
	{
		if(Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow) || Right)
		{
			Right = false;
			// The pointer moves only while the wheel is not held.
			if(index < 3 && turning == false)
			{
				index++;
				ChangeNUM(curNumber);
			}
		}
		if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow) || Left)
		{
			Left = false;
			if(index > 0 && turning == false)
			{
				index--;
				ChangeNUM(curNumber);
			}
		}
		// Checked at most once: win or gameover stops the running branch that calls this.
		if(Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Space) || dbutton.GetComponent<ButtonBehaviour>().jump == true)
		{
			CheckNUM();
		}
	}
	
	public void OnInput(OTObject owner)
	{
		if (Input.GetMouseButton(0))
		{
			turning = true;
			
			//Calculate Screen Drag
			if(prev != new Vector3 (-1000,-1000,-1000))
			{
				mov = Input.mousePosition - prev;
				
				if(counter >= 20)
				{
					prev = Input.mousePosition;
					counter = 0;
				}
				else
				{
					counter++;
				}
			}
			else
			{
				prev = Input.mousePosition;
			}
		}
		else
		{
			turning = false;
			dir = 0;
			mov = new Vector3(0,0,0);
			prev = new Vector3 (-1000,-1000,-1000);
		}
	}
	
	public void OnMouseExitOT(OTObject owner)
	{
		turning = false;
		dir =0;
		mov = new Vector3 (0,0,0);
		prev = new Vector3 (-1000,-1000,-1000);
	}
	
	//Input Message
	private void CheckNUM()
	{
		// Both strings use the same a-b-c-d form, so digits above 9, as in 3-11-0-7, still compare
		// correctly.
		string answer = Sequence[0].ToString() +"-"+ Sequence[1].ToString() +"-"+ Sequence[2].ToString()+"-"+ Sequence[3].ToString();

		//Compare What we did VS what should be
		if(answer == getNUM())
		{
			correct = true;
			win = true;
		}
		else
		{
			gameover = true;
		}
	}
	
	//Get myseq Values;
	private string getNUM()
	{
		return myseq[0].ToString() +"-"+ myseq[1].ToString() +"-"+ myseq[2].ToString()+"-"+ myseq[3].ToString();
	}
	
	//Display Code
	private void ChangeNUM(int a)
	{
		//int index seek which part of code was currently selected
		if(index == 0)
		{
			NUM = "{"+ myseq[0].ToString() +"}-"+ myseq[1].ToString() +"-"+ myseq[2].ToString()+"-"+ myseq[3].ToString();
		}
		else if (index == 1)
		{
			NUM = myseq[0].ToString() +"-{"+ myseq[1].ToString() +"}-"+ myseq[2].ToString()+"-"+ myseq[3].ToString();
		}
		else if (index == 2)
		{
			NUM = myseq[0].ToString() +"-"+ myseq[1].ToString() +"-{"+ myseq[2].ToString()+"}-"+ myseq[3].ToString();
		}
		else if (index == 3)
		{
			NUM = myseq[0].ToString() +"-"+ myseq[1].ToString() +"-"+ myseq[2].ToString()+"-{"+ myseq[3].ToString()+"}";
		}
	}
	
	private void OnGUI()
	{
		//Based on Variables currently input, do what should be done
		if(win && menuappear)
		{
			// OnGUI runs several times per frame, and saved keeps the result from being recorded
			// again.
			if(!saved)
			{
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().MissionsCompleted++;
				// Record is added to the entry, then a nonzero tempvault1 below the sum replaces
				// it; zero in tempvault1 means none. For example, an entry of 0 plus a Record of
				// 18.4 with tempvault1 at 15 leaves 15.
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesVault[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] += Record;
				if(GameObject.Find("SaveManager").GetComponent<DataSOurce>().tempvault1 < GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesVault[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index]
				   && GameObject.Find("SaveManager").GetComponent<DataSOurce>().tempvault1 != 0)
				{
					GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesVault[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] 
					= GameObject.Find("SaveManager").GetComponent<DataSOurce>().tempvault1;
				}
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().tempvault1 = 0;
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().wannasave = true;
				GameObject.Find("PauseMenu").GetComponent<PauseMenu>().win = true;
				saved = true;
			}
		}
		else if(gameover && menuappear)
		{
			if(!saved)
			{
				// A loss puts tempvault1 back into the entry, which is 0 when it holds none.
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesVault[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] = GameObject.Find("SaveManager").GetComponent<DataSOurce>().tempvault1;
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().tempvault1 = 0;
				saved = true;
			}
			// Set on every OnGUI call after the delay, not only once.
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().lose = true;
		}
		else
		{
			//Design of Text Box
			GUIStyle textbox1 = new GUIStyle();
			textbox1.font = fontsf;
			textbox1.fontSize = 80;
			textbox1.fontStyle = FontStyle.Bold;
			
			//If Correct Color is Green
			if(correct)
			{
				textbox1.normal.textColor = Color.green;
				Vector2 correctSize = textbox1.CalcSize(new GUIContent(getNUM()));
				GUI.Label(new Rect(Screen.width/2 - correctSize.x/2, 10, 100,200),NUM, textbox1);
			}
			else
			{
				textbox1.normal.textColor = Color.yellow;
				Vector2 sizeText = textbox1.CalcSize(new GUIContent(NUM));
				GUI.Label(new Rect(Screen.width/2 - sizeText.x/2, 10, 100,200),NUM, textbox1);
			
				// The arrow buttons flank the code text, each an eighth of the screen wide. They
				// only raise flags that UpdatePointer reads on the next Update.
				if(GUI.Button(new Rect(Screen.width/2 - sizeText.x/2 - Screen.width/8, 10, Screen.width/8, 200), string.Empty, LeftButton))
				{
					Left = true;
				}
				if(GUI.Button(new Rect(Screen.width/2 + sizeText.x/2, 10, Screen.width/8, 200), string.Empty, RightButton))
				{
					Right = true;
				}
			}
			
			//Time Timer
			GUIStyle timerstyle = new GUIStyle();
			timerstyle.font = fontsf;
			timerstyle.fontSize = 80;
			timerstyle.fontStyle = FontStyle.Bold;
			timerstyle.normal.textColor = Color.green;
			if(timer>0)
			{
				// The cast truncates, so 29.7 seconds shows as 29.
				GUI.Label(new Rect(Screen.width -100, 10, 100,100),((int)timer).ToString(), timerstyle);
			}
			else
			{
				GUI.Label(new Rect(Screen.width -100, 10, 100,100),"0", timerstyle);
			}
		}
		
		
	}
}
