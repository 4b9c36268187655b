/*
 * Moves a target along a fixed direction by a step that shrinks geometrically on each Update. Once
 * the speed falls to 0.01 or less, it clears its state and runs the finish callback. onStart must
 * come before Update; until then the null target makes Update do nothing.
 */
using UnityEngine;
using System;

namespace utillity
{
    // 가속기x
    public class Accellator
    {
        #region 변수
        // [속도]
        // 속도pow
        private float vPow;
        // 델타값
        private float vDeltaValue;

        // 방향
        private Vector3 vDirection = Vector3.zero;
        // 끝나면 할 행동
        private Action vFinishCaller;
        // 움직일 오브젝트
        private GameObject vTarget;
        #endregion

        #region 함수
        // _target 타겟 / _direction 방향 / _pow 속도
        public void onStart(GameObject _target, Vector3 _direction, float _pow, Action _caller)
        {
            vTarget = _target;
            vFinishCaller = _caller;

            vDirection = _direction;
            vPow = _pow;
        }

        // 초기화
        public void onReset()
        {
            vTarget = null;
            vFinishCaller = null;

            vDirection = Vector3.zero;
            vPow = 0f;
        }

        // 가속시간 적용
        public void Update(float _time)
        {
            if (null == vTarget || _time == 0f)
                return;

            // value is the already-decayed speed, vPow*(1-7t). For example, pow 1 with t 0.02
            // gives 0.86, so the target moves 0.86 along the direction and vPow becomes 0.86. A
            // step of 1/7 or more drives vPow to zero or below, which finishes at once without
            // moving.
            float value = vPow - (vPow * _time * 7f);
            vPow -= vPow * _time * 7f;

            //끝내기
            if (vPow <= 0.01f)
            {
                // The callback is copied before onReset clears it, so it can still run, and it can
                // call onStart again without that new state being wiped.
                Action caller = vFinishCaller;
                onReset();
                caller();
                return;
            }

            if (null != vTarget)
                vTarget.transform.position += vDirection * value;
        }
        #endregion
    }
}
