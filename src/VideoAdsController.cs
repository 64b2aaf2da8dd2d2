/*
 * Manages three rewarded-video zones through TapsellPlus, and each TapsellZone holds a zone id and
 * an enable flag. A successful request sets the flag, and the flag is cleared before an ad is
 * shown. Start initializes the SDK and pre-requests the life zone, and requestSpin pre-requests
 * the wheel zone. Each button starts a coroutine: if the zone is not ready, it requests with error
 * messages on, shows a wait panel and waits 8 seconds, then shows the ad only if the request has
 * succeeded by then. Rewards grant heart time, start the wheel with day-task credit, or give the
 * chosen finish gift.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TapsellPlusSDK;
using CodeStage.AntiCheat.ObscuredTypes;

public class VideoAdsController : MonoBehaviour {

    private const string TAPSELL_KEY = "YOUR_TAPSELL_KEY";

    public TapsellZone zoneLife;
    public TapsellZone zoneWheel;
    public TapsellZone zoneFinishReward;
    public LifeController lifeController;
    // Use this for initialization
    void Start () {

        TapsellPlus.initialize(TAPSELL_KEY);
        Request(zoneLife, false);

    }

    public void requestSpin()
    {
        Request(zoneWheel, false);
    }

    /// <summary>
    /// On success the returned id is stored and the zone is enabled. On failure the zone is
    /// disabled, and the message panel opens only when errorHandle is true, so background requests
    /// that pass false fail without a message.
    /// </summary>
    public void Request(TapsellZone zone, bool errorHandle)
    {
        TapsellPlus.requestRewardedVideo(
                    zone.zoneId,
                    (zoneId) =>
                    {
                        Debug.Log("on response " + zoneId);
                        zone.ad = zoneId;
                        zone.enable = true;
                    },
                    (error) =>
                    {
                        Debug.Log("Error " + error.message);
                        if (errorHandle)
                        {
                            lifeController.uiContorller.panelMessage.SetActive(true);
                            lifeController.uiContorller.txtPanelMessage.text = ArabicSupport.ArabicFixer.Fix("دريافت ويدئو با مشکل مواجه شده است\nمجددا تلاش نماييد", false, true);
                            lifeController.uiContorller.txtTitlePanelMessage.text = ArabicSupport.ArabicFixer.Fix("خطا", false, true);
                        }
                        zone.enable = false;
                    });
    }

    public void BtnLife()
    {
        StartCoroutine(lifeLoad());
    }

    IEnumerator lifeLoad()
    {
   
        // Waits a fixed 8 seconds rather than for the response, so an ad that arrives later can be
        // shown on the next press.
        if (zoneLife.enable == false)
        {
            Request(zoneLife, true);
            lifeController.uiContorller.panelWait.SetActive(true);
            yield return new WaitForSeconds(8);


        }

        if (zoneLife.enable == true)
        {
            // The flag is cleared before showing, so a press while this ad is open starts a new
            // request instead of showing it again.
            zoneLife.enable = false;
            TapsellPlus.showAd(
                        zoneLife.zoneId,
                        (zoneId) => Debug.Log("onOpenAd " + zoneId),
                        (zoneId) =>
                        {
                            Debug.Log("onCloseAd " + zoneId);
                            Request(zoneLife, false);
                        },
                        (zoneId) =>
                        {
                            // The reward shortens the heart timer through LifeController, then
                            // requests the next ad.
                            Debug.Log("onReward " + zoneId);
                            lifeController.GiftDecTimeHeart();
                            Request(zoneLife,false);

                        },
                        (error) =>
                        {
                            Debug.Log("onError " + error.message);
                            Request(zoneLife, false);
                        });
        }
        // Hides the wait panel on every path, including when no ad became ready.
        lifeController.uiContorller.panelWait.SetActive(false);
    }

    public void BtnWheelVideo()
    {
        StartCoroutine(spinLoad());
    }

    IEnumerator spinLoad()
    {

        if (zoneWheel.enable == false)
        {
            Request(zoneWheel, true);
            lifeController.uiContorller.panelWait.SetActive(true);
            yield return new WaitForSeconds(8);


        }

        if (zoneWheel.enable == true)
        {
            zoneWheel.enable = false;
            TapsellPlus.showAd(
                        zoneWheel.zoneId,
                        (zoneId) => Debug.Log("onOpenAd " + zoneId),
                        (zoneId) =>
                        {
                            Debug.Log("onCloseAd " + zoneId);
                            Request(zoneWheel, false);
                        },
                        (zoneId) =>
                        {
                            Debug.Log("onReward " + zoneId);
                            // On day 25 a watched wheel video counts toward dayTask2, and on day
                            // 30 toward dayTask1, before the wheel starts.
                            int dayTaskId = ObscuredPrefs.GetInt("dailyAchvDay", 1);
                            if (dayTaskId == 25)
                            {
                                ObscuredPrefs.SetInt("dayTask2", ObscuredPrefs.GetInt("dayTask2", 0) + 1);
                                lifeController.uiContorller.dailyAchivmentManager.CheckDayTasks();
                            }
                            else if (dayTaskId == 30)
                            {
                                ObscuredPrefs.SetInt("dayTask1", ObscuredPrefs.GetInt("dayTask1", 0) + 1);
                                lifeController.uiContorller.dailyAchivmentManager.CheckDayTasks();
                            }

                            lifeController.uiContorller.wheelOfFurtune.WheelStart();
                            Request(zoneWheel, false);
                       },
                        (error) =>
                        {
                            Debug.Log("onError " + error.message);
                            Request(zoneWheel, false);
                        });
        }
        lifeController.uiContorller.panelWait.SetActive(false);
    }

    /// <summary>
    /// indexGift is captured by the reward callback and passed to finishGift.getGift once the ad
    /// pays out.
    /// </summary>
    public void BtnFinishReward(int indexGift)
    {
        lifeController.uiContorller.click.Play();
        StartCoroutine(finishRewardLoad(indexGift));
    }

    IEnumerator finishRewardLoad(int indexGift)
    {

        if (zoneFinishReward.enable == false)
        {
            Request(zoneFinishReward, true);
            lifeController.uiContorller.panelWait.SetActive(true);
            yield return new WaitForSeconds(8);


        }

        if (zoneFinishReward.enable == true)
        {
            zoneFinishReward.enable = false;
            TapsellPlus.showAd(
                        zoneFinishReward.zoneId,
                        (zoneId) => Debug.Log("onOpenAd " + zoneId),
                        (zoneId) =>
                        {
                            Debug.Log("onCloseAd " + zoneId);
                            Request(zoneFinishReward, false);
                        },
                        (zoneId) =>
                        {
                            Debug.Log("onReward " + zoneId);
                            lifeController.uiContorller.finishGift.getGift(indexGift);
                            Request(zoneFinishReward, false);

                        },
                        (error) =>
                        {
                            Debug.Log("onError " + error.message);
                            Request(zoneFinishReward, false);
                        });
        }
        lifeController.uiContorller.panelWait.SetActive(false);
    }

}

/// <summary>
/// Per-zone state: zoneId is set in the Inspector, while ad and enable are hidden and filled at
/// runtime by Request.
/// </summary>
[System.Serializable]
public class TapsellZone
{
    public string zoneId;
    [HideInInspector]
    public string ad;
    [HideInInspector]
    public bool enable;
}
