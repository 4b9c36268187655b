/*
 * Unit action that grows the unit and a red start effect from scale 1 to 2 in two 0.25-second
 * steps while pulsing the unit's intensity with a signal that restarts whenever it completes. The
 * pulse speeds up as the unit's invincibility value falls. onStop and onFinish put scale back to
 * 1, and onFinish also returns the effect and resets signal, timer and base size.
 */
using System;
using UnityEngine;
using define;
using utillity;
using rennotia;
using behavior;

namespace behavior
{
	public class Action11005 : UnitAction
	{	
		private System.Action<float> 	vfUpdate	= null;
		private Signal					vSignal		= new Signal();
		private Timer					vTimer		= new Timer();
		private float					vSize 		= 1;
		E_Effect vJumpEffect;

		public Action11005()
		{
			
		}

		public override void onStart(Entity _me, Entity _from, Entity _to)
		{
			base.onStart(_me, _from, _to);
			vSignal.onStartSignal(0f, 360, onUpdateIntensity, onStartIntensity);
			vTimer.onStartTimer(0.25f, onStartUpdate, onStartFinish);

			vJumpEffect = E_Effect.onCreateEffect(EffectType.StartRed, vUnit);
		}

		public override void onStop()
		{
			if(null != vUnit)
			{
				vUnit.transform.localScale = Vector3.one * 1f;
				vJumpEffect.transform.localScale = Vector3.one * 1f;
			}

			base.onStop();
			vUnit.setIntensity(1f, true);
		}

		public override void onFinish()
		{
			if(null != vUnit)
			{
				vUnit.transform.localScale = Vector3.one * 1f;
				vJumpEffect.transform.localScale = Vector3.one * 1f;
				vJumpEffect.doReturn();
			}

			base.onFinish();

			vSignal.resetSignal();
			vTimer.resetTimer();
			vfUpdate = null;
			vSize = 1;
		}

		void onStartIntensity()
		{
			vSignal.onStartSignal(0f, 360, onUpdateIntensity, onStartIntensity);
		}

		void onUpdateIntensity(float _time)
		{
			// Intensity never drops below 1, being 1 plus the signal's absolute value.
			vUnit.setIntensity( 1f + Mathf.Abs(vSignal.value), true);
		}

		void  onStartTimer()
		{
			vTimer.onStartTimer(0.25f, onStartUpdate, onStartFinish);
		}

		void  onStartUpdate(float _delta)
		{
			// Within a step the size moves from vSize toward vSize + 0.5 as the timer's percent
			// rises: from 1 the first step scales 1 to 1.5, then onStartFinish sets 1.5 and starts
			// a second step toward 2.
			float fSize = vSize + vTimer.getPercent() * 0.5f;
			vUnit.transform.localScale = Vector3.one * fSize;
			vJumpEffect.transform.localScale = Vector3.one * fSize;
		}

		void  onStartFinish()
		{
			vSize += 0.5f;
			vUnit.transform.localScale = Vector3.one * vSize;
			vJumpEffect.transform.localScale = Vector3.one * vSize;

			// At 2 no further step starts, so the scale stays at 2.
			if(vSize < 2f)
			{
				onStartTimer();	
			}
		}

		public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionUpdate( _me, _target, deltaTime);

			vTimer.updateTimer( deltaTime );

			// Example: invincibility 3 gives a factor of 2, so the signal advances 1440 per
			// second.
			float fInvincibility = 5 - vUnit.invincibility;
			float fSignal = vSignal.updateSignal(deltaTime * 720 * fInvincibility);

			return rv;
		}

		public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
		{
			bool rv = base.onActionLateUpdate(_me, _target, deltaTime);

			return rv;
		}
	}
}
