/*
 * Mirrors the rightward dipping pass: the monster moves left in local space by deltaTime per frame
 * while its local y dips below the screen height by up to 72.5% of it, following a Signal over
 * 0..180. When startSignal, the Signal's callback, runs, it pushes a doReturn command and starts
 * no new Signal. onActionUpdate only forwards deltaTime to vfUpdate.
 */
using UnityEngine;
using System;
using define;
using utillity;

namespace behavior
{
	/// <summary>
	/// 행동.
	/// 지그제그 모션으로 이동.
	/// </summary>
	public class Action21009 : MonsterAction
	{
		private float vHeight = 0f;
		private Action<float> vfUpdate;
		private float vStartAngle = 0f;
		private Signal vSignal = new Signal();
		private Vector3 vDir = Vector3.down;
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);
			vHeight = @global.sValue.gResolutionHeight * 1f * @global.sFunction.getResolusionPerUnits();
			
			
			// vStartAngle is 0 here, from its initializer or from the reset in onFinish, so the
			// dip starts from the Signal's beginning.
			vSignal.onStartSignal( vStartAngle, 180f, startSignal );

			vfUpdate = onLeftToRightMove;
		}
		public override void onFinish ()
		{
			base.onFinish ();
			vSignal.resetSignal();
			vDir = Vector3.down;
			
			this.vfUpdate = null;
			this.vHeight = 0f;
			this.vStartAngle = 0f;
		}
		
		private void startSignal()
		{
			vfUpdate = onLeftToRightMove;
			if (null != vMonster) 
			{
				pushCommand( sFunction.createBehaviorCommand( BehaviorCommandType.doReturn, this ) );
			}
		}
		
		
		private void onLeftToRightMove( float deltaTime )
		{
			float vF = vSignal.updateSignal( deltaTime * 30f );
			this.vStartAngle = vSignal.vTimerDelta;
			
			// Samples of exactly 0 or 1 are skipped, so the monster holds still on those frames.
			if( vF == 0f || vF == 1f )
			{
				return;
			}
			
			Vector3 v = this.vMonster.transform.localPosition;
			v += Vector3.left * deltaTime;
			
			// y = vHeight - 0.725*vHeight*vF; with vHeight 12 and vF 0.2, y is 10.26.
			v.y = vHeight + vF*( vHeight*0.725f ) * vDir.y;
			
			this.vMonster.transform.localPosition = v;
		}


		
		public override bool onActionUpdate (UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			bool vB = base.onActionUpdate (_me, _target, deltaTime);
			
			if (null != vfUpdate) 
			{
				vfUpdate( deltaTime );
			}
			
			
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
