/*
 * Drives one country on the map: a locked country shows a lock sprite, and setting `unlocked`
 * later frees it and its child cities and asks the SaveManager's DataSOurce to update countries.
 * Targeting is shared through the grandparent MapBehaviour's `childact`, which holds the name of
 * the one shown sibling, so targeting this country clears the previous one's flag before fading
 * this country and its cities in.
 */
using UnityEngine;

public class CountryBehaviour : MonoBehaviour
{
	public bool locked = true;
	private OTSprite sprite;
	public bool targeted = false;
	/// <summary>
	/// Set from outside to request unlocking; Update acts on it only while `locked` is still true,
	/// so the work runs once.
	/// </summary>
	public bool unlocked = false;
	
	private GameObject locker;
	
	void Start ()
	{
		
		sprite = this.transform.GetComponent<OTSprite> ();
		
		if (this.locked) {	
			
			locker = OT.CreateObject ("lock");
			locker.transform.position = new Vector3 (transform.position.x, transform.position.y, locker.transform.position.z);
			// The lock is placed at the country's x and y, keeping its own z, and its depth is set
			// three less than the country sprite's.
			locker.GetComponent<OTSprite> ().depth = GetComponent<OTSprite> ().depth - 3;
		} else {
			
			locker = null;
			// Assumes every child carries a CitiesBehaviour, otherwise this throws.
			for (int i = 0; i < transform.GetChildCount(); i ++) {
				transform.GetChild(i).GetComponent<CitiesBehaviour>().locked = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (unlocked == true && locked == true) {
			locked = false;
			for (int i = 0; i < transform.GetChildCount(); i ++) {
				transform.GetChild(i).GetComponent<CitiesBehaviour>().locked = false;
			}
			if (locker != null){
				Destroy (locker);
			}
			// Runs once per unlock, after the lock is gone.
			GameObject.Find ("SaveManager").GetComponent<DataSOurce> ().updatecountries = true;
		}
		
		if (targeted)
		{
			
			// The alpha check makes this block run only on the frame the targeted state changes,
			// not every frame.
			if (sprite.alpha != 1) {
				
				
				// An empty `childact` means no country is shown yet; otherwise the sibling with
				// that name is found under the same parent and untargeted, so it hides itself on
				// its next Update.
				if (transform.parent.transform.parent.GetComponent<MapBehaviour>().childact != string.Empty) {
					transform.parent.FindChild(transform.parent.transform.parent.GetComponent<MapBehaviour>().childact).GetComponent<CountryBehaviour>().targeted = false;
				}
				
				transform.parent.transform.parent.GetComponent<MapBehaviour>().childact = name;
				
				int cnt = transform.GetChildCount ();
				
				for (int i = 0; i < cnt; i ++) {
					
					transform.GetChild (i).GetComponent<OTSprite> ().alpha = 1;
					
				}
				sprite.alpha = 1;
			}
		
		}
		else
		{
			if(sprite.alpha != 0)
			{
				
				// Only the country named in `childact` clears it, so an untargeted country never
				// wipes another's claim.
				if (transform.parent.transform.parent.GetComponent<MapBehaviour>().childact == name){
				transform.parent.transform.parent.GetComponent<MapBehaviour>().childact = string.Empty;
				}
				
				int cnt = transform.GetChildCount();
				
				for (int i = 0; i < cnt; i++)
				{
					transform.GetChild (i).GetComponent<OTSprite>().alpha = 0;
				}
				
				sprite.alpha = 0;
			}
			
		}
		
		
	
	}
}
