/*
 * Acts as the transition scene between mission select and a mission. Start shows a menu ad when
 * the ads manager exists and fades and scales the full-screen menuBg backdrop. Update polls the
 * streaming progress of the scene named in levelName, and once it reads 1 a coroutine waits two
 * seconds and loads that scene.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public static int getLevelName;
	/// <summary>
	/// Defaults to this scene's own name; MissionSelectPage1 sets it to a name from "level1" to
	/// "level12" before loading the Loading scene, and wait loads whatever it holds.
	/// </summary>
	public static string levelName="Loading";
	private GUITexture bgtexture;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private GUITexture loadingtext;
	private GUITexture title;
	private GUITexture TxtThree;
	private GUITexture backBtn;
	private GUITexture homeBtn;
	private GUITexture continueBtn;
	private GUITexture moregameBtn;
	private GUITexture bloodTitlePage;
	private GUITexture menuBg;
	private GUITexture menuScreenButtonStrip;
	private GUITexture downStrip;
	private float min = 0;
	private float angle =10.0f;
	private Vector2 deltaPivot =  Vector2.zero;
	private Vector3 _homePos = new Vector3(0.0f,0.9f,6.0f);
	private Vector3 _backPos = new Vector3(0.0f,0.0f,5.0f);
	private Vector3 _moreGamesPos = new Vector3(0.865f,0.91f,10.0f);
	private Vector3 _continuePos = new Vector3(0.82f,0.0f,5.0f);
	private Vector3 _wheelPos = new Vector3(0.4f,1.2f,6.0f);
	// Use this for initialization
	void Start () {
		if(OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
		menuBg = GameObject.Find("menuBg").guiTexture;

		menuBg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		iTween.FadeTo(menuBg.gameObject,iTween.Hash("alpha",1,"time",0.8f,"delay",0.1,"easetype","easeOutQuint"));
		iTween.ScaleTo(menuBg.gameObject,iTween.Hash("x",0,"y",0,"time",0.8f,"delay",0.1,"easetype","easeOutQuint"));

	}
	
	// Update is called once per frame
	void Update () {
		angle += 100 * Time.deltaTime;
		float progress = Application.GetStreamProgressForLevel(levelName);
		if(min <= progress)
		{
			min++;
		}
		// Progress runs from 0 to 1 and reaches 1 only when the scene can be loaded, so only then
		// is the delayed load started.
		if(Application.GetStreamProgressForLevel(levelName) == 1) {
			StartCoroutine(wait());
		}
		if(Input.GetMouseButtonDown(0))
		{
			MovingControls(Input.mousePosition);
		}
	}
	void MovingControls(Vector2 position)
	{
	}

	void OnGUI () {
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		GUI.matrix = svMat;
		// restore matrix
	
	}
	IEnumerator wait() {
		yield return new WaitForSeconds(2);
		Application.LoadLevel(levelName);
	}

}
