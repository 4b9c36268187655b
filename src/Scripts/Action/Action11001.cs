/*
 * Unit action that restores the unit to unit scale when it starts and, on each update while the
 * unit is neither touched, dead nor invincible, pushes a request to play the skillready animation
 * on skin1.
 */
using UnityEngine;
using define;
using utillity;
using rennotia;
using behavior;

namespace behavior
{
	public class Action11001 : UnitAction
	{		
		public Action11001()
		{
		}

		public override void onStart(Entity _me, Entity _from, Entity _to)
		{
			base.onStart(_me, _from, _to);

			vUnit.transform.localScale = Vector3.one;
		}

		public override void onFinish()
		{
			base.onFinish();
		}

		public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionUpdate( _me, _target, deltaTime);

			// The request is pushed again on every qualifying frame, not only once.
			if(false == vUnit.isTouch && false == vUnit.isDeath && false == vUnit.isInvincibility)
			{
				pushCommand( sFunction.createBehaviorCommand(BehaviorCommandType.doAnimation, "skin1", "skillready", this));
			}


			return rv;
		}

		public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionLateUpdate(_me, _target, deltaTime);

			return rv;
		}
	}
}
