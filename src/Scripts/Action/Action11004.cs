/*
 * Unit action that fires the unit's skill guns every 0.1 seconds while the unit's skill count is
 * nonzero, then switches the skin1 animation to run. The timer only advances from onActionUpdate,
 * and each shot spawns a pooled firing object on the layer manager.
 */
using UnityEngine;
using define;
using utillity;
using rennotia;
using behavior;

namespace behavior
{
	public class Action11004 : UnitAction
	{
		private Timer vShootTimer =  new Timer();

		
		public Action11004()
		{
		}

		public override void onStart(Entity _me, Entity _from, Entity _to)
		{
			base.onStart(_me, _from, _to);
			vShootTimer.onStartTimer(0.1f, onShoot);

			SingletonObject<SoundMgr>.instance.loofEffectFromWorld(false);
		}

		public override void onFinish()
		{
			base.onFinish();
			vShootTimer.resetTimer();
		}

		void onShoot()
		{
			if( vUnit.skillCount != 0)
			{
				vUnit.onSkillShoot(vUnit.units.skillGunsIdx, onCreateFiring);
			}

			// The count is checked again after shooting, so the chain stops as soon as it reads
			// zero and the run animation is requested instead of another timer.
			if( vUnit.skillCount != 0)
			{
				vShootTimer.onStartTimer(0.1f, onShoot);
			}
			else
			{
				pushCommand( sFunction.createBehaviorCommand(BehaviorCommandType.doAnimation, "skin1", "run", this));
			}
		}

		void onCreateFiring(Guns.Gun _gun)
		{
			E_Firing vFiring = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firing");
			// When the pool yields no firing object, this gun's shot is skipped.
			if(null == vFiring)
			{
				return;
			}

			vFiring.onParser(vUnit, _gun);
			vFiring.p_isLockTransform = false;

			SingletonObject<LayerMgr>.instance.push(vFiring);
		}

		public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionUpdate( _me, _target, deltaTime);

			vShootTimer.updateTimer( deltaTime );

			return rv;
		}

		public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionLateUpdate(_me, _target, deltaTime);

			return rv;
		}

		public override void onCompleteDelegate(string _animation, int loopCount)
		{
			
		}
	}
}
