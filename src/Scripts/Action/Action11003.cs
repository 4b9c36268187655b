/*
 * Unit action that charges and releases a skill. On start it zeroes the skill count, starts an
 * endless camera shake and a looping beep sound. Once the unit is touched it requests the
 * skillshoot animation and stops the shake; stopping the action tears the shake and any held
 * effect down.
 */
using UnityEngine;
using define;
using utillity;
using rennotia;
using behavior;

namespace behavior
{
	public class Action11003 : UnitAction, ShakeIt.ICommand
	{	
		private float			vShakePower		= 0;
		private E_InGameUI 		vInGameUI 		= null;
		private E_Effect		vEffect 		= null;
		private ShakeIt.Position vShake 		= null;


		public Action11003()
		{
		}

		public override void onStart(Entity _me, Entity _from, Entity _to)
		{
			base.onStart(_me, _from, _to);

			vUnit.skillCount = 0;
            vShakePower = 0f;

			// onFinish clears vInGameUI, so this lookup and the new shake happen on every start.
			if(null == vInGameUI)
			{
				rennotia.Vector<Entity> kEntitys = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.ingameui);
				vInGameUI = kEntitys.get(0) as E_InGameUI;
				// The shake is given float.MaxValue as its length, so it lasts until it is
				// stopped; this object receives its callbacks.
				vShake = vInGameUI.onStartCameraShake(this, float.MaxValue, vShakePower, 0.01f) as ShakeIt.Position;
			}

			vUnit.transform.localScale = Vector3.one;

			SingletonObject<SoundMgr>.instance.playEffectFromWorld("beep_09_loop", true);
		}

		public override void onStop()
		{
			base.onStop();

			// onOut clears vShake when the shake ends, so this check skips a shake that is already
			// gone.
			if( null != vShake )
			{
				vInGameUI.onStopCameraShake(vShake);
			}

			if(null != vEffect)
			{
				vEffect.doReturn();
				vEffect = null;
			}
		}

		public override void onFinish()
		{
			base.onFinish();

			vShakePower = 0;
			vInGameUI = null;
			vEffect = null;
			vShake = null;
		}

		public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionUpdate( _me, _target, deltaTime);

			// This runs on every update while the unit stays touched, so the animation request
			// repeats each frame.
			if(vUnit.isTouch)
			{
				pushCommand( sFunction.createBehaviorCommand(BehaviorCommandType.doAnimation, "skin1", "skillshoot", this));


				if(null != vEffect)
				{
					vEffect.doDeath();
					vEffect = null;
				}
				vInGameUI.onStopCameraShake(vShake);
			}

			return rv;
		}

		public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionLateUpdate(_me, _target, deltaTime);

			return rv;
		}

		#region ICommand implementation
		public void onEnter (ShakeIt.Command _command)
		{
		}
		public void onOut (ShakeIt.Command _command)
		{
			vShake = null;
		}
		public void update (ShakeIt.Command _command)
		{
		}

		#endregion
	}
}
