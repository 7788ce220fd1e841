// Stand-in for the ads manager, an ad service that is not rebuilt here: it prints each request and
// does nothing else.
using System;
using UnityEngine;

public enum GameState {
	MENU
}

public class OBMENOAdsManager : MonoBehaviour {
	public static OBMENOAdsManager Instance;

	void Awake () {
		Instance = this;
	}

	public void ShowAd(GameState state) {
		Console.WriteLine("ads: ShowAd " + state);
	}

	public void ShowMoreGames() {
		Console.WriteLine("ads: ShowMoreGames");
	}
}
