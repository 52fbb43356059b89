/*
 * Scatters forest obstacles and coins across the level at start, creating each named object
 * through OT.
 */
using UnityEngine;

public class ForrestInit : MonoBehaviour {
	public int treecount=9;
	public int rockcount=3;
	public int trunkcount=3;
	public int trapcount=5;
	public int coinscount=10;
	
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < treecount; i++)
		{
			GameObject Tree = OT.CreateObject("Tree"); 
			Tree.name = "Tree-" + i.ToString(); 
			// With W = xMax - 500 split into one segment per object, each tree lands in the second
			// sixth of its segment, and rocks, trunks and traps take later sixths, so kinds do not
			// overlap when counts match. Example: W = 9000 and 9 trees give tree 0 an x between
			// about 167 and 333.
			Tree.transform.position = new Vector3(Random.Range((6*i+1)*(OT.view.worldBounds.xMax - 500)/(6*treecount),(6*i+2)*(OT.view.worldBounds.xMax - 500)/(6*treecount)), 40, 2); 
		}
		
		for (int i = 0; i < rockcount; i++)
		{
			GameObject Rock = OT.CreateObject("Rock"); 
			Rock.name = "Rock-" + i.ToString(); 
			Rock.transform.position = new Vector3(Random.Range((6*i+2)*(OT.view.worldBounds.xMax - 500)/(6*rockcount),(6*i+3)*(OT.view.worldBounds.xMax - 500)/(6*rockcount)), -300, -3);
		}
		
		for (int i = 0; i < trunkcount; i++)
		{
			GameObject Trunk = OT.CreateObject("Trunk");
			Trunk.name = "Trunk-" + i.ToString(); 
			Trunk.transform.position = new Vector3(Random.Range((6*i+3)*(OT.view.worldBounds.xMax - 500)/(6*trunkcount),(6*i+4)*(OT.view.worldBounds.xMax - 500)/(6*trunkcount)), -340, -3);
		}
		
		for (int i = 0; i < trapcount; i++)
		{
			GameObject Trap = OT.CreateObject("Trap"); 
			Trap.name = "Trap-" + i.ToString();
			Trap.transform.position = new Vector3(Random.Range((6*i+4)*(OT.view.worldBounds.xMax - 500)/(6*trapcount),(6*i+6)*(OT.view.worldBounds.xMax - 500)/(6*trapcount)), -360, -15);
		}
		
		for (int i = 0; i < coinscount; i++)
		{
			GameObject Coin = OT.CreateObject ("Coin");
			// Coins are spaced evenly over the full view width, then shifted by up to 300 in x,
			// with y between -300 and 150.
			Coin.transform.position = new Vector3 (i * (OT.view.worldBounds.xMax - OT.view.worldBounds.xMin) / coinscount + Random.Range (-300, 300), Random.Range (-300, 150), -2);
			Coin.name = "Coin-" + i.ToString ();
		}
		
		
		
	}
	
}
