/*
 * Drives the mission select screen. It sizes its buttons and mission cards for the current screen,
 * and on each click it scrolls the Levels strip one mission, tracking the shown mission in
 * clickCount. Each frame, the saved count of unlocked missions decides whether the lock or the
 * start button shows, and which title image is used. Starting an open mission stores its scene
 * name in Loading.levelName and loads the Loading scene, which then loads that mission.
 */
using UnityEngine;

public class MissionSelectPage1 : MonoBehaviour {
	private GUITexture backBtn;
	private GUITexture ScrollNextBtn;
	private GUITexture BTN_Start;
	private GUITexture targetToKillText;
	GUITexture targetToKillNumber;
	public Texture[] targetToKillCount ;
	private GUITexture mGamesBtn;
	private GUITexture screw;
	private GUITexture ScrollPrewBtn;
	private GUITexture Bg;
	private GUITexture title;
	private GUITexture boardBg;
	private GUITexture M1;
	private GUITexture M2;
	private GUITexture M3;
	private GUITexture M4;
	private GUITexture M5;
	private GUITexture M6;
	private GUITexture M7;
	private GUITexture M8;
	private GUITexture M9;
	private GUITexture M10;
	private GUITexture M11;
	private GUITexture M12;
	/// <summary>
	/// Indexed by -clickCount in Update, so it needs one texture per mission, twelve in all, with
	/// index 0 for mission 1.
	/// </summary>
	public Texture[] titleImage ;
	private GameObject levels;
	private GUITexture lock2;
	private GameObject[] dots;
	private Texture dotBig;
	private Texture dotSmall;
	private int totalMissions=12;
	private int increase=1;
	/// <summary>
	/// Zero at the first mission and lowered by one per Next click, down to -11 at the twelfth;
	/// -clickCount is the zero-based index of the mission on screen.
	/// </summary>
	private int clickCount;

	private Vector3 _menuPos;
	private Vector3 _titlePos;
	private Vector3 _levelsPos;
	private Vector3 _homePos;
	private Vector3 _morePos;
	private Vector3 _backPos;
	private Vector3 _mGamesPos;
	/// <summary>
	/// Target x positions for the Levels object, one per mission, index 0 for the first.
	/// </summary>
	private float[] missionPosArray;
	/// <summary>
	/// Raised on each Next tween and lowered on each Prev tween, so it steps through
	/// missionPosArray alongside clickCount.
	/// </summary>
	private int missionPosIndex;
	public static string lvlName;

	/// <summary>
	/// Read from PlayerPrefs in Start, defaulting to 1 so the first mission is open when nothing is
	/// saved.
	/// </summary>
	[HideInInspector]
	public int totalUnlockedLevels;
	Vector3 _ScrollNextBtnPos = new Vector3(0.75f,0.46f,10f);
	// Use this for initialization
	void Start () {
		missionPosArray = new float[12]{0.0f,-1.5f,-3.5f,-5.5f,-7.5f,-9.5f,-11.5f,-13.5f,-15.5f,-17.5f,-19.5f,-21.5f};
		levels = GameObject.Find("Levels");
		_levelsPos = levels.transform.position;
		totalUnlockedLevels = PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions, 1);
		title = GameObject.Find("Title").guiTexture;
		SetToScaleController(title);
		backBtn = GameObject.Find("BackBtn").guiTexture;
		// buttoncalculations leaves its results in guiControl's static ydashval and zval, which
		// the next line reads, so each call must come right before sizing its own button.
		guiControl.buttoncalculations(backBtn.gameObject.guiTexture.pixelInset.width,backBtn.gameObject.guiTexture.pixelInset.height,1280,480);
		backBtn.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		mGamesBtn = GameObject.Find("moreGames").guiTexture;
		guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width,mGamesBtn.gameObject.guiTexture.pixelInset.height,1280,480);
		mGamesBtn.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		BTN_Start = GameObject.Find("BTN_Start").guiTexture;
		guiControl.buttoncalculations(BTN_Start.gameObject.guiTexture.pixelInset.width,BTN_Start.gameObject.guiTexture.pixelInset.height,1280,480);
		BTN_Start.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		ScrollNextBtn = GameObject.Find("ScrollNextBtn").guiTexture;
		guiControl.buttoncalculations(ScrollNextBtn.gameObject.guiTexture.pixelInset.width,ScrollNextBtn.gameObject.guiTexture.pixelInset.height,1280,480);
		ScrollNextBtn.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		ScrollPrewBtn = GameObject.Find("ScrollPrewBtn").guiTexture;
		guiControl.buttoncalculations(ScrollPrewBtn.gameObject.guiTexture.pixelInset.width,ScrollPrewBtn.gameObject.guiTexture.pixelInset.height,1280,480);
		ScrollPrewBtn.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		boardBg = GameObject.Find("BoardBg").guiTexture;
		SetToScaleController(boardBg);
		M1 = GameObject.Find("M1").guiTexture;
		SetToScaleController(M1);
		M2 = GameObject.Find("M2").guiTexture;
		SetToScaleController(M2);
		M3 = GameObject.Find("M3").guiTexture;
		SetToScaleController(M3);
		M4 = GameObject.Find("M4").guiTexture;
		SetToScaleController(M4);
		M5 = GameObject.Find("M5").guiTexture;
		SetToScaleController(M5);
		M6 = GameObject.Find("M6").guiTexture;
		SetToScaleController(M6);
		M7 = GameObject.Find("M7").guiTexture;
		SetToScaleController(M7);
		M8 = GameObject.Find("M8").guiTexture;
		SetToScaleController(M8);
		M9 = GameObject.Find("M9").guiTexture;
		SetToScaleController(M9);
		M10 = GameObject.Find("M10").guiTexture;
		SetToScaleController(M10);
		M11 = GameObject.Find("M11").guiTexture;
		SetToScaleController(M11);
		M12 = GameObject.Find("M12").guiTexture;
		SetToScaleController(M12);
		lock2 = GameObject.Find("Lock2").guiTexture;
		SetToScaleController(lock2);
		ScrollPrewBtn.gameObject.SetActive(false);
		
		iTween.MoveTo(levels.gameObject,iTween.Hash("x",_levelsPos.x,"y",_levelsPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		// GUITexture transforms use viewport units from 0 to 1, so after a 0.8 second delay these
		// slide the more games and back buttons near the right and left edges.
		iTween.MoveTo(mGamesBtn.gameObject,iTween.Hash("x",0.76,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(backBtn.gameObject,iTween.Hash("x",0.02,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
	}
	
	// Update is called once per frame
	void Update () {
		// Clicks are handled before the lock and title refresh below, so those reflect any scroll
		// made by this click in the same frame.
		if(Input.GetMouseButtonDown(0))
		{
			MovingControls(Input.mousePosition);
		}
		
		// Open when the shown mission's index is below the unlocked count. Example: with 3
		// unlocked, clickCount 0, -1 and -2 show the start button, while at -3 the test 3 > 3
		// fails, so the lock shows and the start button hides.
		if(totalUnlockedLevels>(-clickCount))
		{
			lock2.gameObject.SetActive(false);
			BTN_Start.gameObject.SetActive(true);
		}else{
			lock2.gameObject.SetActive(true);
			BTN_Start.gameObject.SetActive(false);
		}
		
		title.gameObject.guiTexture.texture = titleImage[-clickCount];
	}
	void MovingControls(Vector2 position){
		// Input.mousePosition and GetScreenRect are both in screen pixels; these checks are
		// separate ifs, so a click over overlapping buttons can trigger more than one.
		if(backBtn.GetScreenRect().Contains(position)){
			Application.LoadLevel("UpgradePage");
		}
		if(mGamesBtn.GetScreenRect().Contains(position) && OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.ShowMoreGames();
		}
		// Prev counts only while its object is active; clickCount moves toward 0 and Next shows
		// again because a later mission now exists.
		if(ScrollPrewBtn.GetScreenRect().Contains(position)  && ScrollPrewBtn.gameObject.activeInHierarchy){
			clickCount = clickCount + 1;
			ScrollNextBtn.gameObject.SetActive(true);
			if( levels.transform.position.x!=0){
				if(clickCount==0){
					ScrollPrewBtn.gameObject.SetActive(false);
				}
				iTween.MoveTo(levels,iTween.Hash("x",missionPosArray[missionPosIndex-=1],"time",0.2));
			} 
			
		}
		// Next moves clickCount one further negative and reveals Prev; reaching -11, the twelfth
		// mission, hides Next, so no further Next click is accepted.
		if(ScrollNextBtn.GetScreenRect().Contains(position)  && ScrollNextBtn.gameObject.activeInHierarchy){
			clickCount = clickCount - 1;
			if(clickCount < totalMissions-1){
				ScrollPrewBtn.gameObject.SetActive(true);
				if(clickCount==-11){
					ScrollNextBtn.gameObject.SetActive(false);
				}
				if( levels.transform.position.x!=-30){
					iTween.MoveTo(levels,iTween.Hash("x",missionPosArray[missionPosIndex+=1],"time",0.2));
				} 
			}
		}
		// Mission 1 starts with no lock check, while every later branch also needs the lock
		// hidden. Each branch stores "level" plus 1 - clickCount, so clickCount -4 gives "level5",
		// then loads the Loading scene, which opens that level.
		if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == 0){
			Loading.levelName= "level"+1;
			Application.LoadLevel("Loading");
			
		}else if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == -1 && !lock2.gameObject.activeInHierarchy){
			Loading.levelName= "level"+2;
			Application.LoadLevel("Loading");
			
		}else if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == -2 && !lock2.gameObject.activeInHierarchy){
			Loading.levelName= "level"+3;
			Application.LoadLevel("Loading");
		}else if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == -3 && !lock2.gameObject.activeInHierarchy){
			Loading.levelName= "level"+4;
			Application.LoadLevel("Loading");
			
		}else if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == -4 && !lock2.gameObject.activeInHierarchy){
			Loading.levelName= "level"+5;
			Application.LoadLevel("Loading");
			
		}else if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == -5 && !lock2.gameObject.activeInHierarchy){
			Loading.levelName= "level"+6;
			Application.LoadLevel("Loading");
		}else if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == -6 && !lock2.gameObject.activeInHierarchy){
			Loading.levelName= "level"+7;
			
			Application.LoadLevel("Loading");
		}else if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == -7 && !lock2.gameObject.activeInHierarchy){
			Loading.levelName= "level"+8;
			
			Application.LoadLevel("Loading");
		}else if(BTN_Start.GetScreenRect().Contains(position)&& clickCount == -8 && !lock2.gameObject.activeInHierarchy){
			Loading.levelName= "level"+9;
			Application.LoadLevel("Loading");
			
			
		}else if(BTN_Start.GetScreenRect().Contains(position)&& !lock2.gameObject.activeInHierarchy && clickCount == -9){
			Loading.levelName= "level"+10;
			Application.LoadLevel("Loading");
			
		}else if(BTN_Start.GetScreenRect().Contains(position)&& !lock2.gameObject.activeInHierarchy && clickCount == -10){
			Loading.levelName= "level"+11;
			Application.LoadLevel("Loading");
		}else if(BTN_Start.GetScreenRect().Contains(position)&& !lock2.gameObject.activeInHierarchy && clickCount == -11){
			Loading.levelName= "level"+12;
			Application.LoadLevel("Loading");
		}
		
	}
	
	/// <summary>
	/// Rebuilds the inset at origin 0,0 from ScaleController.scaledRect of the texture's current
	/// width and height, anchoring the pixel rect at the transform's position.
	/// </summary>
	void SetToScaleController(GUITexture guiObject){
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
	}
}
