/*
 * Shows and sells two firing upgrades: the homing one is backed by firingUpgrades row eid_0001 and
 * the shotgun one by row eid_0002. The panel reads and writes levels, prices and the soulstone
 * balance on the shared SaveInfomation. enterLayer runs onStart, which caches both static rows and
 * seeds a price for any upgrade still at level zero, and then onParserUpgrade draws the labels. A
 * press opens a yes/no box whose answer reaches doFirstUpgrade or doSecondUpgrade; these charge
 * soulstones, raise the level and move the price. pushGameData registers for SaveInfomation, and
 * the read and update callbacks redraw the panel through onParserUpgrade.
 */
using UnityEngine;

public class E_UpgradeUI : Entity, IDataInfomation {

    /// <summary>
    /// Private UI references are assigned in the Unity inspector through SerializeField. Each
    /// starts null and the methods below use them without null checks, so every one must be wired
    /// in the prefab.
    /// </summary>
    [SerializeField]
    private UILabel vTopsoulstone                   = null;
    [SerializeField]
    private UILabel vFirstSoulstone                 = null;
    [SerializeField]
    private UILabel vSecondSoulstone                = null;

    [SerializeField]
    private UILabel vFirstDesc                      = null;
    [SerializeField]
    private UILabel vSecondDesc                     = null;

    [SerializeField]
    private UISprite vFirstButtonSprite             = null;
    [SerializeField]
    private UISprite vSecondButtonSprite            = null;

    [SerializeField]
    private UILabel vFirstLevel                     = null;
    [SerializeField]
    private UILabel vSecondLevel                    = null;

    /// <summary>
    /// Static upgrade rows cached by onStart, null until then. onParserUpgrade reads their desc and
    /// the do*Upgrade methods read value1 and value2, so onStart must run before any of them.
    /// </summary>
    private staticData.FiringUpgrade vFirstUpgrade  = null;
    private staticData.FiringUpgrade vSecondUpgrade = null;

    //------------------------------------------------------------------------
    // 생성자
    //------------------------------------------------------------------------
    public E_UpgradeUI() :base() {
    }

    //------------------------------------------------------------------------
    // 기본생성자
    //------------------------------------------------------------------------
    public override void init() {
        base.init();

        vType = define.EntityType.upgradeui;

        // Both button sprites get GrayScale(true) once here. The only other tint calls in this
        // class are in the level-20 branches of onParserUpgrade.
        vFirstButtonSprite.GrayScale(true);
        vSecondButtonSprite.GrayScale(true);
    }

    //------------------------------------------------------------------------
    // 데이터를 넣는다.
    //------------------------------------------------------------------------
    public override void pushGameData() {
        base.pushGameData();

        // Registers for SaveInfomation, the only data type the read and update callbacks below act
        // on. removeGameData drops the same registration.
        conectGameData(define.GameDataType.SaveInfomation);
    }

    //------------------------------------------------------------------------
    // 데이터를 제거한다.
    //------------------------------------------------------------------------
    public override void removeGameData() {
        base.removeGameData();

        disconectGameData(define.GameDataType.SaveInfomation);
    }

    //------------------------------------------------------------------------
    // 레이어에 진입시 액션
    //------------------------------------------------------------------------
    public override void enterLayer() {
        base.enterLayer();

        // The panel is rebuilt from static and saved data each time the layer is entered.
        onStart();
    }

    //------------------------------------------------------------------------
    // 레이어를 나갈때 발생하는 액션
    //------------------------------------------------------------------------
    public override void outLayer() {
        base.outLayer();

        onFinish();
    }

    //------------------------------------------------------------------------
    // 레이어가 활성화 될때 발생하는 액션
    //------------------------------------------------------------------------
    public override void setLayer() {
        base.setLayer();
    }

    //------------------------------------------------------------------------
    // 리셋.
    //------------------------------------------------------------------------
    public void onStart() {
        StaticDataInfomation pStaticDataInfomation                  = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

        // Row eid_0001 backs the homing (first) upgrade and row eid_0002 the shotgun (second) one,
        // and that pairing holds throughout this class.
        this.vFirstUpgrade                                          = pStaticDataInfomation.firingUpgrades.get(ValueType.ID.eid_0001);
        this.vSecondUpgrade                                         = pStaticDataInfomation.firingUpgrades.get(ValueType.ID.eid_0002);

        SaveInfomation pSaveInfomation                              = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // A level of zero means the upgrade has not been bought, so its price is reset to the
        // row's defalut value. A bought level keeps the price that doFirstUpgrade or
        // doSecondUpgrade left in the save.
        if(pSaveInfomation.homingfiringLevel == ValueType.Status.zero) {
            pSaveInfomation.homingfiringPay                         = (ulong)vFirstUpgrade.defalut;
        }

        if(pSaveInfomation.shotgunfiringLevel == ValueType.Status.zero) {
            pSaveInfomation.shotgunfiringPay                        = (ulong)vSecondUpgrade.defalut;
        }

        // Level labels are hidden here and shown again by onParserUpgrade once a level reaches
        // eid_0001. onParserUpgrade itself never hides them.
        vFirstLevel.gameObject.SetActive(false);
        vSecondLevel.gameObject.SetActive(false);

        onParserUpgrade();
    }

    /// <summary>
    /// Redraws every label from the current SaveInfomation (balance, both prices, both levels and
    /// both cooldown descriptions), then locks any upgrade whose level equals 20. It relies on the
    /// rows cached by onStart and also runs from the data callbacks below.
    /// </summary>
    public void onParserUpgrade() {

        SaveInfomation pSaveInfomation                              = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        if(pSaveInfomation.homingfiringLevel >= ValueType.ID.eid_0001) {
            vFirstLevel.gameObject.SetActive(true);
        }

        if(pSaveInfomation.shotgunfiringLevel >= ValueType.ID.eid_0001) {
            vSecondLevel.gameObject.SetActive(true);
        }

        float pHomingDefalut        = StaticDataInfomation.gHomingDefalutCooltime;
        float pHomingPer            = StaticDataInfomation.gHomingCooltimePer;

        float pShotGunDefalut       = StaticDataInfomation.gShotGunDefalutCooltime;
        float pShotGunPer           = StaticDataInfomation.gShotGunCooltimePer;

        // Cooldown shrinks linearly with level, with the level cast to float before the multiply:
        // a default of 10, a step of 0.25 and level 4 give 10 - 4 * 0.25 = 9.
        float pHomingCoolTime       = pHomingDefalut    - ((float)pSaveInfomation.homingfiringLevel * pHomingPer);
        float pShotGunCoolTime      = pShotGunDefalut   - ((float)pSaveInfomation.shotgunfiringLevel * pShotGunPer);

        vFirstSoulstone.text        = global.sFunction.moneyToString(pSaveInfomation.homingfiringPay);
        vSecondSoulstone.text       = global.sFunction.moneyToString(pSaveInfomation.shotgunfiringPay);

        vTopsoulstone.text          = global.sFunction.moneyToString(pSaveInfomation.soulstone);

        vFirstLevel.text            = global.sFunction.toString("Lv{0}",pSaveInfomation.homingfiringLevel);
        vSecondLevel.text           = global.sFunction.toString("Lv{0}",pSaveInfomation.shotgunfiringLevel);

        // The row's desc is passed to sFunction.toString as the pattern, with the cooldown as its
        // argument.
        vFirstDesc.text             = global.sFunction.toString(vFirstUpgrade.desc, pHomingCoolTime);
        vSecondDesc.text            = global.sFunction.toString(vSecondUpgrade.desc, pShotGunCoolTime);

        // At level 20 the upgrade is capped. The cooldown is recomputed with level 19 (10 - 19 *
        // 0.25 = 5.25 in the example above). The button is tinted and its collider turned off so
        // it stops taking presses, and the price label is replaced with text loaded through
        // onLabelLoadText.
        if(pSaveInfomation.homingfiringLevel == 20) {
            pHomingCoolTime         = pHomingDefalut - ((float)(pSaveInfomation.homingfiringLevel - 1) * pHomingPer);
            vFirstButtonSprite.GrayScale(ValueType.Status.one);

            vFirstSoulstone.text    = global.sFunction.onLabelLoadText(72);

            BoxCollider2D pModuleFirstBoxCollider                   = vFirstButtonSprite.gameObject.GetComponent<BoxCollider2D>();
            pModuleFirstBoxCollider.enabled                         = false;

            // Prepends a '{0:f1}' placeholder, which in .NET composite formatting writes the
            // cooldown with one decimal place ahead of the description.
            vFirstDesc.text         = global.sFunction.toString("{0:f1}" + vFirstUpgrade.desc, pHomingCoolTime);
        }

        // Same cap for the shotgun upgrade, using its own default and step.
        if(pSaveInfomation.shotgunfiringLevel == 20) {
            pShotGunCoolTime        = pShotGunDefalut - ((float)(pSaveInfomation.shotgunfiringLevel - 1) * pShotGunPer);
            vSecondButtonSprite.GrayScale(ValueType.Status.one);

            vSecondSoulstone.text   = global.sFunction.onLabelLoadText(72);

            BoxCollider2D pModuleFirstBoxCollider                   = vSecondButtonSprite.gameObject.GetComponent<BoxCollider2D>();
            pModuleFirstBoxCollider.enabled                         = false;

            vSecondDesc.text        = global.sFunction.toString("{0:f1}" + vSecondUpgrade.desc, pShotGunCoolTime);
        }
    }

    //------------------------------------------------------------------------
    // UI가 사라질때 발생하는 액션
    //------------------------------------------------------------------------
    public void onFinish() {
    }

    //------------------------------------------------------------------------
    // 활성화
    //------------------------------------------------------------------------
    public override void OnEnable() {
    }

    //------------------------------------------------------------------------
    // 비활성화
    //------------------------------------------------------------------------
    public override void OnDisable() {
    }

    //------------------------------------------------------------------------
    // 부활 스프라이트가 피격당했을 경우
    //------------------------------------------------------------------------
    private void onFinishLighttingResurrectionSprite() {
    }

    //------------------------------------------------------------------------
    // 종료버튼을 눌렀을 경우
    //------------------------------------------------------------------------
    public void onPressedExit() {
        
        // The layer is removed before the click plays. The sound key is one of the clip names
        // MainSceneLoader registers with SoundMgr.
        LayerMgr.instance.remove(this);
        SoundMgr.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    /// <summary>
    /// Handles the back key only while this panel is active and has a parent transform: it closes
    /// the panel and returns true. Otherwise it does nothing and returns false.
    /// </summary>
    public override bool onBackPressed() {
        if (gameObject.activeSelf && null != gameObject.transform.parent) {
            onPressedExit();
            return true;
        }
        return false;
    }

    //------------------------------------------------------------------------
    // 업데이트
    //------------------------------------------------------------------------
    public override void onUpdateFromLayer() {
    }

    //------------------------------------------------------------------------
    // 늦은 업데이트
    //------------------------------------------------------------------------
    public override void onLateUpdateFromLayer() {
    }


    //------------------------------------------------------------------------
    // 데이터를 불러 들인다.
    //------------------------------------------------------------------------
    public void readFromDataInfomation(GameData _GameData) {

        // Only SaveInfomation triggers a redraw; any other data type falls through the switch
        // untouched.
        define.GameDataType pGameDataType                           = _GameData.p_DataType;
        switch(pGameDataType) {
        case define.GameDataType.SaveInfomation:
            SaveInfomation pSaveInfomation                          = _GameData as SaveInfomation;
            onParserUpgrade();
            break;
        }
    }

    //------------------------------------------------------------------------
    // 갱신된 데이터
    //------------------------------------------------------------------------
    public void updateFromDataInfomation(GameData _GameData) {

        // Same handling as readFromDataInfomation: a changed SaveInfomation is redrawn through
        // onParserUpgrade.
        define.GameDataType pGameDataType                           = _GameData.p_DataType;
        switch(pGameDataType) {
        case define.GameDataType.SaveInfomation:
            SaveInfomation pSaveInfomation                          = _GameData as SaveInfomation;
            onParserUpgrade();
            break;
        }
    }

    //------------------------------------------------------------------------
    // 첫번째 업그레이드
    //------------------------------------------------------------------------
    public void onPressFirstUpgrade() {

        // A level above eid_0019 first disables the button collider. The yes/no box then uses
        // label text 73 while the level is 0 and label text 74 otherwise, each formatted with the
        // current price, and its answer goes to doFirstUpgrade.
        SaveInfomation pSaveInfomation                              = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        if(pSaveInfomation.homingfiringLevel > ValueType.ID.eid_0019) {
            BoxCollider2D pModuleFirstBoxCollider                   = vFirstButtonSprite.gameObject.GetComponent<BoxCollider2D>();
            pModuleFirstBoxCollider.enabled                         = false;
        }

        if(pSaveInfomation.homingfiringLevel == 0) {
            E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(73), pSaveInfomation.homingfiringPay), this.doFirstUpgrade);
        }
        else {
            E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(74), pSaveInfomation.homingfiringPay), this.doFirstUpgrade);
        }
        SoundMgr.instance.playEffectFromUI("puzzle_pop_start");
    }

	//------------------------------------------------------------------------
	// 두번째 업그레이드
	//------------------------------------------------------------------------
	public void onPressSecondUpgrade() {

        // Mirror of onPressFirstUpgrade on the shotgun level and price, with the answer going to
        // doSecondUpgrade.
        SaveInfomation pSaveInfomation                              = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        if(pSaveInfomation.shotgunfiringLevel > ValueType.ID.eid_0019) {
            BoxCollider2D pModuleFirstBoxCollider                   = vSecondButtonSprite.gameObject.GetComponent<BoxCollider2D>();
            pModuleFirstBoxCollider.enabled                         = false;
        }

        if(pSaveInfomation.shotgunfiringLevel == 0) {
            E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(73), pSaveInfomation.shotgunfiringPay), this.doSecondUpgrade);
        }
        else {
            E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(74), pSaveInfomation.shotgunfiringPay), this.doSecondUpgrade);
        }
        SoundMgr.instance.playEffectFromUI("puzzle_pop_start");
    }

    //------------------------------------------------------------------------
    // 첫번째 업그레이드
    //------------------------------------------------------------------------
    public void doFirstUpgrade(bool _isValue) {

        // Runs when the confirmation box closes; a false answer changes nothing.
        SaveInfomation pSaveInfomation                              = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        if(_isValue) {
            // With too few soulstones, nothing is charged. An OK box shows the shortfall, price
            // minus balance (a price of 300 with 120 held shows 180), and its callback is
            // onCallCashShop.
            if(pSaveInfomation.homingfiringPay > pSaveInfomation.soulstone) {
                E_OkBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(75), pSaveInfomation.homingfiringPay - pSaveInfomation.soulstone), onCallCashShop);

                return;
            }

            // The check above guarantees the price is no greater than the balance, so this
            // unsigned subtraction cannot wrap.
            pSaveInfomation.soulstone                               -= pSaveInfomation.homingfiringPay;
            pSaveInfomation.homingfiringLevel++;
            // Sets the price for the next purchase. Landing on eid_0001 replaces the price with
            // value1. Levels strictly between eid_0001 and eid_0020 add value2 to it, and any
            // other level keeps the old price. With value1 100 and value2 40, successive purchases
            // set 100, then 140, 180 and so on.
            if(pSaveInfomation.homingfiringLevel == ValueType.ID.eid_0001) {
                pSaveInfomation.homingfiringPay                     = (ulong)vFirstUpgrade.value1;
            }

            if(pSaveInfomation.homingfiringLevel > ValueType.ID.eid_0001 &&
               pSaveInfomation.homingfiringLevel < ValueType.ID.eid_0020) {
                pSaveInfomation.homingfiringPay                     += (ulong)vFirstUpgrade.value2;
            }
        }
    }

    //------------------------------------------------------------------------
    // 두번째 업그레이드
    //------------------------------------------------------------------------
    public void doSecondUpgrade(bool _isValue) {

        // Same purchase flow as doFirstUpgrade, applied to the shotgun level and price and to the
        // second upgrade row.
        SaveInfomation pSaveInfomation                              = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        if(_isValue) {
            if(pSaveInfomation.shotgunfiringPay > pSaveInfomation.soulstone) {
                E_OkBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(75), pSaveInfomation.shotgunfiringPay - pSaveInfomation.soulstone), onCallCashShop);

                return;
            }

            pSaveInfomation.soulstone                               -= pSaveInfomation.shotgunfiringPay;
            pSaveInfomation.shotgunfiringLevel++;
            if(pSaveInfomation.shotgunfiringLevel == ValueType.ID.eid_0001) {
                pSaveInfomation.shotgunfiringPay                    = (ulong)vSecondUpgrade.value1;
            }

            if(pSaveInfomation.shotgunfiringLevel > ValueType.ID.eid_0001 &&
               pSaveInfomation.shotgunfiringLevel < ValueType.ID.eid_0020) {
                pSaveInfomation.shotgunfiringPay                    += (ulong)vSecondUpgrade.value2;
            }
        }
    }

    //------------------------------------------------------------------------
    // 캐시샵 호출
    //------------------------------------------------------------------------
    public void onCallCashShop() {

        // Loads the cashshopui prefab from the game bundle. It is the callback of the shortfall
        // box in both purchase methods.
        AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "cashshopui", false);
    }

}
