/*
 * Moves a monster in a zigzag down the screen: its local x sweeps between 0 and the screen width
 * in world units while its local y drops by deltaTime each frame. onStart measures the width, arms
 * the Signal over 0..90 with startSignal as its callback, and picks the sweep method from vDir.
 * onActionUpdate then calls whichever method vfUpdate holds. startSignal rearms the Signal, flips
 * vDir and swaps vfUpdate, so each leg reverses the last. onFinish clears the fields so the
 * instance can start again.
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
	public class Action21004 : MonsterAction
	{
		/// <summary>
		/// Screen width converted to world units; both sweep methods scale the Signal output by it.
		/// </summary>
		private float vWidth = 0f;
		private float vWidthMax = 0f;
		private Action<float> vfUpdate;
		private float vStartAngle = 0f;
		private Signal vSignal = new Signal();
		private Vector3 vDir = Vector3.right;
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);
			vWidth = @global.sValue.gResolutionWidth * 1f * @global.sFunction.getResolusionPerUnits();

			// 지그제그값 계산.
			Vector3 v = this.vMonster.transform.position;
			float vLength = this.vWidth - Mathf.Abs(v.x);

			// startSignal is handed to the Signal here and passes itself again when it rearms, so
			// legs keep chaining until onFinish calls resetSignal.
			vSignal.onStartSignal( vStartAngle, 90f, startSignal );

			// 발사 방향.
			if (vDir.x > 0f) 
			{
				vfUpdate = onLeftToRightMove;
			} 
			else 
			{
				vfUpdate = onRightToLeftMove;
			}
		}
		public override void onFinish ()
		{
			base.onFinish ();
			vWidth = 0f;
			vWidthMax = 0f;
			vSignal.resetSignal();
			vDir = Vector3.right;

			this.vStartAngle = 0f;
			this.vfUpdate = null;
		}

		private void startSignal()
		{
			this.vStartAngle = 0f;
			vSignal.onStartSignal( vStartAngle, 90f, startSignal );

			// 방향을 변경.
			// 발사 방향.
			vDir *= -1f;

			if (vDir.x > 0f) 
			{
				vfUpdate = onLeftToRightMove;
			} 
			else 
			{
				vfUpdate = onRightToLeftMove;
			}
		}

		private void onLeftToRightMove( float deltaTime )
		{
			float vF = vSignal.updateSignal( deltaTime * 30f );
			this.vStartAngle = vSignal.vTimerDelta;

			// Frames where the Signal reports exactly 0 or 1 are skipped whole, so the monster
			// neither sweeps nor descends on them.
			if( vF == 0f || vF == 1f )
			{
				return;
			}

			Vector3 v = this.vMonster.transform.localPosition;
			v += Vector3.down * deltaTime;

			// With vWidth 10 and vF 0.25 this puts x at 2.5; the rightward leg runs from 0 toward
			// vWidth.
			v.x = vF * vWidth * vDir.x;
			 
			this.vMonster.transform.localPosition = v;
		}


		private void onRightToLeftMove( float deltaTime )
		{
			float vF = vSignal.updateSignal( deltaTime * 30f );
			this.vStartAngle = vSignal.vTimerDelta; 

			if( vF == 0f || vF == 1f )
			{
				return;
			}
			
			Vector3 v = this.vMonster.transform.localPosition;
			v += Vector3.down * deltaTime;

			// vDir.x is -1 on this leg, so x = vWidth - vF*vWidth: with vWidth 10 and vF 0.25, x
			// is 7.5, sweeping back toward 0.
			v.x = vWidth + vF * vWidth * vDir.x;
			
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
