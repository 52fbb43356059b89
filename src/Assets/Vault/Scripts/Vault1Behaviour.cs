/*
 * Runs a memory round on a grid of floor tiles. Start sizes the grid to the screen and builds a
 * route from one border tile to another, bending through a waypoint on the far edge. Update then
 * plays the route back as guard footprints, one tile each half second, and afterwards checks the
 * player's tile picks against it. Picks arrive as tile names in input; a wrong pick costs one HUD
 * health point, and reaching the end saves the elapsed time through win. route, num and footnum
 * are shared by Update, Placefootprint and findrotation, so Start must fill route before the first
 * Update.
 */
using UnityEngine;

public class Vault1Behaviour : MonoBehaviour {
	/// <summary>
	/// Target tile count; integer division can make the built grid smaller (25 tiles on 1600x900
	/// gives 6 by 4 = 24), while route is still sized by this value.
	/// </summary>
	public int NumOfTiles = 25;
	private float sizex;
	private float sizey;
	public GameObject[,] tiles;
	private int NumOfX;
	private int NumOfY;
	/// <summary>
	/// Index into route of the step being shown or expected; findrotation reads it too.
	/// </summary>
	private int num;
	private int rlength;
	/// <summary>
	/// Number of prints held in the array the current phase fills, and the slot the next print goes
	/// into.
	/// </summary>
	private int footnum;
	private float lasttime = -1;
	private Vector2[] route;
	/// <summary>
	/// 1 while route building heads for the waypoint, 2 once endpoint holds the real destination.
	/// </summary>
	private int parsepoint=1;
	public Vector2 startpoint;
	public Vector2 endpoint;
	/// <summary>
	/// Holds whichever target endpoint does not; the two are swapped when the waypoint is reached.
	/// </summary>
	public Vector2 temppoint;
	private GameObject[] badfootprints;
	private GameObject[] goodfootprints;
	private bool computer = true;
	/// <summary>
	/// Name of the tile the player picked, written from outside; cleared only when the pick is
	/// accepted.
	/// </summary>
	public string input = string.Empty;
	private bool playstart=false;
	private float Record=0f;
	// Use this for initialization
	void Start () {
		Time.timeScale=1f;

		// Example with 25 tiles on 1600x900: 5 * 0.75 * 1600/900 = 6.67 truncates to 6 columns,
		// 25/6 = 4 rows, so tiles are 200 by 225.
		NumOfX = (int)(Mathf.Sqrt(NumOfTiles*1.0f)*0.75f*Screen.width/Screen.height);
		NumOfY = NumOfTiles/NumOfX;
		sizex=(0.75f*Screen.width)/NumOfX;
		sizey=(Screen.height)/NumOfY;
		int c=0;
		// Trade columns for rows until tile width and height differ by under 50; the 500-pass cap
		// ends the loop if no layout gets there.
		while(Mathf.Abs(sizex-sizey)>=50)
		{
			c++;
			if(sizex>sizey)
			{
				NumOfX++;
				NumOfY = NumOfTiles/NumOfX;
				
				sizex=(float)(0.75*Screen.width)/NumOfX;
				sizey=(float)(Screen.height)/NumOfY;
			}
			else if(sizex<sizey)
			{
				NumOfY++; 
				NumOfX = NumOfTiles/NumOfY;
				
				sizex=(float)(0.75*Screen.width)/NumOfX;
				sizey=(float)(Screen.height)/NumOfY;
			}
			if(c>=500)
			{
				break;
			}
		}
		tiles=new GameObject[NumOfX,NumOfY];


		// Half the tile band and half the screen height, subtracted so the grid is centred on the
		// origin.
		float sc1 = Screen.width*0.375f;
		float sc2 = Screen.height*0.5f;

		for(int i=0;i<NumOfX;i++)
		{
			for(int j=0;j<NumOfY;j++)
			{
				tiles[i,j]= OT.CreateObject("FloorTile");
				tiles[i,j].transform.position=new Vector3(i*sizex+sizex/2-sc1,j*sizey+sizey/2-sc2,1f);
				tiles[i,j].GetComponent<OTSprite>().size=new Vector2(sizex,sizey);

			}
		}



		startpoint = startpointfinder(Random.Range(0,2*(NumOfX+NumOfY)));
		
		endpoint = startpointfinder(Random.Range(0,2*(NumOfX+NumOfY)));
		
		// Redraw the destination while it equals the start, or shares its row or column within two
		// tiles.
		while((startpoint.x==endpoint.x && startpoint.y==endpoint.y) || (Mathf.Abs(startpoint.x-endpoint.x)<=2 && startpoint.y==endpoint.y) || (Mathf.Abs(startpoint.y-endpoint.y)<=2 && startpoint.x==endpoint.x))
		{
			endpoint = startpointfinder(Random.Range(0,2*(NumOfX+NumOfY)));
		}
		if(endpoint.x>NumOfX-1)
		{
			endpoint.x=NumOfX-1;
		}
		if(endpoint.y>NumOfY-1)
		{
			endpoint.y=NumOfY-1;
		}
		// temppoint keeps the real destination while endpoint becomes the far-edge waypoint, which
		// can lie one past the grid and is clamped below.
		temppoint = endpoint;
		endpoint = FindMediumPoint();
		if(endpoint.x>NumOfX-1)
		{
			endpoint.x=NumOfX-1;
		}
		if(endpoint.y>NumOfY-1)
		{
			endpoint.y=NumOfY-1;
		}



		route=new Vector2[NumOfTiles];

		// On reaching the waypoint the targets swap; on reaching the destination rlength takes the
		// step index. If that never happens within NumOfTiles steps, rlength stays 0 and is
		// replaced below.
		route[0]=startpoint;
		for(int i=1;i<NumOfTiles;i++)
		{
			route[i]=nextpointfinder(i-1);

			if(route[i]==endpoint && parsepoint == 2)
			{
				rlength=i;
				break;
			}
			else if(route[i]==endpoint && parsepoint == 1)
			{
				Vector2 ob = endpoint;
				endpoint = temppoint;
				temppoint = ob;
				parsepoint++;
			}
		}
		for(int i=0;i<rlength;i++)
		{
			if(route[i].x>NumOfX-1)
			{
				route[i].x=NumOfX-1;
			}
			if(route[i].x<0)
			{
				route[i].x=0;
			}
			if(route[i].y>NumOfY-1)
			{
				route[i].y=NumOfY-1;
			}
			if(route[i].y<0)
			{
				route[i].y=0;
			}
		}

		// An out-and-back step (route[i] equals route[i-2]) is dropped by shifting the rest two
		// places left; rlength is not reduced.
		for(int i = 2;i<rlength;i++)
		{
			if(route[i]==route[i-2])
			{
				for(int j = i-2;j < rlength-2; j++)
				{
					route[j]=route[j+2];
				}
			}
		}					    
		if(rlength == 0)
		{
			rlength = NumOfTiles;
		}
		goodfootprints = new GameObject[NumOfTiles];
		badfootprints = new GameObject[2];
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.P))
		{
			Time.timeScale=0;
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().pause=true;
		}


		// Reaching endpoint sets num to -1 so the increment leaves 0 for the player phase; an
		// exception in this step, such as reading past route, also switches phases.
		if(lasttime==-1 || Time.time-lasttime>0.5F)
		{
			if(num<=rlength && computer)
			{
				try
				{

					lasttime=Time.time;
					Vector2 pos1 = tiles[(int)(route[num].x),(int)(route[num].y)].GetComponent<OTSprite>().position;
					Placefootprint(pos1,findrotation(),"GuardFootstep",new Vector2(sizex/2.7f,sizey/1.3f));
					if(route[num]==endpoint)
					{
						playstart=true;
						computer =false;
						footnum=0;
						num=-1;
					}
					num++;
				}
				catch
				{
					playstart=true;
					computer =false;
					footnum=0;
					num=-1;
				}
			}
		}

		if(playstart && !GameObject.Find("PauseMenu").GetComponent<PauseMenu>().pause)
		{
			Record+=Time.deltaTime;


			if(num==0)
			{
				Removefootprint();
				footnum  = 0;
				Vector2 pos2 = tiles[(int)(route[num].x),(int)(route[num].y)].GetComponent<OTSprite>().position;
				Placefootprint(pos2,findrotation(),"PlayerFootstep",new Vector2(sizex/2.7f,sizey/1.3f));
				num++;
			}
			// A pick counts only if it names a tile touching, diagonals included, the last correct
			// tile; otherwise input stays and is checked again next frame.
			if(input != string.Empty)
			{
				Vector2 check = FindTileFromName(input);
				
				if(check != new Vector2(-1,-1) && isneighbor2(check,route[num-1]))
				{
					Vector2 pos3 = tiles[(int)(check.x),(int)(check.y)].GetComponent<OTSprite>().position;
					// Rotation follows the expected tile route[num], not the picked one.
					Placefootprint(pos3,findrotation(),"PlayerFootstep",new Vector2(sizex/2.7f,sizey/1.3f));

					input=string.Empty;
					
					// Wrong tile: under 1 health loses the round; otherwise one point is taken and
					// the print just placed is destroyed.
					if(check!=route[num])
					{
						if(Camera.mainCamera.GetComponentInChildren<HUD>().health<1)
						{
							GameObject.Find("PauseMenu").GetComponent<PauseMenu>().lose=true;
							playstart=false;
							Time.timeScale=0;
						}
						else
						{
							Camera.mainCamera.GetComponentInChildren<HUD>().health-=1;
							Destroy(goodfootprints[footnum-=1].gameObject);
						}
					}
					else
					{
						if(route[num]==endpoint)
						{
							win();
							playstart=false;
							Time.timeScale=0;
						}
						num++;
					}
					
				} 
			}
		}
	}
	void win() {
		GameObject.Find("SaveManager").GetComponent<DataSOurce>().tempvault1= GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesVault[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index];
		GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesVault[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] = Record; 
		GameObject.Find("PauseMenu").GetComponent<PauseMenu>().proceed = true;
	}
	Vector2 FindTileFromName(string name)
	{
		for(int i = 0; i < NumOfX; i++)
		{
			for(int j = 0; j < NumOfY ;j++)
			{
				if(tiles[i,j].name == name)
				{
					return new Vector2(i,j);
				}
			}
		}
		return new Vector2(-1,-1);
	}
	/// <summary>
	/// With two guard prints present the oldest goes first, so at most two show. A new print gets
	/// frame 6 or 4 when the previous shows frame 5 or 3.
	/// </summary>
	void Placefootprint(Vector2 position , float rotation , string nameoffootprint , Vector2 size)
	{
		if( footnum>1 && nameoffootprint == "GuardFootstep")
		{
			Removefootprint();
		}
		if(nameoffootprint=="GuardFootstep")
		{
			badfootprints[footnum] = OT.CreateObject(nameoffootprint);
			badfootprints[footnum].GetComponent<OTSprite>().size = size;
			badfootprints[footnum].GetComponent<OTSprite>().position=position;
			badfootprints[footnum].GetComponent<OTSprite>().rotation=rotation;
			if(footnum>0 && badfootprints[footnum-1].GetComponent<OTSprite>().frameIndex == 5)
			{
				badfootprints[footnum].GetComponent<OTSprite>().frameIndex=6;
			}
			footnum++;
		}
		if(nameoffootprint=="PlayerFootstep")
		{
			goodfootprints[footnum] = OT.CreateObject(nameoffootprint);
			goodfootprints[footnum].GetComponent<OTSprite>().size = size;
			goodfootprints[footnum].GetComponent<OTSprite>().position=position;
			goodfootprints[footnum].GetComponent<OTSprite>().rotation=rotation;
			if(footnum>0 && goodfootprints[footnum-1].GetComponent<OTSprite>().frameIndex == 3)
			{
				goodfootprints[footnum].GetComponent<OTSprite>().frameIndex=4;
			}
			footnum++;
		}
	}
	/// <summary>
	/// Degrees from entry and exit direction: straight +y 0, -x 90, -y 180, +x 270, turns the
	/// diagonal between; entering by -x and leaving by -y gives 135. The first tile uses only the
	/// next tile, the endpoint only the previous.
	/// </summary>
	float findrotation()
	{
		float rot = 0f; 
		if(num!=0 && route[num]!=endpoint)
		{
			if(route[num-1].x > route[num].x)
			{
				if(route[num+1].x<route[num].x)
				{
					rot = 90;
				}
				else if(route[num+1].y<route[num].y)
				{
					rot = 135;
				}
				else
				{
					rot = 45;
				}
			}
			else if(route[num-1].x < route[num].x)
			{
				if(route[num+1].x>route[num].x)
				{
					rot = 270;
				}
				else if(route[num+1].y<route[num].y)
				{
					rot = 225;
				}
				else
				{
					rot = 315;
				}
			}
			else if(route[num-1].y > route[num].y)
			{
				if(route[num+1].y<route[num].y)
				{
					rot = 180;
				}
				else if(route[num+1].x<route[num].x)
				{
					rot = 135;
				}
				else
				{
					rot = 225;
				}
			}
			else if(route[num-1].y < route[num].y)
			{
				if(route[num+1].y>route[num].y)
				{
					rot = 0;
				}
				else if(route[num+1].x<route[num].x)
				{
					rot = 45;
				}
				else
				{
					rot = 315;
				}	
			}
		}
		else if(num == 0)
		{
			if(route[num+1].x<route[num].x)
			{
				rot=90;
			}
			else if(route[num+1].y>route[num].y)
			{
				rot=0;
			}
			else if(route[num+1].y<route[num].y)
			{
				rot=180;
			}
			else if(route[num+1].x>route[num].x)
			{
				rot=270;
			}
		}
		else if(route[num] == endpoint)
		{
			if(route[num-1].x>route[num].x)
			{
				rot=90;
			}
			else if(route[num-1].y<route[num].y)
			{
				rot=0;
			}
			else if(route[num-1].y>route[num].y)
			{
				rot=180;
			}
			else if(route[num-1].x<route[num].x)
			{
				rot=270;
			}
		}
		
		return rot; 
	}
	void Removefootprint()
	{
		Destroy(badfootprints[0].gameObject);
		badfootprints[0]=badfootprints[1];
		footnum-=1;
	}
	/// <summary>
	/// Returns endpoint when orthogonally adjacent, else one step along the axis with more distance
	/// left (x on a tie), switching axis at the grid edge; from (0,1) toward (2,3) it steps to
	/// (1,1).
	/// </summary>
	Vector2 nextpointfinder(int i)
	{
		// For i 0 there is no previous tile, and no step can equal this value.
		Vector2 temp = new Vector2(-100,-100);

		if(i>=1)
		{
			temp = route[i-1];
		}

		if(isneighbor(route[i],endpoint))
		{
			return endpoint;
		}
		
		int xadd =0;
		int yadd =0;
		if(Mathf.Abs(endpoint.x-route[i].x) >= Mathf.Abs(endpoint.y-route[i].y))
		{
			if(endpoint.x > route[i].x && route[i].x < NumOfX-1)
			{
				xadd=1;
			}
			else if(endpoint.x < route[i].x && route[i].x>0)
			{
				xadd=-1;
			}
			else if(endpoint.y > route[i].y && route[i].y < NumOfY-1)
			{
				yadd=1;
			}
			else if(endpoint.y < route[i].y && route[i].y>0)
			{
				yadd=-1;
			}
		}
		else
		{
			if(endpoint.y > route[i].y && route[i].y < NumOfY-1)
			{
				yadd=1;
			}
			else if(endpoint.y < route[i].y && route[i].y>0)
			{
				yadd=-1;
			}
			else if(endpoint.x > route[i].x && route[i].x < NumOfX-1)
			{
				xadd=1;
			}
			else if(endpoint.x < route[i].x && route[i].x>0)
			{
				xadd=-1;
			}
		}
		// A step back onto the previous tile is re-chosen by whether route[i] is on a corner, a
		// side, the top or bottom, or inside; the counter stops the loop after 301 passes.
		int weigth_count = 0;
		while(new Vector2(route[i].x+xadd,route[i].y+yadd)==temp && weigth_count<=300)
		{
			weigth_count++;
			if(route[i].x == NumOfX-1 || route[i].x==0)
			{
				if(route[i].y == NumOfY-1 || route[i].y==0)
				{
					if(endpoint.x > route[i].x && route[i].x < NumOfX-1)
					{
						xadd=1;
					}
					else if(endpoint.x < route[i].x && route[i].x>0)
					{
						xadd=-1;
					}
				}
				else
				{
					if(endpoint.y > route[i].y && route[i].y<NumOfY-1)
					{
						yadd=1;
					}
					else if(endpoint.y < route[i].y && route[i].y>0)
					{
						yadd=-1;
					}
				}
			}
			else if(route[i].y == NumOfY-1 || route[i].y == 0)
			{
				if(endpoint.y > route[i].y && route[i].y<NumOfY-1)
				{
					yadd=1;
				}
				else if(endpoint.y < route[i].y && route[i].y>0)
				{
					yadd=-1;
				}
			}
			else
			{
				if(endpoint.x > route[i].x && route[i].x < NumOfX-1)
				{
					xadd=1;
				}
				else if(endpoint.x < route[i].x && route[i].x>0)
				{
					xadd=-1;
				}
			}
		}
		return new Vector2(route[i].x+xadd,route[i].y+yadd);
		
	}
	/// <summary>
	/// Walks the border: left column, top row, right column, bottom row, clamped. On 6 by 4: 0–3
	/// give (0,a), 4–8 give (a-3,3), 9–11 give (5,a-8), 12 and up give (a-11,0), clamped at x 5.
	/// </summary>
	Vector2 startpointfinder(int a)
	{
		int x=0,y=0;
		if(a>2*NumOfY+NumOfX-3)
		{
			y=0;
			x=a-(2*NumOfY+NumOfX-3);
		}
		else if(a>NumOfY+NumOfX-2)
		{
			x=NumOfX-1;
			y=a-(NumOfY+NumOfX-2);
		}
		else if(a>NumOfY-1)
		{
			y=NumOfY-1;
			x=a-(NumOfY-1);
		}
		else
		{
			x=0;
			y=a;
		}
		
		if(x>NumOfX-1)
		{
			x=NumOfX-1;
		}
		if(x<0)
		{
			x=0;
		} 
		if(y>NumOfY-1)
		{
			y=NumOfY-1;
		}
		if(y<0)
		{
			y=0;
		}
		return new Vector2(x,y);
	}
	bool isneighbor(Vector2 a,Vector2 b)
	{
		if((Mathf.Abs(a.x-b.x)==1 && a.y==b.y) || (Mathf.Abs(a.y-b.y)==1 && a.x==b.x))
		{
			return true;
		}
		return false;
	}
	bool isneighbor2(Vector2 a,Vector2 b)
	{
		if((Mathf.Abs(a.x-b.x)==1 && a.y==b.y) || (Mathf.Abs(a.y-b.y)==1 && a.x==b.x) || (Mathf.Abs(a.y-b.y)==1 && Mathf.Abs(a.x-b.x)==1))
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Midpoint along the longer axis, placed on the edge away from start on the other axis; with 4
	/// rows, start (0,1) and destination (5,2) give (2,4), clamped to (2,3).
	/// </summary>
	Vector2 FindMediumPoint()
	{
		int x;int y;


		if(Mathf.Abs(startpoint.x-endpoint.x) >= Mathf.Abs(startpoint.y-endpoint.y))
		{
			x=(int)((startpoint.x+endpoint.x)/2);
			if(startpoint.y <(NumOfY/2f))
			{
				y=NumOfY;
			}
			else
			{
				y=0;
			}
		}
		else
		{
			y=(int)((startpoint.y+endpoint.y)/2);
			if(startpoint.x<(NumOfX/2F))
			{
				x=NumOfX;
			}
			else
			{
				x=0;
			}
		}
		return new Vector2(x,y);
	}
}
