/*
 * Daily login reward popup in which the player opens one of three boxes, then, after a rewarded
 * ad, one of the remaining two. ClickFirstBox draws a weighted coin amount for the picked box and
 * deals the other amounts to the other boxes. Each amount is stored as text in its button's name.
 * About 1.5 s later ShowCoinAnim flies coins to the counter, counts it up and creates an
 * ObtainCoin entity. It then either offers the second round or closes the panel. An ad reward
 * reopens choice, and ShowBox rebuilds the two remaining boxes for ClickSecondBox. _canChoose
 * allows one pick per round.
 */
using Sources.Models.Config;
using Sources.Mono.Utils;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Sources.Mono.Views.Ui.MainUI;
using DG.Tweening;
using deVoid.Utils;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using Spine.Unity;

public class LoginRewardPanel : UnityGameView, IEventListener
{
    public Button boxBtnModel;
    public Image coinImageBg;
    public RawImage coinImageCoin;
    public GameObject coinImageEffect;
    public Text coinText;
    public GameObject firstLayout;
    public GameObject secondLayout;
    public GameObject mainLayout;
    /// <summary>
    /// Seconds left before another arrival effect may spawn; Update counts it down, so effects
    /// appear at most once per 0.2 s.
    /// </summary>
    private float coinEffectTime = 0;
    /// <summary>
    /// Spawned arrival effects, oldest first; CoinParticelCallBack destroys from the front.
    /// </summary>
    private List<GameObject> coinEffectList=new List<GameObject>() ;
    /// <summary>
    /// Box buttons; after the first pick each GameObject name holds that box's coin amount.
    /// </summary>
    private List<Button> boxBtns=new List<Button>();
    /// <summary>
    /// -1 means no pick yet in that round. _firstBoxIndex selects which layout ShowBox builds, and
    /// _secondBoxIndex decides what follows the count-up.
    /// </summary>
    private int _firstBoxIndex = -1;
    private int _secondBoxIndex = -1;
    private int _curBoxIndex = -1;
    
    private UiEntity _uiEntity;
    /// <summary>
    /// Reset to true by RefreshView and OnAdReward, and cleared by each click, so a round accepts
    /// one pick.
    /// </summary>
    private bool _canChoose;

    void Start()
    {
        boxBtnModel.gameObject.SetActive(false);
        // Places the local coin counter at the world position of the parent MainPanel's counter,
        // so the flown coins land where the main counter sits. The parent must have a MainPanel.
        Vector3 mainCoinImagePos = transform.parent.GetComponent<MainPanel>().coinImageBg.transform.position;
        coinImageBg.transform.position = mainCoinImagePos;

        firstLayout.SetActive(true);
        secondLayout.SetActive(false);

        coinText.text = _contexts.userState.coin.value.ToString();
        // Hides the counter almost instantly; it fades in when coins fly.
        coinImageBg.CrossFadeAlpha(0, 0.01f, false);
        coinText.CrossFadeAlpha(0, 0.01f, false);
    }

    void Update()
    {
        if (coinEffectTime > 0)
        {
            coinEffectTime -= Time.deltaTime;
        }
    }

    public override void RefreshView(Contexts contexts, Entitas.IEntity entity)
    {
        // Paired with the true dispatch in OnClose.
        Signals.Get<ButtonShinyMaskSignal>().Dispatch(false);
        _uiEntity = (UiEntity) entity;
        _canChoose = true;
        ShowBox();
    }

    public void RegisterListeners(Contexts contexts, Entitas.IEntity entity)
    {
        Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
        Signals.Get<AdCloseSignal>().AddListener(OnAdClosed);
    }

    void OnDestroy()
    {
        Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
        Signals.Get<AdCloseSignal>().RemoveListener(OnAdClosed);
    }

    public void OnClose()
    {
        SoundPlayer.Instance.ButtonClick();
        _uiEntity.isDestroyed = true;
        Signals.Get<ButtonShinyMaskSignal>().Dispatch(true);

        //弹窗
        _contexts.ui.CreateEntity().isUITrigger = true;
    }

    private void ShowBox()
    {
        if (_firstBoxIndex == -1)
        {
            int num = 3;
            int[] posX = {-230, 0, 230};
            for (int i = 0; i < num; i++)
            {
                Button item = Instantiate(boxBtnModel, mainLayout.transform);
                Vector3 pos = item.transform.localPosition;
                pos.x = posX[i];
                item.transform.localPosition = pos;
                
                // Copies i per iteration, because the lambda would otherwise capture the shared
                // loop variable and every box would report 3.
                int boxIndex = i;
                item.onClick.RemoveAllListeners();
                item.onClick.AddListener(delegate { ClickFirstBox(boxIndex); });
                Transform tex = item.transform.Find("Text");
                tex.gameObject.SetActive(false);
                // The amount label stays hidden at this offset until a box is opened.
                tex.transform.localPosition = new Vector3(-68, 36, 0);
                
                boxBtns.Add(item);
            }
        }
        else
        {
            // Example: first pick 1 hides and removes button 1. Former buttons 0 and 2 become 0
            // and 1 at x = -150 and 150. Old listeners are cleared so the first-round handler no
            // longer fires.
            int num = 2;
            int[] posX = {-150, 150};
            boxBtns[_firstBoxIndex].gameObject.SetActive(false);
            boxBtns.RemoveAt(_firstBoxIndex);
            for (int i = 0; i < num; i++)
            {
                Button item =boxBtns[i] ;
                Vector3 pos = item.transform.localPosition;
                pos.x = posX[i];
                item.transform.localPosition = pos;
                
                int boxIndex = i;
                item.onClick.RemoveAllListeners();
                item.onClick.AddListener(delegate { ClickSecondBox(boxIndex); });
                Transform tex = item.transform.Find("Text");
                tex.gameObject.SetActive(false);
                tex.transform.localPosition = new Vector3(-68, 36, 0);
            }
        }
    }

    private void ClickFirstBox(int boxIndex)
    {
        if (!_canChoose)
        {
            return;
        }

        _canChoose = false;
        _firstBoxIndex = boxIndex;
        _curBoxIndex = boxIndex;
        List<int[]> loginRewards = new List<int[]>();
        int tempProb = 0;
        foreach (LoginRewardConfigModel i in Contexts.sharedInstance.config.loginReward.value)
        {
            // Each entry owns the inclusive range [start, start + rate*100 - 1]. Example: rates
            // 0.5, 0.3 and 0.2 give [0,49], [50,79] and [80,99] with tempProb 100. The int
            // Random.Range(0, 100) returns 0 to 99, so 63 selects the second entry. rate*100 is
            // truncated to an int.
            int[] item = {i.coin, tempProb, tempProb + ((int) (i.rate * 100)) - 1};
            loginRewards.Add(item);
            tempProb += (int) (i.rate * 100);
        }

        int random = Random.Range(0, tempProb);
        // Stays 0 if no range contains the draw.
        int itemIndex = 0;

        for (int i = 0; i < loginRewards.Count; i++)
        {
            int[] item = loginRewards[i];
            if (item[1] <= random && item[2] >= random)
            {
                itemIndex = i;
                break;
            }
        }

        boxBtns[boxIndex].name = loginRewards[itemIndex][0].ToString();
        // Marking the amount -1 removes it from the pool, so the other boxes get different
        // entries.
        loginRewards[itemIndex][0] = -1;
        boxBtns[boxIndex].transform.Find("baoxiang_lz_tx_01").gameObject.SetActive(true);
        boxBtns[boxIndex].transform.Find("baoxiang_lz_tx_02").gameObject.SetActive(false);
        boxBtns[boxIndex].transform.Find("baoxiang_bz_tx_01").gameObject.SetActive(true);
        Transform spine = boxBtns[boxIndex].transform.Find("baoxiang_kai_dh");
        spine.gameObject.SetActive(true);

        SoundPlayer.Instance.OpenBox();
        // After 1.5 s, plays "bx_fei" on track 1, flies the coins from this box and fades the
        // counter in.
        DOTween.Sequence().AppendInterval(1.5f).OnComplete(delegate
        {
            spine.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
            spine.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
            spine.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(1, "bx_fei", false);
            int oriCoin = _contexts.userState.coin.value;
            int nowCoin = oriCoin + Convert.ToInt32(boxBtns[boxIndex].name);
            ShowCoinAnim(boxBtns[boxIndex].gameObject, oriCoin, nowCoin);
            coinImageBg.CrossFadeAlpha(1, 0.5f, false);
            coinText.CrossFadeAlpha(1, 0.5f, false);
        });
        DOTween.Sequence().AppendInterval(3f).OnComplete(delegate
        {
            boxBtns[boxIndex].transform.Find("baoxiang_lz_tx_01").gameObject.SetActive(false);
        });
        
        // Hides the box image itself once it is opened.
        boxBtns[boxIndex].GetComponent<Image>().color = new Color(1, 1, 1, 0);

        // The other boxes take the first unused entries in config order. Example: amounts 10, 20
        // and 50 with 20 drawn give 10 and 50 to the other boxes, in button order.
        for (int i = 0; i < boxBtns.Count; i++)
        {
            if (i != boxIndex)
            {
                for (int j = 0; j < loginRewards.Count; j++)
                {
                    if (loginRewards[j][0] != -1)
                    {
                        boxBtns[i].name = loginRewards[j][0].ToString();
                        loginRewards[j][0] = -1;
                        break;
                    }
                }
            }
        }

        // Reveals every box's amount and drifts the labels up 1 unit over 1.5 s.
        foreach (Button item in boxBtns)
        {
            Transform textTran = item.transform.Find("Text");
            textTran.gameObject.SetActive(true);
            textTran.GetComponent<Text>().text = item.name;
            textTran.transform.DOBlendableMoveBy(new Vector3(0, 1, 0), 1.5f);
        }

        firstLayout.SetActive(false);
        // The claim time is recorded only on the first pick.
        _contexts.userState.ReplaceLoginRewardTime(TimeUtils.UtcNow());
    }

    /// <summary>
    /// Draws nothing; the amount was already stored in the button name by ClickFirstBox. It also
    /// leaves the reward time untouched.
    /// </summary>
    private void ClickSecondBox(int boxIndex)
    {
        if (!_canChoose)
        {
            return;
        }

        _canChoose = false;
        _secondBoxIndex = boxIndex;
        _curBoxIndex = boxIndex;

        boxBtns[boxIndex].transform.Find("baoxiang_lz_tx_01").gameObject.SetActive(true);
        boxBtns[boxIndex].transform.Find("baoxiang_lz_tx_02").gameObject.SetActive(false);
        boxBtns[boxIndex].transform.Find("baoxiang_bz_tx_01").gameObject.SetActive(true);
        Transform spine = boxBtns[boxIndex].transform.Find("baoxiang_kai_dh");
        spine.gameObject.SetActive(true);

        SoundPlayer.Instance.OpenBox();
        DOTween.Sequence().AppendInterval(1.5f).OnComplete(delegate
        {
            spine.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
            spine.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
            spine.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(1, "bx_fei", false);
            int oriCoin = _contexts.userState.coin.value;
            int nowCoin = oriCoin + Convert.ToInt32(boxBtns[boxIndex].name);
            ShowCoinAnim(boxBtns[boxIndex].gameObject, oriCoin, nowCoin);
            coinImageBg.CrossFadeAlpha(1, 0.5f, false);
            coinText.CrossFadeAlpha(1, 0.5f, false);
        });
        
        boxBtns[boxIndex].GetComponent<Image>().color = new Color(1, 1, 1, 0);

        foreach (Button item in boxBtns)
        {
            Transform textTran = item.transform.Find("Text");
            textTran.gameObject.SetActive(true);
            textTran.GetComponent<Text>().text = item.name;
            textTran.transform.DOBlendableMoveBy(new Vector3(0, 1, 0), 1.5f);
        }

        firstLayout.SetActive(false);
    }

    //飞金币动效
    private float ShowCoinAnim(GameObject box, int oriCoins, int nowCoins)
    {
        Vector3[] boxPath = new Vector3[]
        {
            new Vector3(-29, 67, 0),
            new Vector3(-2, -66, 0),
            new Vector3(36, 63, 0),
            new Vector3(71, 49, 0),
            new Vector3(-57, 19, 0),
            new Vector3(-7, 16, 0),
            new Vector3(-32, -7, 0),
            new Vector3(83, -21, 0),
            new Vector3(-65, -5, 0),
            new Vector3(-24, 35, 0),
            new Vector3(25, 33, 0),
            new Vector3(-25, 89, 0),
            new Vector3(22, 63, 0),
            new Vector3(-11, -21, 0)
        };

        Vector2 coinImageLocalPos;
        // Converts the counter and box positions into this panel's local space through the UI
        // camera, so paths and offsets share one frame.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(),
            GameObjectCache.UICamera.WorldToScreenPoint(coinImageCoin.transform.position), GameObjectCache.UICamera,
            out coinImageLocalPos);
        Vector2 boxLocalPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(),
            GameObjectCache.UICamera.WorldToScreenPoint(box.transform.position), GameObjectCache.UICamera,
            out boxLocalPos);

        // Template instantiated far off-screen and cloned for each coin; it is destroyed after the
        // loop.
        GameObject emptyCoin = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Effect/jinbi_dh_01"));
        emptyCoin.transform.position = new Vector3(9999, 9999, 9999);

        float startTime = 0.3f;
        float coinFlyTime = 0.4f;
        float intervalTime = 0.1f;
        int pathNum = boxPath.Length;
        for (int i = 0; i < pathNum; i++)
        {
            // One coin per offset, placed around the box at z = -100.
            Vector3 fromCoin = new Vector3(boxLocalPos.x, boxLocalPos.y, -100) + boxPath[i];
            GameObject coin = Object.Instantiate(emptyCoin, transform);
            coin.transform.localPosition = fromCoin;
            Vector3 scale = coin.transform.localScale;
            coin.transform.localScale = scale * 0.7f;
            // Starts each coin's animation at a random point in tenths, so the coins aren't in
            // step.
            coin.GetComponent<Animator>().Play("jinbi_dh_01", -1, Random.Range(0, 10) / 10f);
            Vector3[] paths = new Vector3[3];
            // In DOTween's CubicBezier path, paths[0] is the target near the counter. paths[1] and
            // paths[2] are control points jittered by -50 to 49.
            paths[0] = new Vector3(coinImageLocalPos.x, coinImageLocalPos.y, fromCoin.z);
            paths[1] = coin.transform.localPosition + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), 0);
            paths[2] = paths[0] + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), 0);
            // Coin i flies for 0.4 + 0.1*i s: coin 0 takes 0.4 s and coin 13 takes 1.7 s, so
            // arrivals are staggered.
            DOTween.Sequence().Append(coin.transform
                .DOLocalPath(paths, coinFlyTime + i * intervalTime, PathType.CubicBezier, PathMode.Full3D, 10)
                .SetEase(Ease.InSine).OnComplete(() =>
                {
                    Object.Destroy(coin);
                    if (coinEffectTime <= 0)
                    {
                        GameObject effect = Object.Instantiate(coinImageEffect, coinImageCoin.transform);
                        effect.SetActive(true);
                        coinEffectList.Add(effect);
                        coinEffectTime = 0.2f;
                    }
                    DeviceUtils.doVibrate(1);
                }));
            // After a 0.3 s delay, each coin scales to an absolute 70 over its own flight time.
            DOTween.Sequence().AppendInterval(startTime).Append(coin.transform
                .DOScale(70f, coinFlyTime + i * intervalTime));
        }

        Object.Destroy(emptyCoin);
        // flyTime = 14 * 0.1 = 1.4 s of counting, starting after 0.3 + 0.4 = 0.7 s.
        float flyTime = pathNum * intervalTime;

        coinText.text = oriCoins.ToString();
        DOTween.To(() => oriCoins, (value) => { coinText.text = value.ToString(); }, nowCoins, flyTime).SetEase(
                Ease.InSine)
            .SetDelay(startTime + coinFlyTime).OnComplete(delegate
            {
                // Reports the change from oriCoins to nowCoins as a LoginReward once the count-up
                // ends.
                _contexts.userState.CreateEntity()
                    .AddObtainCoin(oriCoins, nowCoins, CoinChangeWay.LoginReward);

                // After the first round, hides the counter and shows the second layout; after the
                // second round, closes the panel.
                if (_secondBoxIndex == -1)
                {
                    coinImageBg.CrossFadeAlpha(0, 0.5f, false);
                    coinText.CrossFadeAlpha(0, 0.5f, false);
                    secondLayout.SetActive(true);
                }
                else
                {
                    OnClose();
                }
            });
        SoundPlayer.Instance.FlyCoin();
        return startTime + coinFlyTime + flyTime;
    }

    /// <summary>
    /// Destroys the oldest arrival effect; does nothing when the list is empty.
    /// </summary>
    public void CoinParticelCallBack()
    {
        if (coinEffectList.Count > 0)
        {
            Object.Destroy(coinEffectList[0]);
            coinEffectList.RemoveAt(0);
        }
    }

    public void OnAd()
    {
        SoundPlayer.Instance.ButtonClick();
        AdPlayer.ShowRewardAd("DailyRewardPanelRewardAd");
        // The main layout stays hidden while the ad runs; OnAdReward or OnAdClosed shows it again.
        mainLayout.SetActive(false);
    }

    private void OnAdReward(string placeId)
    {
        // Reacts only to this placement id. It hides the counter and reopens choice through
        // ShowBox's two-box branch.
        if ("DailyRewardPanelRewardAd".Equals(placeId))
        {
            coinImageBg.CrossFadeAlpha(0, 0.01f, true);
            coinText.CrossFadeAlpha(0, 0.01f, true);
            _canChoose = true;
            firstLayout.SetActive(true);
            secondLayout.SetActive(false);
            ShowBox();
            mainLayout.SetActive(true);
        }
    }

    /// <summary>
    /// Reacts to any placement id and only restores visibility; it does not reopen the boxes.
    /// </summary>
    public void OnAdClosed(string placeId)
    {
        coinImageBg.CrossFadeAlpha(0, 0.01f, true);
        coinText.CrossFadeAlpha(0, 0.01f, true);
        mainLayout.SetActive(true);
    }
}
