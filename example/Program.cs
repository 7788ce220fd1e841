// The example host plays the engine's part: it builds each scene's named objects, runs frames and
// turns the commands typed on standard input into taps and waits (see README.md).
using System;
using System.Globalization;
using UnityEngine;

Host.Start();
string line;
while((line = Console.ReadLine()) != null){
	try{
		Host.Command(line);
	}catch(Exception e){
		Console.WriteLine("error: " + e);
	}
}

public static class Host {
	const float step = 1 / 50f;

	/// <summary>
	/// Hooks the scene builder and creates the ads manager, as the game's first scene would.
	/// </summary>
	public static void Start() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.build = Build;
		new GameObject("OBMENOAdsManager").AddComponent<OBMENOAdsManager>();
	}

	public static void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(words.Length == 0 ? "" : words[0]){
		case "": break;
		case "load": Application.LoadLevel(words[1]); break;
		case "tap":
			Rect r = GameObject.Find(words[1]).guiTexture.GetScreenRect();
			Engine.Tap(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0), step);
			break;
		case "wait":
			for(int i = (int)Math.Round(float.Parse(words[1]) / step); i > 0; i--) Engine.Frame(step);
			break;
		case "prefs": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
		case "kills": Status.zombieCount = int.Parse(words[1]); break;
		case "screen":
			Screen.width = int.Parse(words[1]);
			Screen.height = int.Parse(words[2]);
			break;
		case "show": Show(); break;
		default: Console.WriteLine("commands: load SCENE, tap NAME, wait SECONDS, prefs KEY VALUE, kills N, screen W H, show"); break;
		}
	}

	static void Show() {
		foreach(GameObject o in Engine.objects){
			Vector3 p = o.transform.position, s = o.transform.localScale;
			GUITexture g = o.guiTexture;
			string look = g ? " texture=" + g.texture?.name + " alpha=" + g.color.a + (g.enabled ? "" : " (disabled)") : "";
			Console.WriteLine(o.name + (o.activeInHierarchy ? "" : " (inactive)") + " position=(" + p.x + ", " + p.y + ") localScale=(" + s.x + ", " + s.y + ")" + look);
		}
		Console.WriteLine("Loading.levelName=" + Loading.levelName);
		foreach(var saved in PlayerPrefs.saved) Console.WriteLine("saved " + saved.Key + "=" + saved.Value);
	}

	/// <summary>
	/// Prints the scene's name and builds its objects: every GUITexture 128x64 px on a grid that
	/// keeps the buttons apart, with a blank Texture named after its slot as the art.
	/// </summary>
	static void Build(string scene) {
		Console.WriteLine("scene: " + scene);
		if(scene == "UpgradePage"){
			UpgradePage page = Page<UpgradePage>("Guns Lock2 GunTitle UnlockMessage gun1Info gun2Info gun3Info gun4Info gun5Info upgradeTitle ScrollPrewBtn ScrollNextBtn BackBtn NextBtn moreGames");
			page.gunTitlesArray = Art("gunTitlesArray", 5);
			page.gunUnlockMessage = Art("gunUnlockMessage", 4);
		}else if(scene == "MissionSelectPage"){
			Page<MissionSelectPage1>("Levels Title BoardBg BTN_Start ScrollNextBtn ScrollPrewBtn BackBtn moreGames M1 M2 M3 M4 M5 M6 M7 M8 M9 M10 M11 M12 Lock2").titleImage = Art("titleImage", 12);
		}else if(scene == "Loading"){
			Page<Loading>("menuBg");
		}else if(scene.StartsWith("level")){
			new GameObject("ZombieTarget").AddComponent<ZombieTarget>().ZombiesTarget = 10;
			new GameObject("Plane").AddComponent<PlaneController>();
		}
	}

	static T Page<T>(string names) where T : MonoBehaviour, new() {
		string[] list = names.Split(' ');
		for(int i = 0; i < list.Length; i++){
			GameObject o = new GameObject(list[i]);
			o.transform.position = new Vector3(i % 6 * 16 / 100f, i / 6 * 20 / 100f, 0);
			GUITexture g = o.AddComponent<GUITexture>();
			g.pixelInset = new Rect(0, 0, 128, 64);
			g.texture = new Texture { name = list[i] };
		}
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	static Texture[] Art(string slot, int count) {
		Texture[] art = new Texture[count];
		for(int i = 0; i < count; i++) art[i] = new Texture { name = slot + "[" + i + "]" };
		return art;
	}
}
