/*
 * Scatters Krounos, hole and coin sprites across the world width at start, spacing each kind
 * evenly over (xMax - xMin - 1000) divided by its count.
 */
using UnityEngine;

public class Decoration : MonoBehaviour {
	GameObject krounos,Hole,Coin;
	public int krounoicount =4;
	public int holecount =5;
	public int coinscount =10;
	
	
	// Use this for initialization
	void Start ()
	{
		// Runs krounoicount+1 times; with xMin 0, xMax 5000 and count 4 the step is 1000, giving x
		// = 1000 to 5000.
		for (int i = 1; i <= krounoicount+1; i++)
		{
			krounos = OT.CreateObject("Krounos");
			krounos.transform.position = new Vector3(i * (OT.view.worldBounds.xMax - (OT.view.worldBounds.xMin+1000))/krounoicount, OT.view.worldBounds.yMin+55, -2);
		}

		for (int i = 1; i <= holecount; i++)
		{
			Hole = OT.CreateObject("Hole");
			// The integer Random.Range gives a jitter from -300 to 299.
			Hole.transform.position = new Vector3(i * (OT.view.worldBounds.xMax - (OT.view.worldBounds.xMin+1000))/holecount+ Random.Range(-300,300), Hole.transform.position.y, -2);
			Hole.name = "Hole-" + i.ToString();
		}
		for (int k = 1; k < coinscount+1; k++)
		{
			Coin = OT.CreateObject("Coin");
			// Coins also get a random height from -300 to 149.
			Coin.transform.position = new Vector3(k * (OT.view.worldBounds.xMax - (OT.view.worldBounds.xMin+1000))/coinscount+ Random.Range(-300,300), Random.Range(-300,150), -2);
			Coin.name = "Coin-" + k.ToString();
		}
		
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
