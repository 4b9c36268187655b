/*
 * Holds audio clips by name and four on/off switches for UI and world music and effects. loadInfo
 * must run first: it takes or adds the AudioSource on this object and sets it to loop, and until
 * then every music call does nothing. Music plays only through that one looping source, gated by
 * the UI music switch. An effect call sets lastEffect when its switch is on and the name was
 * pushed.
 */
using UnityEngine;
using rennotia;

//----------------------------------------------------------------------------------------------------
// keeps the sound clips by name and the four sound switches; the background music plays on its own source
//----------------------------------------------------------------------------------------------------
public class SoundMgr : SingletonObject<SoundMgr>
{
    private Map<string, AudioClip> vAudioClips = new Map<string, AudioClip>();
    private AudioSource vBGM = null;

    public bool isUIBGM { get; private set; } = true;
    public bool isUIEffect { get; private set; } = true;
    public bool isWorldBGM { get; private set; } = true;
    public bool isWorldEffect { get; private set; } = true;
    public string lastEffect { get; private set; }
    /// <summary>
    /// Null unless a clip is loaded and playing, so a stopped or switched-off track reads as none.
    /// </summary>
    public string currentBGM { get { return null == vBGM || null == vBGM.clip || !vBGM.isPlaying ? null : vBGM.clip.name; } }

    public void loadInfo(AudioListener _ui, AudioListener _world)
    {
        vBGM = gameObject.GetComponent<AudioSource>();
        if (null == vBGM)
            vBGM = gameObject.AddComponent<AudioSource>();
        vBGM.loop = true;
    }

    public void pushAudioClip(string _name, AudioClip _clip)
    {
        vAudioClips.push(_name, _clip);
    }

    public void playEffectFromUI(string _name)
    {
        if (isUIEffect && vAudioClips.isExist(_name))
            lastEffect = _name;
    }

    public void playEffectFromWorld(string _name, bool _loop = false)
    {
        if (isWorldEffect && vAudioClips.isExist(_name))
            lastEffect = _name;
    }

    public void loofEffectFromWorld(bool _loop)
    {
    }

    public void playBGMFromUI(string _name)
    {
        if (null == vBGM)
            return;
        // The clip is set even while UI music is switched off, so a later enableUIBGM(true) plays
        // it.
        vBGM.clip = vAudioClips.get(_name);
        if (isUIBGM)
            vBGM.Play();
    }

    public void playBGMFromUI()
    {
        if (null != vBGM && isUIBGM)
            vBGM.Play();
    }

    public void stopBGMFromUI()
    {
        if (null != vBGM)
            vBGM.Stop();
    }

    public void enableUIBGM(bool _value)
    {
        isUIBGM = _value;
        // Switching on plays the current clip on the source again; switching off stops it.
        if (null != vBGM) { if (_value) vBGM.Play(); else vBGM.Stop(); }
    }

    public void enableUIEffect(bool _value) { isUIEffect = _value; }
    public void enableWorldBGM(bool _value) { isWorldBGM = _value; }
    public void enableWorldEffect(bool _value) { isWorldEffect = _value; }
}
