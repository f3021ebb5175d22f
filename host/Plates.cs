/*
 * Builds the plates several scenes share: material, item and skill plates, plus the treasure-box
 * sprite. Each maker wires the plate's labels, icon and button as named children, then sets the
 * requested active state only at the end. The callers either keep the result as an inactive plate
 * or park it as a prefab.
 */
using UnityEngine;

/// <summary>
/// The plate prefabs and plates that several scenes share.
/// </summary>
public static partial class Host {

	static MaterialPlate MaterialPlateObj (string name, GameObject parent, bool active) {
		// Created active, with its state applied only after all its children are wired.
		GameObject go = Obj(name, parent);
		MaterialPlate plate = go.AddComponent<MaterialPlate>();
		plate.itemNameLabel = Label("itemNameLabel", go);
		plate.skillTextLabel = Label("skillTextLabel", go);
		plate.raretyLabel = Label("raretyLabel", go);
		plate.itemIcon = Comp<UISprite>("itemIcon", go);
		GameObject button = Button("buttonObj", go, "");
		plate.buttonObj = button.GetComponent<UIButton>();
		// The button object has no label of its own, so this picks up its child label.
		plate.buttonText = button.GetComponentInChildren<UILabel>();
		plate.buttonColor = Colors(2);
		// The lock mark is a whole button object, not just a sprite.
		plate.itemRockMark = Button("itemRockMark", go, "");
		plate.shaine = Comp<UISprite>("shaine", go);
		plate.shaine.width = 40;
		plate.shaine.height = 40;
		// Six frame colours, with red dropping by 0.1 each step.
		plate.FlameColor = Colors(6);
		// Colors(3) yields white, then red 0.9, then red 0.8, and each of these three fields takes
		// one of them.
		plate.noProtectColor = Colors(3)[0];
		plate.ProtectColor = Colors(3)[1];
		plate.noSaleColor = Colors(3)[2];
		go.SetActive(active);
		return plate;
	}

	static ItemPlate ItemPlateObj (string name, GameObject parent, bool active) {
		GameObject go = Obj(name, parent);
		ItemPlate plate = go.AddComponent<ItemPlate>();
		plate.itemNameLabel = Label("itemNameLabel", go);
		plate.raretyLabel = Label("raretyLabel", go);
		plate.itemIcon = Comp<UISprite>("itemIcon", go);
		GameObject button = Button("buttonObj", go, "");
		plate.buttonObj = button.GetComponent<UIButton>();
		plate.buttonText = button.GetComponentInChildren<UILabel>();
		plate.FlameColor = Colors(6);
		go.SetActive(active);
		return plate;
	}

	static SkillListPlate SkillPlateObj (string name, GameObject parent, bool active) {
		GameObject go = Obj(name, parent);
		SkillListPlate plate = go.AddComponent<SkillListPlate>();
		plate.itemNameLabel = Label("itemNameLabel", go);
		plate.raretyLabel = Label("raretyLabel", go);
		GameObject button = Button("buttonObj", go, "");
		// The skill plate keeps only the button's label, not the UIButton itself.
		plate.buttonText = button.GetComponentInChildren<UILabel>();
		plate.FlameColor = Colors(6);
		go.SetActive(active);
		return plate;
	}

	static GameObject TorejyarBoxSpriteObj (string name, GameObject parent, bool active) {
		GameObject go = Obj(name, parent);
		// Every box starts on the same sprite name.
		go.AddComponent<UISprite>().spriteName = "TorejyarBox-0";
		TorejyarBoxSprite box = go.AddComponent<TorejyarBoxSprite>();
		box.itemNameLabel = Label("boxLabel", go);
		go.SetActive(active);
		return go;
	}
}
