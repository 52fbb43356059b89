/*
 * Fills a tall level with wall pieces, coins and line objects, then spawns falling pots near the
 * player. Pieces go in bands up the world height, and no two pieces in a row share a type. Every
 * 151st frame a pot may appear above the player, until potsnum pots exist.
 */
using UnityEngine;

public class WallBehaviour : MonoBehaviour {
	public OTContainer wallcont;
	public GameObject player;
	int maxnum;
	int prev=5;
	public int potsnum = 2;
	public int coinscount = 10;
	public int curpot=0;
	public int framecounter=0;
	private GameObject Coin;
	void Start () 
	{
		// Band count from world height; 6300 gives (6300-300)/600 = 10 bands of 630, piece i
		// landing between 630i and 630i+315.
		maxnum = (int)((OT.view.worldBounds.height-300)/600);
		Initiallize();

		PutLines();
	}

	void Update () 
	{
		if(framecounter>=150)
		{
			// Random.Range(0,100) > 50 passes for 51–99, a 49 in 100 chance per check.
			if(curpot < potsnum && Random.Range(0,100)>50)
			{
				GameObject pot = OT.CreateObject("Pot");
				pot.transform.position = new Vector3(player.transform.position.x+ Random.Range(-150,150),player.transform.position.y+Random.Range(600,3000),pot.transform.position.z);
				curpot++;
				pot.GetComponent<OTAnimatingSprite>().animationFrameset = "Fall";
				pot.GetComponent<OTAnimatingSprite>().numberOfPlays = -1;
				pot.GetComponent<OTAnimatingSprite>().looping = true;
				pot.GetComponent<OTAnimatingSprite>().destroyWhenFinished = false;
				pot.name = "Pot-"+curpot.ToString();
			}
			framecounter = 0;
		}
		else
		{
			framecounter++;
		}
	}
	void PutLines()
	{
		int k =0 ;
		while(k<OT.view.worldBounds.height/1130f-1 )
		{
			addwall(0f,567+(k)*1134,"line",k);
			k++;
		}
	}
	void Initiallize()
	{
		int type,i=0;

		for(i = 0;i<maxnum-1;i++)
		{
			type=Random.Range(0,3);

			// prev starts at 5, outside 0–2, so the first type is accepted at once.
			while(prev==type)
			{
				type=Random.Range(0,3);
			}
			prev = type;
			if(type == 0)
				addwall(recalc(Random.Range(-350,350),type),Random.Range(OT.view.worldBounds.height/(2*maxnum)*(2*i),OT.view.worldBounds.height/(2*maxnum)*(2*i+1)),"balcony",i);
			else if(type == 1)
				addwall(recalc(Random.Range(-400,400),type),Random.Range(OT.view.worldBounds.height/(2*maxnum)*(2*i),OT.view.worldBounds.height/(2*maxnum)*(2*i+1)),"window",i);
			else if(type == 2)
				addwall(recalc(Random.Range(-380,380),type),Random.Range(OT.view.worldBounds.height/(2*maxnum)*(2*i),OT.view.worldBounds.height/(2*maxnum)*(2*i+1)),"bricks",i);
		}

		for(i=0;i<coinscount;i++)
		{
			Coin = OT.CreateObject("Coin");
			Coin.transform.position = new Vector3(Random.Range(-450,450),i*(OT.view.worldBounds.yMax-OT.view.worldBounds.yMin)/coinscount+ Random.Range(-300,300),-2);
			Coin.name = "Coin-" + i.ToString();
		}
	}
	float recalc(float x , int who)
	{
		return x;
	}
	void addwall(float x, float y ,string pref,int i)
	{
		GameObject wall= OT.CreateObject(pref);
		wall.transform.position=new Vector3(x,y,2f);
		wall.name = pref + "-" + i.ToString();
	}
}
