/*
 * Starts loading the menu scene. While it loads, the third child's texture grows as a bar 0.01
 * wider each frame and wraps back after reaching full width.
 */
using UnityEngine;

public class LoadBehaviour : MonoBehaviour {
	private GUITexture tex;
    private float x;
    private void Start () 
	{
		tex = transform.GetChild(2).GetComponent<GUITexture>();
        Application.LoadLevel("Menutest");
        x = 0.01f;
	}

    private void Update()
    {
            if (Application.isLoadingLevel)
            {
                x += 0.01f;
                tex.transform.localScale = new Vector3(x, 0.05f, 1);
                if (x >= 1)
                {
                    x = 0.01f;
                }
            }
        
        }

}
