/*
 * Computes an idle reward that builds up with the time since the last collection, shows it in a
 * stock window and pays it out. ShowGetSomething turns the saved timestamp into elapsed minutes
 * capped at 180, then derives the gold, the number of treasure boxes and each box's rarity, which
 * stays in PlayerPrefs until the box is opened. GetStockItems opens the boxes one by one through
 * OpenTorejar, counts the gold into GlobalParam.haveGold with the UpdateFanction coroutine, and
 * restarts the timer through TimeSave. The shared flags GlobalParam.MainWindowOpenFlg and
 * WindowOpenFlg decide when opening, collecting and closing are allowed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.iOS;

public class StockCkecker : MonoBehaviour
{
    #region 内部パラメータ群
    /// <summary>
    /// Tick count of the last collection, read from the "ExpAddTime" key; if the key is absent it
    /// keeps its previous value, which is 0 on a fresh component, so the elapsed time clamps to the
    /// maximum.
    /// </summary>
    long oldTime;
    int GetTotalGold = 0;           //ストックからもらえる総ゴールドの値
    int GetTorejarNum = 0;          //ストックから生成する宝箱の数
    public GameObject[] torejyarBox;//宝箱                     
    int maxGold = 0;                //もらえる最大ゴールド
    /// <summary>
    /// Highest cleared battle ID, read from "ClearDansion"; OpenTorejar uses it as the exclusive
    /// upper bound of Random.Range.
    /// </summary>
    int maxArea = 0;                
    int minArea = 0;                //生成するバトルIDの範囲（最大から最小の12になってる）
    int torejyarIndex = 0;          //生成した宝箱のインデックス（よく使われる）
    public UILabel getGoldLAbel;    //獲得できるゴールドのラベル
    public GameObject stockWindow;  //トレジャーウィンドウ本体
    public Color[] TorejyarBocColor;//宝箱の色（獲得済みはグレー）
    const float maxTime = 180f;     //溜められる最大時間 180分                                    
    /// <summary>
    /// Seconds between count-up steps; with mainasNum at 0.02 a full bar drains in 50 steps, about
    /// one second.
    /// </summary>
    float upDateTime = 0.02f;       //上がる更新時間
    float mainasNum = 0.02f;        //減らしていく値
    /// <summary>
    /// Elapsed whole minutes since oldTime, clamped to 0..180 in ShowGetSomething.
    /// </summary>
    long diff;                      //差分時間
    public UIProgressBar bar;       //あとどのくらい時間がたまるかのバー
    public UILabel timeLabel;       //残り時間のラベル
    bool buttonEnableFlg = false;   //ボタンが一回押されたらロックするフラグ
    public GameObject GetItemsButton;//獲得ボタン本体
    public Color[] buttonColor;     //ボタンカラー
    public GameObject tyutorealWindow;
    public BlackSmisControoler bloackSmisControoler;
    /// <summary>
    /// Running total of gold added by the current count-up, reset on each opening.
    /// </summary>
    int degubAddGold;
    public GameObject maxBuge;
    public ADController adControoler;
    public SoundController soundControoler;

    public GameObject itemPlate;                                //アイテムプレート本体
    public GameObject skillPlate;                               //スキルプレート本体
    public GameObject materialPlate;                            //素材アイテムプレート本体
    public GameObject SPItemPlate;                              //SPアイテム
    #endregion

    /// <summary>
    /// Does nothing while another main window is open; otherwise it marks the window open and
    /// rebuilds every value from the saved time, so reopening after a collection shows a fresh
    /// count.
    /// </summary>
    public void ShowGetSomething()
    {
        if (!GlobalParam.MainWindowOpenFlg)
        {
            GlobalParam.MainWindowOpenFlg = true;
            //初回のみチュートリアルメッセージを出したい
            if (PlayerPrefs.GetInt("TrainingTyutorealFlg3") == 0)
            {
                tyutorealWindow.SetActive(true);
                tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(3);
                //バトル画面を開いたフラグ
                GlobalParam.WindowOpenFlg = true;
            }

            stockWindow.SetActive(true);
            GetTorejarNum = 0;
            // OpenTorejar uses torejyarIndex as the next box to open, so it must restart at slot 0
            // on every opening.
            torejyarIndex = 0;
            degubAddGold = 0;

            //保存用時間が読み込めたら
            if (PlayerPrefs.HasKey("ExpAddTime"))
            {
                string tempTime = PlayerPrefs.GetString("ExpAddTime");
                oldTime = System.Convert.ToInt64(tempTime);
            }

            // Ticks are 100 ns, so dividing by 10,000,000 gives seconds and then by 60 gives whole
            // minutes; for example 2 hours and 30 seconds yields 120.
            diff = ((System.DateTime.Now.Ticks - oldTime) / 10000000) / 60;
            if (diff > maxTime)
            {
                diff = (int)maxTime;
            }
            else if (diff < 0)
            {
                diff = 0;
            }

            //一番大きい値を取得
            maxArea = PlayerPrefs.GetInt("ClearDansion");
            // Keeps a window of 12 IDs below the highest cleared one, floored at 0.
            minArea = maxArea - 12;
            if (minArea < 0)
            {
                minArea = 0;
            }

            //もらえる最大ゴールドを取得する
            if (PlayerPrefs.GetInt("unitLevel0") < UnitData.UnitDatas.GetLength(0))
            {
                maxGold = UnitData.UnitDatas[PlayerPrefs.GetInt("unitLevel0"), 3];
            }
            else
            {
                // Levels past the table's last row add 1000 gold each to that row's value; with a
                // 50-row table and level 52, the result is row 49's value plus 3000.
                maxGold = UnitData.UnitDatas[UnitData.UnitDatas.GetLength(0) - 1, 3] + (1000 * (PlayerPrefs.GetInt("unitLevel0") - (UnitData.UnitDatas.GetLength(0) - 1)));
            }

            //値を計算
            GetTotalGold = (int)(maxGold * diff / maxTime);
            // Gold grows linearly with elapsed time, so maxGold 3000 after 90 minutes gives 1500.
            // One box is earned per 45 minutes, which gives at most 4 before the cap below.
            GetTorejarNum = ((int)(diff / 45));

            // The bar starts at the same fraction as the gold, so UpdateFanction's drain empties
            // both together.
            bar.value = diff / maxTime;

            ShowStockTime();
            //獲得できるトレジャーボックスは宝箱の数まで
            if (GetTorejarNum > torejyarBox.Length)
            {
                GetTorejarNum = torejyarBox.Length;
            }
            for (int i = 0; i < torejyarBox.Length; i++)
            {
                if (i < GetTorejarNum)
                {
                    int tempRearty = 0;
                    // A rarity stored for this slot is reused, so reopening shows the same box. A
                    // stored -1, written by OpenTorejar once the box opens, triggers a new roll:
                    // 80% rarity 0, 15% rarity 1, 5% rarity 2.
                    if (PlayerPrefs.GetInt("StockTorejarRearty" + i) != -1)
                    {
                        tempRearty = PlayerPrefs.GetInt("StockTorejarRearty" + i);
                    }
                    else
                    {
                        int tempRand = Random.Range(0, 100);
                        if (tempRand < 80)
                        {
                            tempRearty = 0;
                        }
                        else if (tempRand < 95)
                        {
                            tempRearty = 1;
                        }
                        else
                        {
                            tempRearty = 2;
                        }
                        PlayerPrefs.SetInt("StockTorejarRearty" + i, tempRearty);
                    }
                    torejyarBox[i].GetComponent<UISprite>().color = TorejyarBocColor[0];//色はこっちにもってこちゃうから変更
                    torejyarBox[i].GetComponent<UISprite>().spriteName = "TorejyarBox-" + tempRearty;
                }
                else
                {
                    // Slots beyond the earned count show the grey opened sprite.
                    torejyarBox[i].GetComponent<UISprite>().color = TorejyarBocColor[1];
                    torejyarBox[i].GetComponent<UISprite>().spriteName = "TorejyarBox-0-op";
                }
            }

            getGoldLAbel.text = GetTotalGold.ToString("N0") + "G";

            // With no gold there is nothing to collect, so the button is disabled and greyed.
            if (GetTotalGold == 0)
            {
                GetItemsButton.GetComponent<UIButton>().enabled = false;
                GetItemsButton.GetComponent<UIButton>().defaultColor = buttonColor[1];
                GetItemsButton.GetComponentInChildren<UILabel>().color = buttonColor[1];
            }
            else
            {
                GetItemsButton.GetComponent<UIButton>().enabled = true;
                GetItemsButton.GetComponent<UIButton>().defaultColor = buttonColor[0];
                GetItemsButton.GetComponentInChildren<UILabel>().color = buttonColor[0];
            }
        }
    }

    public void GetStockItems()
    {
        // Blocked while a plate or the tutorial has set WindowOpenFlg.
        if (!GlobalParam.WindowOpenFlg)
        {
            for (int i = 0; i < GetTorejarNum; i++)
            {
                // Box i opens after 0.5*i seconds, the first one at once. Each call opens the box
                // at torejyarIndex and then advances it, so the boxes open in slot order.
                Invoke("OpenTorejar", 0.5f * i);
            }

            // This lock stops CloseStockWindow from closing the window until ButtonEnable clears
            // it at the end of the count-up.
            buttonEnableFlg = true;
            StartCoroutine("UpdateFanction");

            GetItemsButton.GetComponent<UIButton>().enabled = false;
            GetItemsButton.GetComponent<UIButton>().defaultColor = buttonColor[1];
            GetItemsButton.GetComponentInChildren<UILabel>().color = buttonColor[1];

            //バッヂを非表示に
            maxBuge.SetActive(false);

            // The timer restarts now; the coroutine keeps working from the GetTotalGold value that
            // was already computed.
            TimeSave();

            if (PlayerPrefs.GetInt("NotificationFlg") == 0)
            {
                // Scheduled 180 minutes ahead, when the stock will be full again.
                SetNotification();
            }
        }
    }


    void SetNotification()
    {

        // The title and body are picked by GlobalParam.langage, with 0 selecting the Japanese
        // pair.
        string[] Message = new string[2];
        if (GlobalParam.langage == 0)
        {
            Message[0] = "無限のトレジャーソウル";
            Message[1] = "トレジャーボックスにアイテムがたまりました!";
        }
        else
        {
            Message[0] = "Tiny Wars";
            Message[1] = "The citizens are bringing money to give as tribute.";
        }
        NotificationServices.ScheduleLocalNotification(new LocalNotification { alertAction = Message[0], alertBody = Message[1], fireDate = System.DateTime.Now.AddMinutes(maxTime) });
    }

    void ButtonEnable()
    {
        buttonEnableFlg = false;
        // Gold is stored as a string. Save flushes every pending PlayerPrefs change, including the
        // ExpAddTime value set by TimeSave.
        PlayerPrefs.SetString("HaveGold", GlobalParam.haveGold.ToString());
        PlayerPrefs.Save();
    }

    void ShowStockTime()
    {
        // Seconds left until the stock is full: 10800 minus the elapsed seconds. With 3725 s
        // elapsed, 7075 s remain, shown as 01:57:55 (hour 7075/3600=1, minute floor(3475/60)=57,
        // second 7075 mod 60=55).
        long restTime = (long)(((maxTime * 60) - ((System.DateTime.Now.Ticks - oldTime) / 10000000)));
        float hour = Mathf.Floor(restTime / 3600);
        float min = Mathf.Floor((restTime - hour * 3600) / (60));
        float sec = Mathf.Floor(restTime % (60));
        if (GlobalParam.langage == 0)
        {
            // A negative remainder means the cap has already been reached.
            if (restTime < 0)
            {
                timeLabel.text = "Max";
            }
            else
            {
                timeLabel.text = "Maxまであと [ffcc00]" + string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec, restTime % 1 * 100) + "[-]";
            }
        }
        else
        {
            if (restTime < 0)
            {
                timeLabel.text = " Maximum";
            }
            else
            {
                timeLabel.text = " [ffcc00]" + string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec, restTime % 1 * 100) + " sec.[-] remaining until Max";
            }
        }

        if (stockWindow.activeSelf)
        {
            // Refreshes once per second while the window stays active, and stops once it is
            // hidden.
            Invoke("ShowStockTime", 1);
        }
    }

    void OpenTorejar()
    {
        // The integer Random.Range excludes maxArea and returns minArea when the two are equal.
        int rand = Random.Range(minArea, maxArea);
        // Integer steps: the ID modulo maxMissonNum, then divided by areaBetweem.
        int area = rand % GlobalParam.maxMissonNum / GlobalParam.areaBetweem;
        int tempRearty = PlayerPrefs.GetInt("StockTorejarRearty" + torejyarIndex);
        // Marks the slot as used, so the next stock rolls a new rarity for it.
        PlayerPrefs.SetInt("StockTorejarRearty" + torejyarIndex, -1);
        torejyarBox[torejyarIndex].GetComponent<TorejyarBoxSprite>().dropRearity = tempRearty;
        torejyarBox[torejyarIndex].GetComponent<TorejyarBoxSprite>().areaNum = area;
        torejyarBox[torejyarIndex].GetComponent<TorejyarBoxSprite>().stockChecker = this;
        torejyarBox[torejyarIndex].GetComponent<TorejyarBoxSprite>().StartMissionID = rand;
        torejyarBox[torejyarIndex].GetComponent<TorejyarBoxSprite>().soundControoler = soundControoler;
        torejyarBox[torejyarIndex].GetComponent<TorejyarBoxSprite>().InstanceTrejyrBox(false, false);
        // The next scheduled call then fills the following slot.
        torejyarIndex++;
    }

    public void CloseStockWindow()
    {
        // Closing is refused while the count-up runs or a sub window is open.
        if (!buttonEnableFlg && !GlobalParam.WindowOpenFlg)
        {
            for (int i = 0; i < torejyarBox.Length; i++)
            {
                // The loop stops at the first inactive box, so only the leading run of active
                // boxes receives DellItemObj.
                if (torejyarBox[i].activeSelf)
                {
                    torejyarBox[i].SendMessage("DellItemObj");
                }
                else
                {
                    break;
                }
            }
            soundControoler.SoundPlay(3);

            stockWindow.SetActive(false);
            GlobalParam.MainWindowOpenFlg = false;
        }
    }

    void TimeSave()
    {
        oldTime = System.DateTime.Now.Ticks;
        PlayerPrefs.SetString("ExpAddTime", oldTime.ToString());
    }

    IEnumerator UpdateFanction()
    {
        while (true)
        {
            int addGold = 0;
            // Each step lowers the bar by 0.02 and moves up to 2% of maxGold. For maxGold 3000
            // after 90 minutes that is 60 gold per step over 25 steps, with the int truncation
            // remainder paid below.
            bar.value -= mainasNum;
            if (GetTotalGold >= (maxGold * mainasNum))
            {
                addGold = (int)(maxGold * mainasNum);
                GetTotalGold -= (int)(maxGold * mainasNum);
            }
            else
            {
                addGold = GetTotalGold;
                GetTotalGold = 0;
            }

            GlobalParam.haveGold += addGold;
            getGoldLAbel.text = GetTotalGold.ToString("N0") + "G";
            degubAddGold += addGold;
            soundControoler.SoundPlay(1);
            // The count-up ends on the bar rather than on GetTotalGold, so any gold still left when
            // the bar empties is added here.
            if (bar.value <= 0)
            {
                GlobalParam.haveGold += GetTotalGold;
                GetTotalGold = 0;
                // Stopping the coroutine by name means it is not resumed after the yield below.
                // ButtonEnable then unlocks closing and saves the gold.
                StopCoroutine("UpdateFanction");
                getGoldLAbel.text = "0G";
                ButtonEnable();
            }
            yield return new WaitForSeconds(upDateTime);
        }
    }



    public void ShowItemPlate(int itemIndex)
    {
        itemPlate.SetActive(true);
        itemPlate.GetComponent<ItemPlate>().InstancePlate(itemIndex, false, 1, -1, 0);
        // While a plate is shown, WindowOpenFlg blocks both GetStockItems and CloseStockWindow.
        GlobalParam.WindowOpenFlg = true;
    }
    public void ShowSkillPlate(int skillIndex)
    {
        skillPlate.SetActive(true);
        skillPlate.GetComponent<SkillListPlate>().InstancePlate(skillIndex, -1, -1);
        GlobalParam.WindowOpenFlg = true;
    }
    public void ShowMateriallate(int skillIndex)
    {
        materialPlate.SetActive(true);
        materialPlate.GetComponent<MaterialPlate>().InstancePlate(skillIndex, -1, -1);
        GlobalParam.WindowOpenFlg = true;
    }
    public void ShowSpItemPlate()
    {
        SPItemPlate.SetActive(true);
        GlobalParam.WindowOpenFlg = true;
    }

    public void CloseSPItemWindow()
    {
        SPItemPlate.SetActive(false);
        // Clearing the flag lets collecting and closing the stock window work again.
        GlobalParam.WindowOpenFlg = false;
    }

    //バッヂを表示するか
    public void CheckShowBage()
    {
        //保存用時間が読み込めたら
        if (PlayerPrefs.HasKey("ExpAddTime"))
        {
            string tempTime = PlayerPrefs.GetString("ExpAddTime");
            oldTime = System.Convert.ToInt64(tempTime);
        }

        // Same elapsed-minute calculation as in ShowGetSomething. The badge appears once 180
        // minutes are reached and is hidden only by GetStockItems.
        diff = ((System.DateTime.Now.Ticks - oldTime) / 10000000) / 60;
        if (diff >= maxTime)
        {
            maxBuge.SetActive(true);
        }
    }
}
