/*
 * Static helpers that size GUITextures against a reference page width. buttoncalculations runs
 * four steps in order, each reading the static result of the one before, and callers read ydashval
 * and zval straight afterwards.
 */
using UnityEngine;

public class guiControl : MonoBehaviour {
	public static float zval;
	public static float xval;
	public static float xdashval;
	public static float ydashval;
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;
	
	//--------stretch calculations for guitextures under canvas stretch to fill-------
	public static void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}
	
	public static void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = (buttonwidth*minscreen) / pageres;
	}
	
	public static void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/xdashval;
	}
	
	public static void zfun()
	{
		zval = xval*ydashval;
	}
	
	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		// The net effect is that ydashval is pageres / width and zval is pageres / height, so
		// minscreen cancels out. For a 128 by 64 texture at 1280, ydashval is 10 and zval is 20.
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
