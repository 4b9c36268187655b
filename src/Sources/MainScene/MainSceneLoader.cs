/*
 * Loader for the main scene that resets game speed and initialises AdMob, then prepares all sound
 * effects and music. loadAssets places one onLoadResouce call per sound prefab between
 * onBeginBundleResouce and onFinishBundleResouce, waiting on each stage. Afterwards it registers
 * each clip with SoundMgr under its asset name, and loadResouce instantiates the main UI prefab.
 * The load list and the registration list hold the same 24 names, and playback calls elsewhere,
 * such as the click and pop effects in E_UpgradeUI, pass these names as keys.
 */
using UnityEngine;
using System.Collections;

public class MainSceneLoader : SceneLoader {

    //------------------------------------------------------------------------
    // 생성자
    //------------------------------------------------------------------------
    public MainSceneLoader() : base(define.SceneType.main) {
        // Time.timeScale is global in Unity and persists across scene loads, so it is set back to
        // ValueType.Status.one whenever this loader is built.
        Time.timeScale = ValueType.Status.one;
        // AdMob is set up here, separately from the ADs.initADs call made by the logo loader.
        ADs.ADs.initADMobs();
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

        // The sound loads below are issued only after the bundle stage reports it has begun.
        while(AssetsMgr.instance.onBeginBundleResouce() == false) {
            yield return null;
        }

        // Each call queues one sound prefab from the sounds bundle. Adding a sound takes a line
        // here and a matching pushAudioClip line below under the same name, and both must stay
        // between the begin and finish waits and after them respectively.
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "beep_09_loop", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "Dude", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "HAMMER_Hit_Wood_Shield_Break_Much_Debris_stereo", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "HereComesTheBoss", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "lighting", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "MalletHitsWoodShie FS035704", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "MONSTER_Growl_Very_Short_10_mono", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "MONSTER_Hurt_mono", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "MUSIC_EFFECT_Solo_Chip_Arp_Positive_08_stereo", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "MUSIC_EFFECT_Solo_Chip_C64_Positive_03_stereo", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "MUSIC_EFFECT_Solo_Chip_C64_Positive_12_stereo", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "MUSIC_EFFECT_Solo_Clean_Sawtooth_Negative_06_stereo", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "MUSIC_EFFECT_Space_Synth_Negative_01a_stereo", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "puzzle_pop_combo5", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "puzzle_pop_start", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "TinyGiantWorld", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "UI_Beep_Double_Alternative_stereo", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "UI_Click_Tap_Knock_Subtle_mono", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "warning_02_3t", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "WHOOSH_Air_Very_Slow_RR9_mono", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "CHAIN_Hit_01_mono", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "UI_Error_Double_Note_Down_Dark_stereo", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "countdown", "prefab");
        AssetsMgr.instance.onLoadResouce(string.Empty, "sounds", "PUZZLE_Success_Brass_Fanfare_Bright_Wet_stereo", "prefab");

        // The clips below are fetched from the sounds bundle, so registration waits until the
        // queued loads report finished.
        while(AssetsMgr.instance.onFinishBundleResouce() == false) {
            yield return null;
        }

        // Each clip is registered under the same string as its asset name. Playback code such as
        // SoundMgr.playEffectFromUI in E_UpgradeUI passes these exact strings, so renaming an
        // asset means changing both the key here and every caller.
        SoundMgr.instance.pushAudioClip("TinyGiantWorld", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "TinyGiantWorld"));
        SoundMgr.instance.pushAudioClip("Dude", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "Dude"));
        SoundMgr.instance.pushAudioClip("HereComesTheBoss", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "HereComesTheBoss"));
        SoundMgr.instance.pushAudioClip("puzzle_pop_start", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "puzzle_pop_start"));
        SoundMgr.instance.pushAudioClip("MONSTER_Hurt_mono", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "MONSTER_Hurt_mono"));
        SoundMgr.instance.pushAudioClip("UI_Beep_Double_Alternative_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "UI_Beep_Double_Alternative_stereo"));
        SoundMgr.instance.pushAudioClip("MUSIC_EFFECT_Space_Synth_Negative_01a_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "MUSIC_EFFECT_Space_Synth_Negative_01a_stereo"));
        SoundMgr.instance.pushAudioClip("CHAIN_Hit_01_mono", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "CHAIN_Hit_01_mono"));
        SoundMgr.instance.pushAudioClip("WHOOSH_Air_Very_Slow_RR9_mono", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "WHOOSH_Air_Very_Slow_RR9_mono"));
        SoundMgr.instance.pushAudioClip("MUSIC_EFFECT_Solo_Chip_C64_Positive_12_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "MUSIC_EFFECT_Solo_Chip_C64_Positive_12_stereo"));
        SoundMgr.instance.pushAudioClip("MUSIC_EFFECT_Solo_Chip_C64_Positive_03_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "MUSIC_EFFECT_Solo_Chip_C64_Positive_03_stereo"));
        SoundMgr.instance.pushAudioClip("warning_02_3t", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "warning_02_3t"));
        SoundMgr.instance.pushAudioClip("puzzle_pop_combo5", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "puzzle_pop_combo5"));
        SoundMgr.instance.pushAudioClip("MUSIC_EFFECT_Solo_Clean_Sawtooth_Negative_06_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "MUSIC_EFFECT_Solo_Clean_Sawtooth_Negative_06_stereo"));
        SoundMgr.instance.pushAudioClip("MUSIC_EFFECT_Solo_Chip_Arp_Positive_08_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "MUSIC_EFFECT_Solo_Chip_Arp_Positive_08_stereo"));
        SoundMgr.instance.pushAudioClip("UI_Click_Tap_Knock_Subtle_mono", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "UI_Click_Tap_Knock_Subtle_mono"));
        SoundMgr.instance.pushAudioClip("lighting", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "lighting"));
        SoundMgr.instance.pushAudioClip("UI_Error_Double_Note_Down_Dark_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "UI_Error_Double_Note_Down_Dark_stereo"));
        SoundMgr.instance.pushAudioClip("HAMMER_Hit_Wood_Shield_Break_Much_Debris_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "HAMMER_Hit_Wood_Shield_Break_Much_Debris_stereo"));
        SoundMgr.instance.pushAudioClip("MalletHitsWoodShie FS035704", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "MalletHitsWoodShie FS035704"));
        SoundMgr.instance.pushAudioClip("beep_09_loop", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "beep_09_loop"));
        SoundMgr.instance.pushAudioClip("MONSTER_Growl_Very_Short_10_mono", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "MONSTER_Growl_Very_Short_10_mono"));
        SoundMgr.instance.pushAudioClip("countdown", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "countdown"));
        SoundMgr.instance.pushAudioClip("PUZZLE_Success_Brass_Fanfare_Bright_Wet_stereo", AssetsMgr.instance.loadAssetResourceWithoutClone<AudioClip>("sounds", "PUZZLE_Success_Brass_Fanfare_Bright_Wet_stereo"));
        // The coroutine ends once all 24 clips are registered.
        yield break;
    }

    //------------------------------------------------------------------------
    // 게임과 연결된 리소스 로딩을 실시한다.
    //------------------------------------------------------------------------
    protected override bool loadResouce() {
        // The base resource step runs first, and then only the main UI prefab is created, from the
        // main bundle.
        base.loadResouce();

        GameObject pMainUIGameObject = AssetsMgr.instance.loadPrefabResouce<GameObject>(string.Empty, "main", "mainui", false);

        return true;
    }
}
