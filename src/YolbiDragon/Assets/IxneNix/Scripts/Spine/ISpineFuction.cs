//----------------------------------------------------------------------------------------------------
// the Spine callbacks a particle hands on as they come
//----------------------------------------------------------------------------------------------------
public interface ISpineFuction
{
    /// <summary>
    /// These four methods take the same arguments as Spine's AnimationState event, start, end and
    /// complete delegates. A class that implements them can therefore attach them to those events
    /// directly.
    /// </summary>
    void onEvent(Spine.AnimationState _state, int _trackIndex, Spine.Event _event);
    void onAniamtionStart(Spine.AnimationState _state, int _trackIndex);
    void onAniamtionEnd(Spine.AnimationState _state, int _trackIndex);
    void onCompleteDelegate(Spine.AnimationState _state, int _trackIndex, int _loopCount);
}
