/*
 * Runs the options panel. Entering the layer fills the localized labels, and the sound and
 * vibration buttons flip flags in the saved settings. onShowSound and onShowVibe then repaint the
 * buttons and apply those flags. pushGameData subscribes to the settings data, so a read or change
 * calls the IDataInfomation methods, which repaint both toggles. A device query at init records
 * whether vibration is supported and forces the saved flag off when it is not. Save and load check
 * the network, ask the player to log in if needed, and start the request directly or from the
 * login callback.
 */
using UnityEngine;
using define;
using @global;

public class E_OptionUI : Entity, IDataInfomation
{
    [SerializeField]
    private UILabel vLeftVersionText = null;
    [SerializeField]
    private UILabel vRightVersionText = null;
    [SerializeField]
    private UILabel vVibeText = null;
    [SerializeField]
    private UILabel vSoundText = null;
    [SerializeField]
    private UILabel vTutoText = null;
    [SerializeField]
    private UILabel vCreditText = null;
    [SerializeField]
    private UILabel vSaveText = null;
    [SerializeField]
    private UILabel vLoadText = null;

    [SerializeField]
    private UIButton vSoundBtn = null;
    [SerializeField]
    private UIButton vVibeBtn = null;

    /// <summary>
    /// Stays true until the device reply arrives. onPressedVibelator combines the toggle with this
    /// flag, so the setting cannot be turned on on a device that reported no vibration.
    /// </summary>
    private bool vHasVibrate = true;

    #region == Initialize method group ==
    public E_OptionUI() : base() { }

    public override void init()
    {
        base.init();

        vType = define.EntityType.optionui;

        // The query answers asynchronously through onRecivetHasVibrate.
        onRequestHasVibrate();
    }

    public override void pushGameData()
    {
        base.pushGameData();
        // After this subscription the data manager calls readFromDataInfomation and
        // updateFromDataInfomation. The matching disconnect is in removeGameData.
        conectGameData(define.GameDataType.SaveInfomation);
    }

    public override void removeGameData()
    {
        base.removeGameData();
        disconectGameData(define.GameDataType.SaveInfomation);
    }

    public override void enterLayer()
    {
        base.enterLayer();
        onStart();
    }

    public override void outLayer()
    {
        base.outLayer();
        onFinish();
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    /// <summary>
    /// Closes only when the panel is active and parented, returning true so the back press is
    /// handled here. Otherwise it returns false and leaves the press to other handlers.
    /// </summary>
    public override bool onBackPressed()
    {
        if (gameObject.activeSelf && null != gameObject.transform.parent)
        {
            onPressedExit();
            return true;
        }
        else
        {
            return false;
        }
    }

    public void onStart()
    {
        vLeftVersionText.text = sFunction.onLabelLoadText(30);
        // This label shows the client version string itself, not localized text.
        vRightVersionText.text = sValue.gClientVer;
        vVibeText.text = sFunction.onLabelLoadText(7);
        vSoundText.text = sFunction.onLabelLoadText(8);
        vTutoText.text = sFunction.onLabelLoadText(53);
        vCreditText.text = sFunction.onLabelLoadText(54);

        vSaveText.text = global.sFunction.onLabelLoadText(57);
        vLoadText.text = global.sFunction.onLabelLoadText(58);
    }

    public void onFinish()
    {

    }

    public void onRequestHasVibrate()
    {
        DeviceConfigConnect.VibrateInfoCommand.request(onRecivetHasVibrate);
    }

    /// <summary>
    /// Only a false reply writes the settings, forcing vibration off and saving. A true reply
    /// leaves the stored choice untouched.
    /// </summary>
    public void onRecivetHasVibrate(DevicePluginStream.ResponesStream _origin, bool _value)
    {
        vHasVibrate = _value;
        if (!vHasVibrate)
        {
            SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            saveInfo.vibator = vHasVibrate;
            saveInfo.onSave();
        }
    }
    #endregion

    public override void OnEnable()
    {}
    public override void OnDisable()
    {}

    #region  == Click event method group ==
    public void onPressedVibelator(UIButton _button)
    {
        SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        // With vHasVibrate true this flips the stored flag. With it false the result is always
        // false, whatever was stored.
        saveInfo.vibator = vHasVibrate && !saveInfo.vibator;
        saveInfo.onSave();
        onShowVibe();

        //effect sound
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressedSound(UIButton _button)
    {
        SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        // Flips the stored sound flag and saves. onShowSound then makes the change audible.
        saveInfo.sound = !saveInfo.sound;
        saveInfo.onSave();
        onShowSound();

        // sound.
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    /// <summary>
    /// Uses the button's disabled sprite as the off image and its hover sprite as the on image. It
    /// sends the same flag to all four sound channels, which is what actually mutes or unmutes.
    /// </summary>
    public void onShowSound()
    {
        SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        if (! saveInfo.sound)
        {
            vSoundBtn.normalSprite = vSoundBtn.disabledSprite;
        }
        else
            vSoundBtn.normalSprite = vSoundBtn.hoverSprite;

        SingletonObject<SoundMgr>.instance.enableWorldBGM(saveInfo.sound);
        SingletonObject<SoundMgr>.instance.enableUIBGM(saveInfo.sound);
        SingletonObject<SoundMgr>.instance.enableWorldEffect(saveInfo.sound);
        SingletonObject<SoundMgr>.instance.enableUIEffect(saveInfo.sound);
    }

    /// <summary>
    /// Repaints the vibration button from the stored flag, using the same sprite scheme as
    /// onShowSound.
    /// </summary>
    public void onShowVibe()
    {
        SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        if (!saveInfo.vibator)
        {
            vVibeBtn.normalSprite = vVibeBtn.disabledSprite;
        }
        else
            vVibeBtn.normalSprite = vVibeBtn.hoverSprite;
    }

    /// <summary>
    /// Asks for confirmation first and passes the answer to ispressedFaceBook.
    /// </summary>
    public void pressedFaceBook()
    {
        E_YesOrNoBox.create(string.Empty, global.sFunction.onLabelLoadText(61), ispressedFaceBook);
    }

    public void ispressedFaceBook(bool _value)
    {
        if (_value)
        {
            if (global.sFunction.isAvailableNetwork)
            {
                StaticDataInfomation staticInfo = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
                // The link comes from config entry 15. When that entry is missing, nothing opens
                // and no message appears.
                staticData.Config config = staticInfo.configs.get(15);
                if (config != null)
                {
                    Application.OpenURL(config.value);
                }
            }
            else
            {
                // Without a network, the player sees a message box with text 17.
                E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(17), null);
            }
        }
    }

    public void onPressedExit()
    {
        LayerMgr.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressedCredit()
    {
        E_OkBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(10)), null);
        //크레딧.
    }

    public void onPressedTuto()
    {
        GameObject gameobject = null;
        // Loads the tutorial prefab from the ingame bundle. openOption marks it as opened from
        // this panel.
        gameobject = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "tutorialui", false);
        E_Tutorial tuto = gameobject.GetComponent<E_Tutorial>();
        tuto.openOption = true;
    }

    /// <summary>
    /// Needs a network first. If not logged in, a yes-or-no prompt leads through
    /// onGameCenterLoginSave and the login callback to the same save request made directly when
    /// already logged in.
    /// </summary>
    public void onPressedSave()
    {
        if (!global.sFunction.isAvailableNetwork)
        {
            E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(17), null);
            return;
        }

        if (!GameCenter.GameCenter.isLogin)
        {
            E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(66)), onGameCenterLoginSave);
        }
        else
        {
            SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            saveInfo.onRequestGameDataSave();
        }
    }

    private void onGameCenterLoginSave(bool _value)
    {
        if (_value)
        {
            // The save request runs only if the login callback reports success. A declined prompt
            // or failed login ends quietly.
            GameCenter.GameCenter.requestLogin(onReciveGameCenterLoginSave);
        }
    }

    private void onReciveGameCenterLoginSave(bool _login)
    {
        if (_login)
        {
            SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            saveInfo.onRequestGameDataSave();
        }
    }

    /// <summary>
    /// Follows onPressedSave step for step, with the load prompt text 67 and the load request.
    /// </summary>
    public void onPressedLoad()
    {
        if (!global.sFunction.isAvailableNetwork)
        {
            E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(17), null);
            return;
        }

        if (!GameCenter.GameCenter.isLogin)
        {
            E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(67)), onGameCenterLoginLoad);
        }
        else
        {
            SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            saveInfo.onRequestGameDataLoad();
        }
    }

    private void onGameCenterLoginLoad(bool _value)
    {
        if (_value)
        {
            GameCenter.GameCenter.requestLogin(onReciveGameCenterLoginLoad);
        }
    }

    private void onReciveGameCenterLoginLoad(bool _login)
    {
        if (_login)
        {
            SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            saveInfo.onRequestGameDataLoad();
        }
    }
    #endregion

    #region == change mono MonoBehaviour method group ==
    public override void onUpdateFromLayer()
    {}

    public override void onLateUpdateFromLayer()
    {}
    #endregion

    #region ==IDataInfomation interface method group ==
    /// <summary>
    /// Both handlers repaint by reading the settings again inside onShowSound and onShowVibe, not
    /// from _GameData. Other data types are ignored.
    /// </summary>
    public void readFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case define.GameDataType.SaveInfomation:
                SaveInfomation info = _GameData as SaveInfomation;
                onShowSound();
                onShowVibe();
                break;
        }
    }

    public void updateFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case define.GameDataType.SaveInfomation:
                SaveInfomation info = _GameData as SaveInfomation;
                onShowSound();
                onShowVibe();
                break;
        }
    }
    #endregion
}
