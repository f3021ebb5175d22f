/*
 * Builds the Result scene: BGM, sound and a ResultControoler holding a gold label, a grid,
 * treasure-box and star prefabs, and inactive item, skill and material plates.
 */
using UnityEngine;

/// <summary>
/// The "Result" scene: gold count-up, the run's chests or stars, and the way home.
/// </summary>
public static partial class Host {

	static void BuildResult () {
		Bgm();
		SoundController sound = Sound("soundControoler");
		GameObject root = Obj("ResultControoler");
		ResultControoler result = root.AddComponent<ResultControoler>();
		result.soundControoler = sound;
		result.goldLabel = Label("goldLabel", root);
		result.grid = Obj("grid", root);
		result.grid.AddComponent<UIGrid>().cellHeight = 0.5f;
		// The grid's UIGrid is disabled as soon as it is added.
		result.grid.GetComponent<UIGrid>().enabled = false;
		result.torejyarBox = TorejyarBoxSpriteObj("TorejyarBox", null, true);
		Prefab(result.torejyarBox);
		result.starObj = new GameObject[2];
		for(int i = 0; i < 2; i++){
			// Index 0 is the Star button and index 1 the BigStar button, each with empty text.
			result.starObj[i] = Button(i == 0 ? "Star" : "BigStar", null, "");
			result.starObj[i].AddComponent<PowerStar>();
			Prefab(result.starObj[i]);
		}
		result.itemPlate = ItemPlateObj("itemPlate", null, false).gameObject;
		result.skillPlate = SkillPlateObj("skillPlate", null, false).gameObject;
		result.materialPlate = MaterialPlateObj("materialPlate", null, false).gameObject;
		result.SPItemPlate = Obj("SPItemPlate", null, false);
		Label("SPItemLabel", result.SPItemPlate).text = Text("SPダンジョンチケット", "SP dungeon ticket");
		result.backFeed = Obj("backFeed", null, false);
	}
}
