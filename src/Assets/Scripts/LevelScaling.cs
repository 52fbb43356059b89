/*
 * Scales a scene's length and contents to the player's progress. Awake waits for the save manager,
 * turns its completed mission count into a level, then chooses a tile size and offsets based on
 * the loaded scene name. For the scrolling scenes it derives a tile count and an end-line
 * coordinate from the level, lays out extra track tiles, moves the end line and multiplies spawn
 * counts on camera components. The two vault scenes only set a size from the level. All fields are
 * filled in Awake before any helper reads them.
 */
using UnityEngine;

public class LevelScaling : MonoBehaviour
{

	public int Level;
	private GameObject savemanager;
	private int loadedlevel;
	private int tilenumber;
	private float initialposition;
	private float nexttile;
	private float tilesize;
	private float endlineposition;
	
	// Use this for initialization
	void Awake ()
    {
        // Repeats the lookup until an object named SaveManager exists, because the level cannot be
        // computed without it.
        do
        {
            savemanager = GameObject.Find("SaveManager");
        }
        while (savemanager == false);
		Level = DetermineLevel(savemanager.GetComponent<DataSOurce>().MissionsCompleted);
		if (Application.loadedLevelName == "Town" || Application.loadedLevelName == "forrest")
        {
            loadedlevel = 1;
			tilesize = 17280f;
            initialposition = 8120f;
            nexttile = 25400f;
            // The tile count must come first: DetermineEndLine reads it along with tilesize and
            // loadedlevel, and SetSettings1 reads all of them.
            tilenumber = DetermineTilenumber1(Level);
			endlineposition = DetermineEndLine(Level, tilenumber, DetermineTilenumber1);
            SetSettings1();
        }
        else if (Application.loadedLevelName == "Wall")
        {
            loadedlevel = 2;
			tilesize = 3390f;
            initialposition = 0;
            nexttile = 3390;
            tilenumber = DetermineTilenumber2(Level);
			endlineposition = DetermineEndLine(Level, tilenumber, DetermineTilenumber2);
            SetSettings2();
	    }
		else if (Application.loadedLevelName == "Highway")
        {
            loadedlevel = 3;
			tilesize = 16384f;
            initialposition = 3680;
            nexttile = 12552;
            tilenumber = DetermineTilenumber3(Level);
			endlineposition = DetermineEndLine(Level, tilenumber, DetermineTilenumber3);
            SetSettings3();
        }

		else if (Application.loadedLevelName == "Vault1")
		{			
			loadedlevel = 4;
			SetSettings4();
		}
		
		else if (Application.loadedLevelName == "Vault2")
		{
			loadedlevel = 5;
			SetSettings5();
		}
	}
	void SetSettings1()
    {
        // The base tile plus tilenumber extra tiles give tilenumber+1 tiles, so spawn caps are
        // multiplied by that number.
        Camera.mainCamera.GetComponent<BadGuysInstaniate>().MaxBadGuys *= tilenumber+1;
        for (int i = 1; i <= tilenumber + 1; i++)
        {

            GameObject track = OT.CreateObject("Track Tile");
            // Tiles start one step past initialposition. In Town, 8120 + 17280*i puts tile 1 at
            // 25400 and tile 2 at 42680.
            track.transform.position = new Vector3(initialposition + (nexttile - initialposition) * i, 0, 0);
            
        }
		GameObject.Find("endline").transform.position = new Vector3(endlineposition, 0, 0);
		if (Application.loadedLevelName == "Town")
        {
			Camera.mainCamera.GetComponent<Decoration>().coinscount *= tilenumber+1;
			Camera.mainCamera.GetComponent<Decoration>().krounoicount *= tilenumber+1;
			Camera.mainCamera.GetComponent<Decoration>().holecount *= tilenumber+1;
		}
		else
		{
			Camera.mainCamera.GetComponent<ForrestInit>().coinscount *= tilenumber+1;
			Camera.mainCamera.GetComponent<ForrestInit>().rockcount *= tilenumber+1;
			Camera.mainCamera.GetComponent<ForrestInit>().treecount *= tilenumber+1;
			Camera.mainCamera.GetComponent<ForrestInit>().trapcount *= tilenumber+1;
			Camera.mainCamera.GetComponent<ForrestInit>().trunkcount *= tilenumber+1;
		}
        // Widens the camera's world bounds to reach 100 units past the end line.
        OT.view.worldBounds = new Rect(OT.view.worldBounds.xMin, OT.view.worldBounds.yMin, endlineposition - OT.view.worldBounds.xMin + 100f, OT.view.worldBounds.height);
	}
	void SetSettings2()
    {
        for (int i = 1; i <= tilenumber + 1; i++)
        {
            GameObject track = OT.CreateObject("TrackTile");
            // Wall stacks its tiles vertically, 3390 apart.
            track.transform.position = new Vector3(0, initialposition + (nexttile - initialposition) * i, 0);
        }
        GameObject.Find("endline").transform.position = new Vector3(0, endlineposition, 0);
		// Coins grow at half rate: a tilenumber of 3 gives (int)1.5 + 1 = 2.
		Camera.mainCamera.GetComponent<WallBehaviour>().coinscount *= (int)(0.5f*tilenumber)+1;
		Camera.mainCamera.GetComponent<WallBehaviour>().potsnum *= tilenumber+1;
		OT.view.worldBounds = new Rect(OT.view.worldBounds.xMin, OT.view.worldBounds.yMin, OT.view.worldBounds.width, endlineposition - OT.view.worldBounds.yMin + 100f);
    }
	void SetSettings3()
    {
		GameObject.Find("endline").transform.position = new Vector3(0, endlineposition, 0);
        for (int i = 1; i <= tilenumber + 1; i++)
        {
            GameObject track = OT.CreateObject("Track Tile");
            track.transform.position = new Vector3(0, initialposition + (nexttile - initialposition) * i, 0);
        }
        Camera.mainCamera.GetComponent<HighwayInsta>().coinscount *= tilenumber+1;
		Camera.mainCamera.GetComponent<HighwayInsta>().Maxcivil *= tilenumber+1;
        OT.view.worldBounds = new Rect(OT.view.worldBounds.xMin, OT.view.worldBounds.yMin, OT.view.worldBounds.width, endlineposition - OT.view.worldBounds.yMin + 100f);
    }
    void SetSettings4()
    {
        // Clamps Level*10 to the range 20..50. Level 1 gives 20, level 3 gives 30, and level 5 or
        // higher gives 50.
        Camera.mainCamera.GetComponent<Vault1Behaviour>().NumOfTiles = Mathf.Min(Mathf.Max(20, Level * 10), 50);
    }
    void SetSettings5()
    {
        // Clamps Level*2 to the range 6..14, so level 5 gives 10.
        GameObject.Find("Mulos").GetComponent<Mulos>().Numbers = Mathf.Min(Mathf.Max(6, Level * 2), 14);
    }
	/// <summary>
	/// The threshold triples at each step. 0-4 missions give level 1, 5-14 give level 2, 15-44 give
	/// level 3, and so on.
	/// </summary>
	int DetermineLevel(int mc)
    {
		int templimit = 5;
		int tlevel = 1;
		while ((mc / templimit) != 0)
        {
			tlevel++;
			templimit *= 3;
		}
		return tlevel;

	}
	/// <summary>
	/// Counts the odd values 3, 5, 7… that are no larger than lvl. Levels 1-2 give 0, 3-4 give 1
	/// and 5-6 give 2, capped at 4.
	/// </summary>
	int DetermineTilenumber1(int lvl)
    {
		int tilenum = 0;
		for (int i = 3; (lvl/i) != 0; i+=2)
        {
			tilenum++;
		}
		return Mathf.Min(tilenum, 4);
	}
    /// <summary>
    /// Steps through even values from 2, so each tile covers two levels starting at level 2, capped
    /// at 5 from level 10.
    /// </summary>
    int DetermineTilenumber2(int lvl)
    {
        int tilenum = 0;
        for (int i = 2; (lvl / i) != 0; i += 2)
        {
            tilenum++;
        }
        return Mathf.Min(tilenum, 5);
    }
	int DetermineTilenumber3(int lvl)
    {
        int tilenum = 0;
        for (int i = 3; (lvl / i) != 0; i += 2)
        {
            tilenum++;
        }
        return Mathf.Min(tilenum, 4);
    }
	/// <summary>
	/// Places the end line at tilenum whole tiles plus a fraction nn/mm of a tile. Here mm-1 is the
	/// number of levels sharing this tile count and nn is lvl's position among them, so later
	/// levels with the same count push the line further. With DetermineTilenumber1, levels 3 and 4
	/// both have 1 tile: level 3 gets 1+1/3 tiles and level 4 gets 1+2/3. A zero count uses exactly
	/// one tile, and 1024 is then subtracted in every case.
	/// </summary>
	float DetermineEndLine(int lvl, int tilenum, System.Func<int, int> tilefunction)
    {
        float line = 0;
        int mm = 1;
        int nn = 1;
        int mlvl = 1;
        if (tilenum != 0)
        {
            line = tilenum * tilesize;
            // Walks mlvl through every level below lvl and through the following levels that keep
            // the same tile count, stopping at lvl+1.
            while (((tilenum == tilefunction(mlvl)) && (mlvl <= lvl + 1)) || (lvl > mlvl))
            {
                if ((tilenum == tilefunction(mlvl)) && (lvl != mlvl))
                {
                    mm += 1;
                }
                else if (tilenum == tilefunction(mlvl))
                {
                    nn = mm;
                    mm += 1;
                }
                mlvl += 1;
            }
            if (lvl != 1)
            {
                line += ((nn) / ((float)mm)) * tilesize;
            }
        }
        else
        {
            line = tilesize;
        }
		if (loadedlevel == 1)
        {
            line -= 1024f;
        }
        else
            line -= 1024f;
        return line;
    }
}
