/*
 * Places a monster at half the screen width and 1.2 times the screen height, then moves it down by
 * deltaTime per frame while its local x follows a looping Signal. onStart sets the position and
 * widths and calls startSignal, which rearms the Signal over 0..360 with itself as the callback.
 * onActionUpdate calls onMove every frame.
 */
using UnityEngine;
using System;
using define;
using utillity;

namespace behavior
{
	/// <summary>
	/// 위에서 아래로 원을 그리면서 내려온다.
	/// </summary>
	public class Action22004 : MonsterAction
	{
		private float vWidth = 0f;
		private float vWidthMax = 0f;
		private Action<float> vfUpdate;
		private Signal vSignal = new Signal();
		public override void onStart (Entity _me, Entity _from, Entity _to)
		{
			base.onStart (_me, _from, _to);

			float vxPos = @global.sValue.gResolutionWidth * 0.5f * @global.sFunction.getResolusionPerUnits();
			float vyPos = @global.sValue.gResolutionHeight * 1.2f * @global.sFunction.getResolusionPerUnits();
			// vWidth and vWidthMax are both half the screen width; onMove offsets x from vWidthMax
			// by vF times vWidth.
			this.vWidth = @global.sValue.gResolutionWidth * 0.5f * @global.sFunction.getResolusionPerUnits();
			this.vWidthMax = @global.sValue.gResolutionWidth * 0.5f * @global.sFunction.getResolusionPerUnits();
			
			this.vMonster.transform.localPosition = @global.sFunction.toVector3( vxPos, vyPos );

			startSignal();
		}
		
		public override void onFinish ()
		{
			base.onFinish ();
			
			this.vWidth = 0f;
			this.vWidthMax = 0f;
			this.vfUpdate = null;
			
			vSignal.resetSignal();

		}

		private void startSignal()
		{
			vSignal.onStartSignal( 0f, 360f, startSignal );
		}
		
		
		private void onMove( float deltaTime )
		{
			// Unlike the zigzag actions, no sample is skipped here, and the advance is scaled by
			// 90 rather than 30.
			float vF = vSignal.updateSignal( deltaTime * 90f );
			
			Vector3 v = this.vMonster.transform.localPosition;
			v += Vector3.down * deltaTime;
			

			// x = halfWidth*(1 - vF): with a half width of 5, vF 0 gives 5 and vF 1 gives 0, while
			// an output of -1 would give 10.
			v.x = vWidthMax - vF * vWidth;
		
			this.vMonster.transform.localPosition = v;
		}
		
		public override bool onActionUpdate (UnityEngine.GameObject _me, UnityEngine.GameObject _target, float deltaTime)
		{
			bool vB = base.onActionUpdate (_me, _target, deltaTime);
			this.onMove( deltaTime );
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
