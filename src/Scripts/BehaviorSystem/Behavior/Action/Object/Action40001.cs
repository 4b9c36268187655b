using UnityEngine;
using define;

namespace behavior
{
	/// <summary>
	/// 아이템 상자.
	/// </summary>
	public class Action40001 : ObjectAction
	{
		/// <summary>
		/// Item box. Motion is handled only by the base.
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
			// Each completed animation queues a run/run doAnimation command, but only while an
			// object is bound.
			if (null != vObject) 
			{
				this.pushCommand( sFunction.createBehaviorCommand( BehaviorCommandType.doAnimation, "run", "run", this ) );
			}
		}
	}
}
