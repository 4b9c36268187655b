/*
 * Moves a target by direction times elapsed time on each Update until the summed distance passes
 * the range given to onStart. It then clears its state, runs the finish callback and returns 0.
 * Otherwise Update returns the remaining fraction of the range.
 */
using UnityEngine;
using System;

namespace utillity
{
    // 속도 없는 가속기
    public class NoneAccellator
    {
        #region 변수
        // 이동랑
        private float vRange;
        // 이동랑
        private float vRangeMax;

        // 방향
        private Vector3 vDirection = Vector3.zero;
        // 끝나면 할 행동
        private Action vFinishCaller;
        // 움직일 오브젝트
        private GameObject vTarget;
        #endregion
        #region 함수
        // _target 타겟 / _direction 방향 / _range 이동 거리
        public void onStart(GameObject _target, Vector3 _direction, float _range, Action _caller)
        {
            vTarget = _target;
            vFinishCaller = _caller;

            vDirection = _direction;
            vRange = _range;
            vRangeMax = _range;
        }

        // 초기화
        public void onReset()
        {
            vTarget = null;
            vFinishCaller = null;

            vDirection = Vector3.zero;
            vRange = 0f;
        }

        // 위치 적용 / 반환: 남은 이동량 비율
        public float Update(float _time)
        {
            if (null == vTarget || _time == 0f)
                return 0f;

            // Speed is the direction's length. Direction (2,0,0) with time 0.5 moves 1 unit, so a
            // range of 4 then reports 3/4 = 0.75 remaining.
            Vector3 Value = vDirection * _time;

            //위치 선정
            vRange -= Value.magnitude;

            //끝내기
            if (vRange < 0f)
            {
                Action caller = vFinishCaller;
                onReset();
                caller();
                return 0f;
            }

            if (null != vTarget)
                vTarget.transform.position += Value;

            return vRange / vRangeMax;
        }
        #endregion
    }
}
