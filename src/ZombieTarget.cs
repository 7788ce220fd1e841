/*
 * Watches the shared Status.zombieCount and, once it reaches ZombiesTarget, waits two seconds and
 * loads the level-complete scene.
 */
using UnityEngine;
using System.Collections;

public class ZombieTarget : MonoBehaviour {
	public int ZombiesTarget;
	bool lvlCompleteBool;
	bool gameWinBool;
	// Use this for initialization
	void Start () {
		lvlCompleteBool = false;	
	}
	
	// Update is called once per frame
	void Update () {
		if(ZombiesTarget <= Status.zombieCount && lvlCompleteBool == false){
			// Setting the flag before starting the coroutine keeps Update from starting it again
			// on later frames.
			lvlCompleteBool = true;
			StartCoroutine(wait());
		}
	}
	IEnumerator wait() {
	    yield return new WaitForSeconds(2.0f);
		
		if(lvlCompleteBool == true){
			Application.LoadLevel("LevelCompletePage");
			lvlCompleteBool = false;
		}
		if(gameWinBool == true){
			gameWinBool = false;
		}
	}
}
