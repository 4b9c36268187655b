/*
 * Shows the game-over panel. On entering the layer it fills three labels from text ids, closes an
 * open pause panel and starts a looping brightness pulse on the resurrection sprite, driven each
 * frame by a Signal. Its handlers close the panel, offer revival through an ad prompt or for 5
 * cash, or open a result screen chosen by stage type. Both revival paths mark the in-game data and
 * call the in-game UI's onStartResurrection before removing this panel.
 */
using UnityEngine;

using utillity;
using define;
using rennotia;

using define.note;

public class E_GameoverUI : Entity
{
    #region|– public properties –|

    #endregion

    #region|– private properties –|

    /// <summary>
    /// Cached on first use by the inGameUI property.
    /// </summary>
    E_InGameUI vInGameUI;

    [SerializeField]
    UISprite vResurrectionSprite;

    /// <summary>
    /// Runs from 0 to 360 and restarts itself from its finish callback, so the pulse loops for as
    /// long as the panel updates.
    /// </summary>
    Signal vLightingResurrection = new Signal();

    float vLightValue = 0.0f;
    bool isUpDownLight = false;

    [SerializeField]
    UILabel vResurrectionText;

    [SerializeField]
    UILabel vResultText;
    [SerializeField]
    UILabel vDescText;

    #endregion

    #region|– protected properties –|

    #endregion


    #region|– public method –|

    /// <summary> init </summary>
    override public void init()
    {
        base.init();

        vType = EntityType.gameoverui;
    }

    /// <summary> pushGameData </summary>
    override public void pushGameData()
    {
        base.pushGameData();

        // Subscribes to save data while the panel is in the layer. removeGameData unsubscribes.
        conectGameData(GameDataType.SaveInfomation);
    }

    /// <summary> removeGameData </summary>
    override public void removeGameData()
    {
        base.removeGameData();

        disconectGameData(GameDataType.SaveInfomation);
    }

    /// <summary> enterLayer </summary>
    override public void enterLayer()
    {
        base.enterLayer();

        onStart();
    }

    /// <summary> outLayer </summary>
    override public void outLayer()
    {
        base.outLayer();

        onFinish();
    }

    /// <summary> setLayer </summary>
    override public void setLayer()
    {
        base.setLayer();
    }

    public override bool onBackPressed()
    {
        // The back key counts as the result button only while the panel is active and parented,
        // and returning true reports it as handled.
        if (gameObject.activeSelf && null != gameObject.transform.parent)
        {
            onPressdResult();
            return true;
        }
        else
        {
            return false;
        }
    }

    #endregion

    #region|– private properties (get/set) –|

    E_InGameUI inGameUI {
        get 
        {
            if (null == vInGameUI)
            {
                // Takes the first in-game UI entity in the layer.
                Vector<Entity> vec = LayerMgr.instance.getEntityList(EntityType.ingameui);

                vInGameUI = vec.get(0) as E_InGameUI;
            }

            return vInGameUI;
        }
    }

    #endregion

    #region|– private method –|

    public void onStart()
    {
        vResurrectionText.text = sFunction.onLabelLoadText(35);
        vResultText.text = sFunction.onLabelLoadText(32);
        vDescText.text = sFunction.onLabelLoadText(36);

        Vector<Entity> OptionUI = LayerMgr.instance.getEntityList(EntityType.pauseui);

        // Only the first pause panel found is removed, so it does not stay open under the
        // game-over panel.
        if (OptionUI.count != 0) 
        {
            LayerMgr.instance.remove(OptionUI.get(0));
        }

        vResurrectionSprite.Bright(true);
        onStartLighttingResurrectionSprite();
    }

    public void onFinish()
    {

    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    private void onStartLighttingResurrectionSprite() 
    {
        vLightingResurrection.onStartSignal(0.0f, 360.0f, new System.Action<float>(onUpdateLighttingResurrectionSprite), new System.Action(onFinishLighttingResurrectionSprite));
    }

    private void onUpdateLighttingResurrectionSprite(float _delta)
    {
        float value = vLightingResurrection.value;

        // Brightness is 1 + 0.5 × the signal value, e.g. a value of 0.4 gives 1.2.
        vResurrectionSprite.Bright(1.0f + (value * 0.5f));
    }

    private void onFinishLighttingResurrectionSprite()
    {
        vLightingResurrection.onStartSignal(0.0f, 360.0f, new System.Action<float>(onUpdateLighttingResurrectionSprite), new System.Action(onFinishLighttingResurrectionSprite));
    }

    public void onPressedExit() {
        LayerMgr.instance.remove(this);
        SoundMgr.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressdResurrection() {

        // Online with an ad ready, the player gets a yes/no confirmation. Online without an ad, an
        // OK box shows text 63. Offline, an OK box shows text 17 and closes through doRemoveLayer.
        if (sFunction.isAvailableNetwork)
        {
            if (false == AdvertisingMgr.instance.isReady)
            {
                E_OkBox.create(string.Empty, sFunction.onLabelLoadText(63), null);
            }
            else
            {
                E_YesOrNoBox.create(string.Empty, sFunction.toString(sFunction.onLabelLoadText(16)), new E_YesOrNoBox.closeAction(ResurrectionCK));
            }   
        }
        else 
        {
            E_OkBox.create(string.Empty, sFunction.onLabelLoadText(17), new E_OkBox.closeAction(doRemoveLayer));
        }
    }

    public void onPressdGemResurrection()
    {
        SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);

        // Revival costs 5 cash, and the shortfall is shown, e.g. with 3 cash the message gets 2.
        if (saveInfomation.cash < 5)
        {
            E_OkBox.create(string.Empty, sFunction.toString(sFunction.onLabelLoadText(37), 5 - saveInfomation.cash), null);
        }
        else
        {
            E_YesOrNoBox.create(string.Empty, sFunction.toString(sFunction.onLabelLoadText(56)), new E_YesOrNoBox.closeAction(GemResurrectionCK));
        }
    }

    public void ResurrectionCK(bool _value)
    {
        // Acts only on a yes answer. It sets the revival flag, counts the revival, starts the
        // revival in the in-game UI and closes this panel.
        if (_value)
        {
            {
                InGameInfomation inGameInfoData = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(GameDataType.InGameInfomation);

                inGameInfoData.isResurrection = true;
                inGameInfoData.resurrectionCount += 1;
            }

            inGameUI.onStartResurrection();
            LayerMgr.instance.remove(this);
        }
    }

    public void GemResurrectionCK(bool _value)
    {
        if (_value)
        {
            SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);

            // The 5 cash is deducted before the flags are set. isGemResurrection marks this path
            // apart from the ad path.
            saveInfomation.cash -= 5;

            {
                InGameInfomation inGameInfoData = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(GameDataType.InGameInfomation);

                inGameInfoData.isResurrection = true;
                inGameInfoData.isGemResurrection = true;
                inGameInfoData.resurrectionCount += 1;
            }

            inGameUI.onStartResurrection();
            LayerMgr.instance.remove(this);
        }
    }

    public void onPressdResult() 
    {
        LayerMgr.instance.remove(this);
        SoundMgr.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");

        StageType stageType = E_StageMgr.gStageMgr.stagetype;
        
        // Normal stages load the mission result prefab, and boss stages ask the in-game UI for its
        // result screen. Other stage types only close the panel.
        if (stageType == StageType.normal)
        {
            GameObject obj = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "missionresultui");
        }
        else if (stageType == StageType.boss)
        {
            inGameUI.doResultUI();
        }
    }

    private void doRemoveLayer() 
    {
    }

    #endregion


    #region|– public/private/protected method –|

    public override void onUpdateFromLayer()
    {
        // Sets the shared world time to zero on every update, which stops anything driven by world
        // time while this panel updates.
        sValue.gWorldTime = 0.0f;

        // The pulse advances on UI time scaled by 540, so it keeps animating while world time is
        // zero.
        vLightingResurrection.updateSignal(sFunction.uiTime * 540.0f);
    }

    public override void onLateUpdateFromLayer()
    {
        
    }

    public void readFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case GameDataType.SaveInfomation:
                {
                    SaveInfomation saveData = _GameData as SaveInfomation;
                }
                break;
        }
    }

    public void updateFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case GameDataType.SaveInfomation:
                {
                    SaveInfomation saveData = _GameData as SaveInfomation;
                }
                break;
        }
    }

    #endregion
}
