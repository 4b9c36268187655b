using UnityEngine;
using define;

namespace behavior
{
	/// <summary>
	/// Adds no motion of its own. Finish and both update hooks only defer to MonsterAction.
	/// </summary>
	public class Action22001 : MonsterAction
	{
		public override void onFinish ()
		{
			base.onFinish ();		
		}
		
		/// <summary>
		/// Ons the action update.
		/// </summary>
		/// <returns><c>true</c>, if action update was oned, <c>false</c> otherwise.</returns>
		/// <param name="_me">Me.</param>
		/// <param name="_target">Target.</param>
		/// <param name="deltaTime">Delta time.</param>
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
