using UnityEngine;

/// <summary>
/// Shows one magic. A pos of -1 makes the button a close button.
/// </summary>
public class SkillListPlate : MonoBehaviour {

	public UILabel itemNameLabel, raretyLabel;
	public UILabel buttonText;
	public Color[] FlameColor;
	private int skillPos;
	private string[] raretyName = {"COMMON","UNCOMMON","RARE","S.RARE","LEGEND","UNIQUE"};

	public void InstancePlate(int skillIndex, int pos, int index){
		skillPos = pos;
		// x[0] is the magic ID and x[1] the rarity.
		int[] x = GetState.SkillIndexData(skillIndex);
		if(GlobalParam.langage == 0){
			itemNameLabel.text = SkillData.SkillNameJp[x[0]];
		}else{
			itemNameLabel.text = SkillData.SkillNameEn[x[0]];
		}
		raretyLabel.text = raretyName[x[1]];
		raretyLabel.color = FlameColor[x[1]];
		if(skillPos == -1){
			buttonText.text = "CLOSE";
		}
	}

	public void DisideButton(){
		if(skillPos == -1){
			this.gameObject.SetActive(false);
			GlobalParam.WindowOpenFlg = false;
		}
	}
}
