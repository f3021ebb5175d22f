/*
 * Rolls a random weather once at scene start, after at least one dungeon clear, and publishes its
 * wetherDropBunas and wetherReaMonsterApper values through GlobalParam.
 */
using UnityEngine;

public class WetherControoler : MonoBehaviour
{
    public Material[] wetherMaterials;
    public MeshRenderer wetherMaterial;
    public AltimateObjMove wetherObjMove;
    public GameObject rainObj;
    public GameObject rainSprite;
    public GameObject fineObj;
    int wetherId = 0;

    void Start()
    {
        // GetInt returns 0 for a missing key, so before any clear no weather is rolled and the
        // GlobalParam values are not reset here.
        if (PlayerPrefs.GetInt("ClearDansion") > 0)
        {
            GlobalParam.wetherDropBunas = 0;
            GlobalParam.wetherReaMonsterApper = 0;
            // Gives 0 to 99. Below 10 is id 0 (10%), 10 to 74 id 1 (65%), 75 to 87 id 2 (13%), 88
            // to 94 id 3 (7%), and 95 to 99 id 4 (5%).
            int randam = Random.Range(0, 100);
            if (randam < 10)
            {
                wetherId = 0;
                wetherObjMove.dontMoveFlg = true;
                fineObj.SetActive(true);
                wetherMaterial.gameObject.SetActive(false);
                GlobalParam.wetherDropBunas = 5;
            }
            else if (randam < 75)
            {
                wetherId = 1;
                // wetherMaterials is indexed by wetherId, so it needs at least five entries.
                wetherMaterial.material = wetherMaterials[wetherId];
                GlobalParam.wetherReaMonsterApper = 1;
            }
            else if (randam < 88)
            {
                wetherId = 2;
                GlobalParam.wetherReaMonsterApper = 3;
                wetherMaterial.material = wetherMaterials[wetherId];
            }
            else if (randam < 95)
            {
                wetherId = 3;
                GlobalParam.wetherDropBunas = 3;
                GlobalParam.wetherReaMonsterApper = 5;
                rainObj.SetActive(true);
                wetherMaterial.gameObject.SetActive(false);
                rainSprite.SetActive(true);
            }
            else
            {
                wetherId = 4;
                GlobalParam.wetherDropBunas = 5;
                GlobalParam.wetherReaMonsterApper = 7;
                rainObj.SetActive(true);
                rainSprite.SetActive(true);
                wetherMaterial.material = wetherMaterials[wetherId];
            }
        }
    }
}
