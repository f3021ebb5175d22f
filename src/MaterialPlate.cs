/*
 * Shows one material as a row in a scrolling list and handles that row's equip, sell and lock
 * buttons. The list window sets the public row fields, calls InstancePlate to fill the icon, name,
 * skill text, rarity frame and button from GetState.MaterialIndexData, then sends StartCorutin.
 * That starts a loop that checks whether the main camera drew the plate since the last tick. If it
 * did not, and the plate has moved past the top or bottom bound, the loop shifts it by skipCount
 * rows and refills it, so a few plates can show a longer list. Lock state is kept in PlayerPrefs
 * under "ProtectionMaterial" plus the data index, and InstancePlate, ProtectionButton and the sell
 * button all read it.
 */
using UnityEngine;
using System.Collections;

public class MaterialPlate : MonoBehaviour {

	public UILabel itemNameLabel, skillTextLabel;
	public UISprite itemIcon;
	public UIButton buttonObj;
	public UILabel buttonText;
	/// <summary>
	/// Index 0 is the button color and index 1 the button label color, used only outside sell mode.
	/// </summary>
	public Color[] buttonColor;
	private int skillPos;
	private int materialID;
	private int materialRearty;
	private int index;
	/// <summary>
	/// itemIndex is the row's position in GetState.HaveMaterialDataList and posIndex its slot on
	/// screen counted down from startPlate; the recycle loop always moves both by skipCount
	/// together.
	/// </summary>
	public int itemIndex;
	public int posIndex;
	private int dataIndex;
	public GameObject startPlate;
	public GameObject itemRockMark;
	public UISprite shaine;
	/// <summary>
	/// Indexed directly by rarity for the frame and by 0 to 5 for the rarity label, so it needs an
	/// entry for every rarity that can occur.
	/// </summary>
	public Color[] FlameColor;
	private bool instanceFlg;
	/// <summary>
	/// Captured once, on the first InstancePlate, so later refills scale from the unscaled frame
	/// height instead of compounding the previous scale.
	/// </summary>
	private float defoltSize;
	private Color defaltButtonColor;
	/// <summary>
	/// Loop tick in seconds, the vertical spacing used when a recycled plate is repositioned, and
	/// how many rows one recycle jumps.
	/// </summary>
	private float upDateTime = 0.02f;
	private float plateMargin = 0.437f;
	private int skipCount =6;
	private int sellGold;
	public BlackSmisControoler blackSmisControoler;
	public MaterialWindowControoler materialWindowControoler;
	public int itemDataIndex;
	public bool sellFlg;
	public int itemRearty;
	public int itemID;
	
	/// <summary>
	/// Refills every shown part of the plate for the material at _dataIndex and may run many times
	/// on the same plate as it is recycled. A _skillPos of -1 makes the button a close button when
	/// not selling; _index is only stored.
	/// </summary>
	public void InstancePlate(int _dataIndex, int _skillPos, int _index) {
		skillPos = _skillPos;
		index = _index;
		dataIndex = _dataIndex;

		if(!instanceFlg) {
			instanceFlg = true;
			defoltSize = shaine.height;
			defaltButtonColor = buttonObj.GetComponent<UIButton>().defaultColor;
		}
		// Of the returned array, element 0 is used as the material ID, 1 as the skill value, 2 as
		// the rarity and 4 as the sell price.
		int[] x = GetState.MaterialIndexData(dataIndex);
		materialID = x[0];
		sellGold = x[4];
		itemIcon.spriteName = "material_Icon_" + materialID;
		materialRearty = x[2];
		if (GlobalParam.langage == 0) {
			itemNameLabel.text = ItemData.MaterialNameJp[materialID];
			MaterialTextShow(x[0], x[1], x[2]);
		} else {
			itemNameLabel.text = ItemData.MaterialNameEn[materialID];
			MaterialTextShow(x[0], x[1], x[2]);
		}
		float raretyPi = 0;
		if (itemRockMark != null) {
			// A stored 1 means locked; a missing key reads as 0, so materials start unlocked.
			if (PlayerPrefs.GetInt("ProtectionMaterial" + dataIndex) == 1) {
				itemRockMark.GetComponent<UISprite>().color = ProtectColor;
				itemRockMark.GetComponent<UIButton>().normalSprite = "lock_01";
			} else {
				itemRockMark.GetComponent<UISprite>().color = noProtectColor;
				itemRockMark.GetComponent<UIButton>().normalSprite = "unlock_01";
			}
		}
		// Frame scale by rarity; with defoltSize 40 and rarity 2 the frame becomes (int)(40 *
		// 1.65) = 66 pixels square, and any rarity above 5 uses 2.3.
		switch (materialRearty) {
		case 0:
			raretyPi = 1;
			break;
		case 1:
			raretyPi = 1.5F;
			break;
		case 2:
			raretyPi = 1.65F;
			break;
		case 3:
			raretyPi = 1.8F;
			break;
		case 4:
			raretyPi = 2;
			break;
		case 5:
			raretyPi = 2.1F;
			break;
		default:
			raretyPi = 2.3F;
			break;
		}
		shaine.color = FlameColor[x[2]];
		shaine.height = (int)(defoltSize * raretyPi);
		shaine.width = (int)(defoltSize * raretyPi);
		// In sell mode the button shows the price, but a locked material disables it, switches it
		// to noSaleColor and shows a not-for-sale label.
		if (sellFlg) {
			if (GlobalParam.langage == 0) {
				buttonText.text = "売却  [ffcc00]" + sellGold + "G[-]";
			} else {
				buttonText.text = "Sell  [ffcc00]" + sellGold + "G[-]";
			}
			if (PlayerPrefs.GetInt("ProtectionMaterial" + dataIndex) == 1) {
				buttonObj.GetComponent<UIButton>().enabled = false;
				buttonObj.GetComponent<UIButton>().defaultColor = noSaleColor;
				if (GlobalParam.langage == 0) {
					buttonText.text = "売却不可";
				} else {
					buttonText.text = "Not sold";
				}
			} else {
				buttonObj.GetComponent<UIButton>().enabled = true;
				buttonObj.GetComponent<UIButton>().defaultColor = defaltButtonColor;

			}
		} else {
			// Outside sell mode the button is re-enabled and colored from buttonColor whatever its
			// text.
			if (skillPos != -1) {
				if (GlobalParam.langage == 0) {
					buttonText.text = "装着する";
				} else {
					buttonText.text = "Equip";
				}
			} else {
				buttonText.text = "CLOSE";
			}
			buttonObj.enabled =true;
			buttonObj.defaultColor = buttonColor[0];
			buttonText.color = buttonColor[1];
		}
		ShowRearty(materialRearty);
	}
	
	/// <summary>
	/// In sell mode this sells through the ShopControoler on the object tagged MainControoler, but
	/// only while no window is open. Otherwise it hides the plate when skillPos is -1, or asks the
	/// blacksmith controller to confirm using this material on the stored item.
	/// </summary>
	public void DisideButton() {
		if (sellFlg) {
			if (GlobalParam.WindowOpenCount == 0) {
				GameObject.FindWithTag("MainControoler").GetComponent<ShopControoler>().MaterialSell(sellGold, dataIndex);
			}
		} else {
			if (skillPos == -1) {
				this.gameObject.SetActive(false);
				GlobalParam.WindowOpenFlg = false;
			} else {
				blackSmisControoler.MageYesNoWindow(itemDataIndex, dataIndex, itemRearty, itemID, materialID, materialRearty);
			}
		}
	}

	private bool _isRendered;
	
	/// <summary>
	/// Unity calls this for each camera about to draw the object; only the main camera counts, so
	/// the flag means the plate was on screen during this tick.
	/// </summary>
	void OnWillRenderObject() 
	{
		if(Camera.current.tag == "MainCamera")
		{
			_isRendered = true;
		}
	}
	
	/// <summary>
	/// Starts the recycle loop by name through Invoke after 0.01 seconds.
	/// </summary>
	void StartCorutin() {
		Invoke("StartCorutinGo", 0.01F);
	}
	
	void StartCorutinGo() {
		StartCoroutine("UpdateFanction");
	}
	
	/// <summary>
	/// Runs for as long as the object is active, checking every upDateTime seconds.
	/// </summary>
	private IEnumerator UpdateFanction() {
		while(true) {
			// Plates the main camera drew since the last tick are never moved.
			if (!_isRendered) {
				// Above y 1.6 the plate jumps down by skipCount rows if that item exists; e.g.
				// itemIndex and posIndex 2 with 10 items become 8, placed 0.437 * 8 = 3.496 below
				// startPlate.
				if (this.gameObject.transform.position.y >= 1.6F) {
					if (itemIndex + skipCount < GetState.HaveMaterialDataList.Count) {
						itemIndex = itemIndex + skipCount;
						posIndex = posIndex + skipCount;
						this.gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (plateMargin * posIndex), startPlate.transform.position.z);
						InstancePlate(GetState.HaveMaterialDataList[itemIndex].skillIndex, skillPos, index);
					}
				} else if (this.gameObject.transform.position.y < -1.8F && itemIndex <= GetState.HaveMaterialDataList.Count) {
					if (itemIndex - skipCount >= 0) {
						itemIndex = itemIndex - skipCount;
						posIndex = posIndex - skipCount;
						this.gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (plateMargin * posIndex), startPlate.transform.position.z);
						materialID = GetState.HaveMaterialDataList[itemIndex].ID;
						InstancePlate(GetState.HaveMaterialDataList[itemIndex].skillIndex, skillPos, index);
					}else if (itemIndex - skipCount == -1 && posIndex == skipCount) {
						posIndex = posIndex - skipCount;
						itemIndex = 0;
						this.gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (plateMargin * posIndex), startPlate.transform.position.z);
						InstancePlate(GetState.HaveMaterialDataList[itemIndex].skillIndex, skillPos, index);
					}
				}
			}
			// Cleared every tick so the next check only sees renders that happen after this one.
			_isRendered = false;
			yield return new WaitForSeconds(upDateTime);
		}
	}
	
	/// <summary>
	/// Unlocking deletes the key and, in sell mode, restores the price text and the enabled button;
	/// locking stores 1 and, in sell mode, disables selling and shows noSaleColor.
	/// </summary>
	public void ProtectionButton() {
		if (PlayerPrefs.GetInt("ProtectionMaterial" + dataIndex) == 1) {
			//セーブロック解除
			PlayerPrefs.DeleteKey("ProtectionMaterial" + dataIndex);
			itemRockMark.GetComponent<UISprite>().color = noProtectColor;
			itemRockMark.GetComponent<UIButton>().normalSprite = "unlock_01";
			if (sellFlg) {
				if (GlobalParam.langage == 0) {
					buttonText.text = "売却  [ffcc00]" + sellGold + "G[-]";
				} else {
					buttonText.text = "Sell  [ffcc00]" + sellGold + "G[-]";
				}
				buttonObj.GetComponent<UIButton>().enabled = true;
				buttonObj.GetComponent<UIButton>().defaultColor = defaltButtonColor;
			}
		} else {
			//プロテクト
			PlayerPrefs.SetInt("ProtectionMaterial" + dataIndex, 1);
			itemRockMark.GetComponent<UISprite>().color = ProtectColor;
			itemRockMark.GetComponent<UIButton>().normalSprite = "lock_01";
			if (sellFlg && PlayerPrefs.GetInt("ProtectionMaterial" + dataIndex) == 1) {
				buttonObj.GetComponent<UIButton>().enabled = false;
				buttonObj.GetComponent<UIButton>().defaultColor = noSaleColor;
				if (GlobalParam.langage == 0) {
					buttonText.text = "売却不可";
				} else {
					buttonText.text = "Not sold";
				}
			}
		}
	}
	/// <summary>
	/// Lock icon colors for unlocked and locked, and the sell button color while the material is
	/// locked.
	/// </summary>
	public Color noProtectColor, ProtectColor, noSaleColor;
	public UILabel raretyLabel;
	/// <summary>
	/// Sets the rarity label text and color for rarities 0 to 5; any other value leaves the label
	/// as it was.
	/// </summary>
	private void ShowRearty (int rearty) {
		switch (rearty) {
		case 0:
			raretyLabel.text = "COMMON";
			raretyLabel.color = FlameColor[0];
			break;
		case 1:
			raretyLabel.text = "UNCOMMON";
			raretyLabel.color = FlameColor[1];
			break;
		case 2:
			raretyLabel.text = "RARE";
			raretyLabel.color = FlameColor[2];
			break;
		case 3:
			raretyLabel.text = "S.RARE";
			raretyLabel.color = FlameColor[3];
			break;
		case 4:
			raretyLabel.text = "LEGEND";
			raretyLabel.color = FlameColor[4];
			break;
		case 5:
			raretyLabel.text = "UNIQUE";
			raretyLabel.color = FlameColor[5];
			break;
		}
	}
	
	/// <summary>
	/// Builds the skill description from skillID and its value param1, with language 0 choosing the
	/// Japanese text; an unknown skillID leaves the previous text in place, which a recycled plate
	/// keeps.
	/// </summary>
	private void MaterialTextShow(int skillID, int param1, int param2) {
		switch (skillID) {
		case 0:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器は\n"+"火属性の力を[fff700]" + param1 +"%[-]帯びる";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] fire element.";
			}
			break;
		case 1:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器は\n" + "光属性の力を[fff700]" + param1 +"%[-]帯びる";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] light element.";
			}
			break;
		case 2:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器は\n" + "地属性の力を[fff700]" + param1 + "%[-]帯びる";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] earth element.";
			}
			break;
		case 3:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に\n"+ "魔法チャージ速度[fff700]" + param1 +"%[-]UPの効果を与える";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] magic charging speed.";
			}
			break;
		case 4:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に\n" + "HPが3秒毎に[fff700]"+ param1+"%[-]回復の効果を与える";
			} else {
				skillTextLabel.text = "Restores [fff700]" + param1 + "%[-] of HP every 3 seconds.";
			}
			break;
		case 5:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "宝箱ドロップ率[fff700]" + param1 + "%[-]UP";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] treasure chest drop rate.";
			}
			break;
		case 6:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に\n"+"魔法威力[fff700]" + param1 +  "%[-]UPの効果を与える";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] magic power.";
			}
			break;
		case 7:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に\n"+"獲得Gold[fff700]" + param1 +"%[-]UPの効果を与える";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] gold earned.";
			}
			break;
		case 8:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "獲得トレジャーポイント[fff700]" + param1 +"%[-]UP";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] treasure points earned.";
			}
			break;
		case 9:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器の攻撃回数を[fff700]" + param1 + "回[-]増加させる";
			} else {
				skillTextLabel.text = "Grants [fff700]" + param1 + "[-] additional attack.";
			}
			break;
		case 10:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に\n"+"攻撃力[fff700]" + param1 + "%[-]UPの効果を与える";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] ATK.";
			}
			break;
		case 11:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に\n"+"HP[fff700]" + param1 +  "%[-]UPの効果を与える";
			} else {
				skillTextLabel.text = "[fff700]+" + param1 + "%[-] HP.";
			}
			break;
		case 12:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に\n"+"攻撃速度[fff700]" + param1 + "%[-]UPの効果を与える";
			} else {
				skillTextLabel.text = "+[fff700]" + param1 + "%[-] attack speed.";
			}
			break;
		// Speed and range values are shown in tenths, so a stored 15 shows as +1.5.
		case 13:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器の弾速を[fff700]" + "+"+param1*0.1F+"[-]する";
			} else {
				skillTextLabel.text = "[fff700]+" + param1*0.1F + "[-] bullet speed.";
			}
			break;
		case 14:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器の飛距離を[fff700]" + "+"+param1*0.1F+"[-]する";
			} else {
				skillTextLabel.text = "[fff700]+" + param1*0.1F + "[-] range.";
			}
			break;
		// The last four skills are on or off effects, so param1 is not shown.
		case 15:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に[fff700]" + "ホーミング効果[-]追加";
			} else {
				skillTextLabel.text = "Adds a [fff700]homing[-] effect to a weapon.";
			}
			break;
		case 16:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に[fff700]爆発[-]の効果を与える";
			} else {
				skillTextLabel.text = "Adds an [fff700]explosive[-] effect to a weapon.";
			}
			break;
		case 17:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に[fff700]貫通[-]の効果を与える";
			} else {
				skillTextLabel.text = "Adds an [fff700]piercing[-] effect to a weapon.";
			}
			break;
		case 18:
			if (GlobalParam.langage == 0) {
				skillTextLabel.text = "装着した武器に[fff700]オブジェクト破壊[-]の効果を与える";
			} else {
				skillTextLabel.text = "Adds an [fff700]object breaking[-] effect to a weapon.";
			}
			break;
		}
	}
}
