using UnityEngine;
using define;

namespace behavior
{
	/// <summary>
	/// 아이템 상호 작용
	/// 대상이 가까오면 반응 !
	/// </summary>
	public class Action40002 : ObjectAction
	{
		/// <summary>
		/// Every hook here is empty or only calls the base.
		/// </summary>
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);
		}

		public override void onFinish ()
		{
			base.onFinish ();
		}		

		/// <summary>
		/// Raises the event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		/// <param name="_event">Event.</param>
		public override void onEvent (string _animation, string _event)
		{
		}
		
		/// <summary>
		/// Raises the aniamtion start event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		public override void onAniamtionStart (string _animation)
		{
		}
		
		/// <summary>
		/// Raises the aniamtion end event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		public override void onAniamtionEnd (string _animation)
		{


		}

		/// <summary>
		/// Raises the complete delegate event.
		/// </summary>
		/// <param name="_animation">Animation.</param>
		/// <param name="loopCount">Loop count.</param>
		public override void onCompleteDelegate (string _animation, int loopCount)
		{

		}


		/// <summary>
		/// Adds nothing beyond ObjectAction's update.
		/// </summary>
		public override bool onActionUpdate (UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			bool vB = base.onActionUpdate (_me, _target, deltaTime);
			
			return vB;
		}
		
		/// <summary>
		/// Ons the action late update.
		/// </summary>
		/// <returns><c>true</c>, if action late update was oned, <c>false</c> otherwise.</returns>
		/// <param name="_me">Me.</param>
		/// <param name="_target">Target.</param>
		/// <param name="deltaTime">Delta time.</param>
		public override bool onActionLateUpdate (UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			bool vB = base.onActionLateUpdate (_me, _target, deltaTime);
			return vB;
		}
	}
}
