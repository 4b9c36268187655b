/*
 * Scene loader, built with SceneType.main, whose resource step points InGameInfomation at the
 * first stage and first unit of the static tables. It then instantiates the stage manager, game
 * resource manager and collider manager prefabs, while loadAssets has nothing to wait for and ends
 * at once.
 */
using UnityEngine;
using System.Collections;

public class GameSceneLoader : SceneLoader {

    //------------------------------------------------------------------------
    // 생성자
    //------------------------------------------------------------------------
    public GameSceneLoader() : base(define.SceneType.main) {
    }

    //------------------------------------------------------------------------
    // 씬 로딩이 끝나는 단계
    //------------------------------------------------------------------------
    protected override void loadSceneFinish() {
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

        yield break;
    }

    //------------------------------------------------------------------------
    // 게임과 연결된 리소스 로딩을 실시한다.
    //------------------------------------------------------------------------
    protected override bool loadResouce() {
        // The base resource step runs first, then the game-specific data and prefabs.
        base.loadResouce();

        // Both data sets come from GameDataMgr. The current stage and unit are assigned before any
        // manager prefab is loaded, so they are already set when those objects are created.
        StaticDataInfomation pStaticDataInfomation                  = GameDataMgr.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        InGameInfomation pInGameInfomation                          = GameDataMgr.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

        pInGameInfomation.currentStage                              = pStaticDataInfomation.stages.get(ValueType.ID.eid_0001);
        pInGameInfomation.currentUnit                               = pStaticDataInfomation.units.get(ValueType.ID.eid_0001);

        // All three managers come from prefabs, stagemgr from the game bundle and the other two
        // from the common bundle, each loaded with false as the last argument.
        AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "stagemgr", false);

        GameObject pGameResourceMgrGameObject                       = AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "common", "gameresourcemgr", false);
        
        GameObject pGameColliderMgrGameObject                       = AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "common", "gamecollidermgr", false);

        return true;
    }
}
