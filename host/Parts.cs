using UnityEngine;

/// <summary>
/// Small makers for the objects that Unity's editor would hold in a scene. Art is blank.
/// </summary>
public static partial class Host {

	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		if(parent != null){
			go.transform.parent = parent.transform;
		}
		if(!active){
			go.SetActive(false);
		}
		return go;
	}

	static T Comp<T> (string name, GameObject parent = null, bool active = true) where T : Component {
		return Obj(name, parent, active).AddComponent<T>();
	}

	static UILabel Label (string name, GameObject parent) {
		return Comp<UILabel>(name, parent);
	}

	static UILabel[] Labels (string name, GameObject parent, int n) {
		UILabel[] labels = new UILabel[n];
		for(int i = 0; i < n; i++){
			labels[i] = Label(name + i, parent);
		}
		return labels;
	}

	/// <summary>
	/// A prefab lies under an inactive holder: out of play, while its clones come out active.
	/// </summary>
	static void Prefab (GameObject go) {
		GameObject holder = Engine.Find("prefabs");
		if(holder == null){
			holder = Obj("prefabs", null, false);
		}
		go.transform.parent = holder.transform;
	}

	static Color[] Colors (int n) {
		Color[] c = new Color[n];
		for(int i = 0; i < n; i++){
			c[i] = new Color(1f - i * 0.1f, 1f, 1f, 1f);
		}
		return c;
	}

	static GameObject Button (string name, GameObject parent, string text, bool active = true) {
		GameObject go = Obj(name, parent, active);
		go.AddComponent<UISprite>();
		go.AddComponent<UIButton>();
		Label(name + "Label", go).text = text;
		return go;
	}

	static SoundController Sound (string name, GameObject parent = null) {
		SoundController sound = Comp<SoundController>(name, parent);
		sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
		sound.soundList = new AudioClip[20];
		for(int i = 0; i < sound.soundList.Length; i++){
			sound.soundList[i] = new AudioClip("se" + i);
		}
		return sound;
	}

	static GameObject Bgm () {
		GameObject bgm = Obj("BGM");
		bgm.tag = "BGMObj";
		bgm.AddComponent<AudioSource>().clip = new AudioClip("bgm");
		return bgm;
	}

	/// <summary>
	/// Texts the editor would have put in the scene, in the device's language.
	/// </summary>
	static string Text (string jp, string en) {
		return Application.systemLanguage == SystemLanguage.Japanese ? jp : en;
	}
}
