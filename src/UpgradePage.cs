/*
 * Drives the gun upgrade screen. Start finds the scene's GUITextures by name, sizes them and
 * slides the buttons in with iTween. Each click goes through MovingControls, which pages a strip
 * of five guns by moving the Guns object along x and showing the matching info panel. clickCount
 * and gunPosIndex track the shown gun with opposite signs and must change together. Each frame,
 * Update reads the saved unlock count, shows or hides the lock and unlock message, and saves the
 * shown gun as current if it is unlocked. It also dims the next button, and MovingControls ignores
 * that button while it is dimmed.
 */
using UnityEngine;
using System;

public class UpgradePage : MonoBehaviour {
	GUITexture backBtn; 
	GUITexture nextBtn; 
	GUITexture lUnlockBtn;
	GUITexture lUnlockBuyBtn;
	GUITexture moregameBtn;
	GUITexture storebtn;
	GUITexture soundBtn;
	GUITexture storeBg;
	GUITexture upgradeTitle;
	GUITexture boardBg;
	GUITexture lock2;
	GUITexture gunTitle;
	public Texture[] gunTitlesArray;
	GUITexture Gun1;
	GUITexture Gun2;
	GUITexture Gun3;
	GUITexture Gun4;
	GUITexture Gun5;
	GUITexture gun1Info;
	GUITexture gun2Info;
	GUITexture gun3Info;
	GUITexture gun4Info;
	GUITexture gun5Info;
	GUITexture ScrollNextBtn;
	GUITexture ScrollPrewBtn;
	GUITexture settingsBtn;
	GUITexture achieveMentsBtn;
	int totalGuns = 5;
	int increase = 20;
	GameObject Guns;
	
	
	Vector3 _menuPos = new Vector3(0,0,1);
	Vector3 _titlePos = new Vector3(0.39f,0.8f,2);
	Vector3 _noAdsPos = new Vector3(0.27f,0.22f,6);
	Vector3 _uLockPos = new Vector3(0.495f,0.22f,6);
	Vector3 _noAdsBuyPos = new Vector3(0.3f,0.16f,7);
	Vector3 _uLockBuyPos = new Vector3(0.522f,0.16f,7);
	Vector3 _GunsPos;
	Vector3 _homePos = new Vector3(0,0.9f,5f);
	Vector3 _settingsPos;
	Vector3 _Storepos;
	Vector3 _soundPos;
	Vector3 _morePos;
	Vector3 _backPos;
	Vector3 _boardPos = new Vector3(0.2f,0.2f,1);
	Vector3 _GunTitlePos;
	Vector3 _achievementsPos;
	Vector3 _healthBarPos;
	Vector3 _healthProgBarPos;
	Vector3 _ScrollNextBtnPos;
	Vector3 _ScrollPrewBtnPos;
	Vector3 _nextBtnPos;
	/// <summary>
	/// The x target for Guns for each gun, indexed by gunPosIndex: gun n sits at -20 * n.
	/// </summary>
	float[] gunsPosArray;
	GameObject[] gunInfoArray;
	GUITexture gunMessage;
	public Texture[] gunUnlockMessage;
	bool onTimeclick;
	/// <summary>
	/// The shown gun as 0 down to -4. The scroll-next button decrements it and the scroll-prev
	/// button increments it.
	/// </summary>
	int clickCount;
	/// <summary>
	/// The shown gun as 0 up to 4, moved by one against clickCount whenever Guns is tweened; it
	/// indexes gunsPosArray and gunInfoArray.
	/// </summary>
	int gunPosIndex;
	
		// Use this for initialization
	void Start () {
		
		// The ad is requested only when OBMENOAdsManager.Instance is non-null.
		if(OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);	
		}
		Guns = GameObject.Find("Guns");
		// Recorded so the intro tween at the end of Start moves Guns to this position.
		_GunsPos = Guns.transform.position;
		//Computing positions of the Guns when swiping
		gunsPosArray = new float[]{0,-20,-40,-60,-80};
		gunInfoArray = new GameObject[totalGuns];
		
		lock2 = GameObject.Find("Lock2").guiTexture;
		// buttoncalculations leaves its results in guiControl's static fields, so they must be
		// read right after the call. The width becomes Screen.width * w / 1280 and the height
		// Screen.width * h / 1280, which keeps the texture's aspect and scales it with screen
		// width.
		guiControl.buttoncalculations(lock2.gameObject.guiTexture.pixelInset.width,lock2.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		lock2.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, (Screen.width/guiControl.zval));
		
		gunTitle = GameObject.Find("GunTitle").guiTexture;
		guiControl.buttoncalculations(gunTitle.gameObject.guiTexture.pixelInset.width,gunTitle.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		gunTitle.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, (Screen.width/guiControl.zval));
		
		gunMessage = GameObject.Find("UnlockMessage").guiTexture;
		// The remaining textures are sized through ScaleController instead of guiControl.
		SetToScaleController(gunMessage);
		
		gun1Info = GameObject.Find("gun1Info").guiTexture;
		// The slots follow gun order, so slot i is the panel shown when gunPosIndex is i.
		gunInfoArray[0] = gun1Info.gameObject;
		SetToScaleController(gun1Info);
		gun2Info = GameObject.Find("gun2Info").guiTexture;
		gunInfoArray[1] = gun2Info.gameObject;
		SetToScaleController(gun2Info);
		gun3Info = GameObject.Find("gun3Info").guiTexture;
		gunInfoArray[2] = gun3Info.gameObject;
		SetToScaleController(gun3Info);
		gun4Info = GameObject.Find("gun4Info").guiTexture;
		gunInfoArray[3] = gun4Info.gameObject;
		SetToScaleController(gun4Info);
		gun5Info = GameObject.Find("gun5Info").guiTexture;
		gunInfoArray[4] = gun5Info.gameObject;
		SetToScaleController(gun5Info);
		//Top Panel
		upgradeTitle = GameObject.Find("upgradeTitle").guiTexture;
		_titlePos = upgradeTitle.transform.position;
		SetToScaleController(upgradeTitle);
		
		//Bottom Panel
		backBtn = GameObject.Find("BackBtn").guiTexture;
		guiControl.buttoncalculations(backBtn.gameObject.guiTexture.pixelInset.width,backBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		backBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		nextBtn = GameObject.Find("NextBtn").guiTexture;
		guiControl.buttoncalculations(nextBtn.gameObject.guiTexture.pixelInset.width,nextBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		nextBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		moregameBtn = GameObject.Find("moreGames").guiTexture;
		SetToScaleController(moregameBtn);
		
		ScrollNextBtn = GameObject.Find("ScrollNextBtn").guiTexture;
		_ScrollNextBtnPos = ScrollNextBtn.transform.position;
		guiControl.buttoncalculations(ScrollNextBtn.gameObject.guiTexture.pixelInset.width,ScrollNextBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		ScrollNextBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		ScrollPrewBtn = GameObject.Find("ScrollPrewBtn").guiTexture;
		_ScrollPrewBtnPos = ScrollPrewBtn.transform.position;
		guiControl.buttoncalculations(ScrollPrewBtn.gameObject.guiTexture.pixelInset.width,ScrollPrewBtn.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		ScrollPrewBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		// Starts hidden because the first gun is shown and there is nothing earlier to scroll to.
		ScrollPrewBtn.gameObject.SetActive(false);
		//Animation Codes
		iTween.MoveTo(moregameBtn.gameObject,iTween.Hash("x",0.765f,"y",0.89f,"time",0.4f,"delay",0.8f,"easetype","easeOutQuint"));
		iTween.MoveTo(backBtn.gameObject,iTween.Hash("x",0.02f,"y",0.03f,"time",0.4f,"delay",1.2f,"easetype","easeOutQuint"));
		iTween.MoveTo(nextBtn.gameObject,iTween.Hash("x",0.87f,"y",0.03f,"time",0.4f,"delay",1.2f,"easetype","easeOutQuint"));
		iTween.MoveTo(Guns.gameObject,iTween.Hash("x", _GunsPos.x,"y", _GunsPos.y,"time",0.4f,"delay",0.8f,"easetype","easeOutQuint"));
		iTween.MoveTo(ScrollNextBtn.gameObject,iTween.Hash("x",_ScrollNextBtnPos.x,"y",_ScrollNextBtnPos.y,"time",0.4f,"delay",0.8f,"easetype","easeOutQuint"));
		
		// Only the first gun's info panel is visible at start, matching clickCount 0.
		for(int i =0 ;i<gunInfoArray.Length;i++){
			if(i == 0){
				gunInfoArray[i].SetActive(true);
			}else{
				gunInfoArray[i].SetActive(false);
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		// Only the frame the left button goes down counts, so holding it does not repeat a click.
		if(Input.GetMouseButtonDown(0)){
			MovingControls(Input.mousePosition);	
		}
		// clickCount runs from 0 down to -4, so -clickCount is the shown gun index; a gun at index
		// n is unlocked when the saved unlockdGuns count is at least n + 1; gun 1 is the player's
		// from the start, so nothing saved counts as 1.
		if(-clickCount == 0 && PlayerPrefs.GetInt(GameEnums.unlockdGuns, 1) >= 1 ){
			lock2.gameObject.SetActive(false);
			gunMessage.guiTexture.enabled = false;
			// Writing currentGunActive every frame makes the shown unlocked gun the selected one
			// without an extra tap.
			PlayerPrefs.SetInt(GameEnums.currentGunActive,0);
		}else if(-clickCount == 1 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 2 ){
			lock2.gameObject.SetActive(false);
			gunMessage.guiTexture.enabled = false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,1);
		}else if(-clickCount == 2 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 3 ){
			lock2.gameObject.SetActive(false);
			gunMessage.guiTexture.enabled = false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,2);
		}else if(-clickCount == 3 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 4 ){
			lock2.gameObject.SetActive(false);
			gunMessage.guiTexture.enabled = false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,3);
		}else if(-clickCount == 4 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 5 ){
			lock2.gameObject.SetActive(false);
			gunMessage.guiTexture.enabled = false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,4);
		}else{
			lock2.gameObject.SetActive(true);
			// Message arrays are offset by one: index 1 maps to message 0, as gun 1 has no unlock
			// message.
			gunMessage.guiTexture.texture = gunUnlockMessage[(-clickCount)-1];
			gunMessage.guiTexture.enabled = true;
		}
		// The alpha is the flag MovingControls checks before leaving for the mission screen: 0.2
		// while a locked gun is shown, 1 otherwise.
		if(lock2.gameObject.activeInHierarchy){
			Color colr = nextBtn.guiTexture.color;
			colr.a = 0.2f;
			nextBtn.guiTexture.color = colr;
		}else{
			Color colr = nextBtn.guiTexture.color;
			colr.a = 1f;
			nextBtn.guiTexture.color = colr;
		}
	}
	
	//Click Event
	void MovingControls(Vector2 position) {
		// Each button is tested on its own, with no else, so every click is checked against every
		// rect.
		if(backBtn.GetScreenRect().Contains(position)){
			Application.LoadLevel("MenuPage");
		}
		if(moregameBtn.GetScreenRect().Contains(position) && OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.ShowMoreGames();
		}
		// The activeInHierarchy check stops a hidden scroll button from reacting to clicks inside
		// its old rect.
		if(ScrollPrewBtn.GetScreenRect().Contains(position) && ScrollPrewBtn.gameObject.activeInHierarchy){
			clickCount++;
			ScrollNextBtn.gameObject.SetActive(true);
			
			// Guns moves back only when it is not already at x 0, the first gun's spot. For
			// example, from gun 2 (clickCount -1, index 1) a click makes clickCount 0 and index 0,
			// hides this button, and tweens Guns to x 0.
			if(Guns.transform.position.x != 0){
				if(clickCount == 0){
					ScrollPrewBtn.gameObject.SetActive(false);
				}
				// The pre-decrement updates gunPosIndex before it indexes gunsPosArray.
				iTween.MoveTo(Guns,iTween.Hash("x",gunsPosArray[gunPosIndex-=1],"time",0.2));
				for(int i =0 ;i<gunInfoArray.Length;i++){
					if(i == gunPosIndex){
						gunInfoArray[i].SetActive(true);
					}else{
						gunInfoArray[i].SetActive(false);
					}
				}
			}
		}
		if(ScrollNextBtn.GetScreenRect().Contains(position) && ScrollNextBtn.gameObject.activeInHierarchy){
			clickCount--;
			if(clickCount <totalGuns-1){
				ScrollPrewBtn.gameObject.SetActive(true);
				// -4 is the fifth and last gun, so the forward button hides there.
				if(clickCount == -4)
				{
					ScrollNextBtn.gameObject.SetActive(false);
				}
				if(Guns.transform.position.x != -30)
				{
					// For example, from gun 1 the index goes from 0 to 1, Guns tweens to x -20 and
					// gun2Info becomes the only active panel.
					iTween.MoveTo(Guns,iTween.Hash("x",gunsPosArray[gunPosIndex+=1],"time",0.2));
					for(int i =0 ;i<gunInfoArray.Length;i++){
						if(i == gunPosIndex){
							gunInfoArray[i].SetActive(true);
						}else{
							gunInfoArray[i].SetActive(false);
						}
					}
				}
			}

		}
		if(nextBtn.GetScreenRect().Contains(position)){
			// Update sets alpha 1 only when the shown gun is unlocked, so a locked gun blocks
			// moving on.
			if(nextBtn.guiTexture.color.a == 1)
			{
				Application.LoadLevel("MissionSelectPage");
			}

		}
		// Runs on every click, so after any scroll the title follows -clickCount, 0 to 4.
		gunTitle.guiTexture.texture = gunTitlesArray[-clickCount];
	}
	void SetToScaleController(GUITexture guiObject){
		// Keeps the origin at 0,0 and passes the texture's current inset size to
		// ScaleController.scaledRect.
		guiObject.pixelInset = ScaleController.scaledRect(0f,0f,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
		
	}
}
