using UnityEngine;

/// <summary>
/// Locks layer UI events on click. The lock is released only by OnFinished in this class, and both
/// calls pass this as the owner.
/// </summary>
public class ButtonTouchEnable : MonoBehaviour {
	public void OnClick ()					// 터치 시작시 호출 
	{
		SingletonObject<LayerMgr>.instance.lockUIEvent( this );		// src/layer
	}
	
	public void OnFinished()									// 애니메이션이 끝난뒤 호출한다.
	{
		SingletonObject<LayerMgr>.instance.unLockUIEvent( this );		// src/layer
	}
}
