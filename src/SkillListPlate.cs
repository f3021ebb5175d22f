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
		int[] data = GetState.SkillIndexData(skillIndex);
		if(GlobalParam.langage == 0){
			itemNameLabel.text = SkillData.SkillNameJp[data[0]];
		}else{
			itemNameLabel.text = SkillData.SkillNameEn[data[0]];
		}
		raretyLabel.text = raretyName[data[1]];
		raretyLabel.color = FlameColor[data[1]];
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
