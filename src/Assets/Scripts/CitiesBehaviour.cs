/*
 * Makes a city sprite on the map clickable, taking its locked flag from the parent
 * CountryBehaviour at Start. On an unlocked city outside MissionMap, the first click marks the
 * country targeted. A later click passes this city's name and description to MapBehaviour on "Map"
 * and stores the name in SaveManager's DataSOurce.
 */
using UnityEngine;

public class CitiesBehaviour : MonoBehaviour {
	public bool locked = true;
	private OTSprite sprite;
	public bool Capital = false;
	public string description;
	GameObject savemanager;
	// Use this for initialization
	void Start () {
		sprite = transform.GetComponent<OTSprite>();
		sprite.registerInput = true;
		sprite.onInput = OnInput;
		locked = transform.parent.GetComponent<CountryBehaviour>().locked;
		// Steps the local scale by 0.005 until the world scale is close to 40.3 by 40.8, so the
		// marker's size does not depend on the parent's scale.
		while (transform.lossyScale.x < 40.3) {
			transform.localScale += new Vector3 (0.005f, 0, 0);
		}
		while (transform.lossyScale.x > 40.3) {
			transform.localScale -= new Vector3 (0.005f, 0, 0);
		}
		while (transform.lossyScale.y >  40.8) {
			transform.localScale -= new Vector3 (0, 0.005f, 0);
		}
		while (transform.lossyScale.y < 40.8) {
			transform.localScale += new Vector3 (0, 0.005f, 0);
		}
		// Repeats Find until it returns a SaveManager object.
		do {
			savemanager = GameObject.Find("SaveManager");
		} while (!savemanager);
	}
	
	// Update is called once per frame
	void Update () {
		if (Capital && !locked) {
			sprite.alpha = 1.0F;
		}
	}
	void OnInput( OTObject owner )
	{
		if (Input.GetMouseButtonDown(0) && !locked && Application.loadedLevelName != "MissionMap") {
				// The first click on any city of a country only targets the country, and clicks
				// after that select this city.
				if(!transform.parent.GetComponent<CountryBehaviour>().targeted)
				{
					transform.parent.GetComponent<CountryBehaviour>().targeted = true;
				}
				else {
				GameObject.Find("Map").GetComponent<MapBehaviour>().oncity = true;
				GameObject.Find("Map").GetComponent<MapBehaviour>().cityact = this.name;
				GameObject.Find("Map").GetComponent<MapBehaviour>().description = description;
				savemanager.GetComponent<DataSOurce>().city = this.name;
			}
		}
	}
}
