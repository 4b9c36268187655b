/*
 * Loader for the logo scene that, while the scene loads, settles in-app purchases left unconsumed
 * from earlier sessions. loadAssets waits for the database, then requests product info, and the
 * reply asks for the list of pending consumptions; meanwhile the coroutine waits for the bundle
 * load to begin and finish. onReciveConsumingList fills the static vConsums queue and starts a
 * chain: each onReciveConsuming grants the item and calls onRequestConsuming for the next entry,
 * one request at a time. loadAssets finishes only after the list has arrived and the queue is
 * empty.
 */
using UnityEngine;
using System.Collections;

public class LogoSceneLoader : SceneLoader {

    /// <summary>
    /// Set by onReciveConsumingList and reached only through the product-info reply. loadAssets
    /// cannot finish until it is true, even when the list turns out empty.
    /// </summary>
    bool vIsRecivConsum = false;

    private static ulong vCash                                   = ValueType.Status.zero;
    /// <summary>
    /// Static, so the queue is shared by every loader instance and by the static consume callbacks.
    /// </summary>
    private static rennotia.Vector<InApp.ConsumInfo> vConsums          = new rennotia.Vector<InApp.ConsumInfo>();

    //------------------------------------------------------------------------
    // 생성자
    //------------------------------------------------------------------------
    public LogoSceneLoader() : base(define.SceneType.logo) {
        // Ads are initialised as soon as the loader is constructed, before any loading step.
        ADs.ADs.initADs();
    }

    //------------------------------------------------------------------------
    // 씬 로딩이 끝나는 단계
    //------------------------------------------------------------------------
    protected override void loadSceneFinish() {
        base.loadSceneFinish();
    }

    //------------------------------------------------------------------------
    // 씬 로딩 시작 단계
    //------------------------------------------------------------------------
    protected override void loadSceneStart() {
        base.loadSceneStart();
    }

    //------------------------------------------------------------------------
    // 리소스 로딩에 필요한 것을 담는다.
    //------------------------------------------------------------------------
    public override IEnumerator loadAssets() {

        // Product info is requested only after the database has loaded; the consume callbacks read
        // SaveInfomation and StaticDataInfomation from GameDataMgr.
        while(GameDataMgr.instance.isIsDataBaseLoad == false) {
            yield return null;
        }

        onRequestProductInfo();

        while(AssetsMgr.instance.onBeginBundleResouce() == false) {
            yield return null;
        }

        while(AssetsMgr.instance.onFinishBundleResouce() == false) {
            yield return null;
        }

        // Waits for the consuming list, then for every queued entry to be taken off the queue.
        while(vIsRecivConsum == false) {
            yield return null;
        }

        while(vConsums.count != 0) {
            yield return null;
        }

        yield break;
    }

    //------------------------------------------------------------------------
    // 게임과 연결된 리소스 로딩을 실시한다.
    //------------------------------------------------------------------------
    protected override bool loadResouce() {
        base.loadResouce();
        
        GameObject pLogoUIGameObject                                = AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "logo", "logoui", false);

        return true;
    }

    //------------------------------------------------------------------------
    // 상품 정보 요청
    //------------------------------------------------------------------------
    private void onRequestProductInfo() {

        InApp.InAppMgr.requestProductInfo(this.onReciveProductInfo);
    }

    //------------------------------------------------------------------------
    // 상품 정보 요청 받음
    //------------------------------------------------------------------------
    private void onReciveProductInfo(System.Collections.Generic.List<InApp.ProductInfo> _list, object _origin) {

        //이전에 구입했는데 구입 안된 상품 확인.
        onRequstConsumingList();
    }

    //------------------------------------------------------------------------
    // 이전에 구입한 상품이 있는지 확인을 요청.
    //------------------------------------------------------------------------
    private void onRequstConsumingList() {

        InApp.InAppMgr.requestConsumingProductInfo(this.onReciveConsumingList);
    }

    //------------------------------------------------------------------------
    // 이전에 구입한 상품이 있는지 확인을 받음.
    //------------------------------------------------------------------------
    private void onReciveConsumingList(System.Collections.Generic.List<InApp.ConsumInfo> _list, object _origin) {
        vIsRecivConsum = true;

        // The queue is cleared before the new list is pushed; a null list leaves it empty.
        vConsums.allRemove();

        if(_list != null) {
            vConsums.push(_list);
        }

        // The chain starts even for an empty list, and onRequestConsuming stops when no entry
        // comes out.
        onRequestConsuming();
    }

    //------------------------------------------------------------------------
    // 이전에 구입한 상품을 결제를 완료 처리.
    //------------------------------------------------------------------------
    private static void onRequestConsuming() {

        // Takes the next pending entry, and the chain ends when none is returned. Otherwise the
        // consume request is sent with onReciveConsuming as its callback, which calls back here,
        // so entries are handled one after another.
        InApp.ConsumInfo pConsumInfo                                = vConsums.frontPop();

        if(pConsumInfo != null) {
            SaveInfomation pSaveInfomation                              = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

            if(InApp.InAppMgr.gInApp_01.Equals(pConsumInfo.vProductInfo.vProductId)) {
            }

            InApp.InAppMgr.requestConsuming(pConsumInfo.vOrigin, null, onReciveConsuming);
        }
    }

    //------------------------------------------------------------------------
    // 이전에 구입한 상품을 결제를 완료 처리.
    //------------------------------------------------------------------------
    private static void onReciveConsuming(InApp.ProductInfo _productInfo, object _origin) {

        // Rewards are granted only when both the product and its origin are present; the next
        // entry is processed whatever the outcome.
        if(_productInfo != null && _origin != null) {
            SaveInfomation pSaveInfomation                              = GameDataMgr.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            StaticDataInfomation pStaticDataInfomation                  = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
            staticData.cashShop pCashShopValue                          = null;

            // Each of the seven recognised product ids maps, in order, to cashShops rows eid_0001
            // through eid_0007. Any other id leaves pCashShopValue null and grants nothing.
            switch(_productInfo.vProductId) {
            case "com.dorvolio.turnundead.buy1": pCashShopValue = pStaticDataInfomation.cashShops.get(ValueType.ID.eid_0001);    break;
            case "com.dorvolio.turnundead.buy2": pCashShopValue = pStaticDataInfomation.cashShops.get(ValueType.ID.eid_0002);    break;
            case "com.dorvolio.turnundead.buy3": pCashShopValue = pStaticDataInfomation.cashShops.get(ValueType.ID.eid_0003);    break;
            case "com.dorvolio.turnundead.buy4": pCashShopValue = pStaticDataInfomation.cashShops.get(ValueType.ID.eid_0004);    break;
            case "com.dorvolio.turnundead.buy5": pCashShopValue = pStaticDataInfomation.cashShops.get(ValueType.ID.eid_0005);    break;
            case "com.dorvolio.turnundead.buy6": pCashShopValue = pStaticDataInfomation.cashShops.get(ValueType.ID.eid_0006);    break;
            case "com.dorvolio.turnundead.buy7": pCashShopValue = pStaticDataInfomation.cashShops.get(ValueType.ID.eid_0007);    break;
            }

            // The row's value1 is added to cash and its value2 to soulstone; a row holding 0 and
            // 500 adds 500 soulstones. The save is written even when no row matched.
            if(pCashShopValue != null) {
                pSaveInfomation.cash                                    += (ulong)pCashShopValue.value1;
                pSaveInfomation.soulstone                               += (ulong)pCashShopValue.value2;
            }

            pSaveInfomation.onSave();
        }

        onRequestConsuming();
    }
	
}
