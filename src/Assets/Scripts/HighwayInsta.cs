/*
 * Spawns coins across the highway at start, then adds civilian cars one at a time while the player
 * is below the top region of the world.
 */
using UnityEngine;

public class HighwayInsta : MonoBehaviour {

	public int Curcivil;
	public int Maxcivil=5;
	private GameObject civil;
	
	public int coinscount=10;
	private GameObject Coin;
	private int counter=0;
	
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<coinscount;i++)
		{
			Coin=OT.CreateObject("Coin");
			// Random.Range(-1,2) with ints returns -1, 0 or 1, so each coin lands in one of three
			// lanes 270 units apart. The coins are spaced evenly up the world height, with up to
			// 300 units of jitter.
			Coin.transform.position=new Vector3(270*Random.Range(-1,2),i*(OT.view.worldBounds.yMax-OT.view.worldBounds.yMin)/coinscount+Random.Range(-300,300),-2);
			Coin.GetComponent<OTSprite>().depth=-2;
			Coin.name="Coin-"+i.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Maxcivil>Curcivil&&counter>=20)
		{
		Vector3 playerpos=GameObject.Find("Character").transform.position;
		if(playerpos.y<=OT.view.worldBounds.yMax-1000)
		{
		civil=OT.CreateObject("civilian");
		civil.transform.position=new Vector3((Random.Range(1,4)-2)*270,Random.Range(GameObject.Find("Character").transform.position.y+550f,OT.view.worldBounds.yMax-((Curcivil+1)*((GameObject.Find("Character").transform.position.y+550f)/Maxcivil))+GameObject.Find("Character").transform.position.y+550f),0);
		civil.GetComponent<Civiliancar>().curlane=(int)civil.transform.position.x/270;
		civil.name="civil-"+Curcivil.ToString();
		Curcivil++;
		}	
		
		}
		counter++;
	}
}
