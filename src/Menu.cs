/*
 * Finds CanvasMenuWindow in Start, then shows or hides the menu by enabling or disabling its
 * Canvas.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

    private GameObject MenuW ; 

	// Use this for initialization
	void Start () {
		MenuW = GameObject.Find("CanvasMenuWindow");
	}
	
	private void OpenToolWindow()
	{
		MenuW.GetComponent<Canvas>().enabled = true;
	}
	
	private void CloseToolWindow()
	{
		MenuW.GetComponent<Canvas>().enabled = false;
	}
}
