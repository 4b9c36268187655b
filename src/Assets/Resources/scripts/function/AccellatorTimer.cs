using UnityEngine;
using System;

namespace utillity
{
    //가속기x
    public class AccellatorTimer
    {
        #region 변수
        //[이동]
        //속도pow
        private float vPow;
        //델타값
        private float vDeltaValue;

        //[시작]
        //속도pow
        private float vStartPow;
        //델타값
        private float vStartDeltaValue;

        //타이머
        private float vTimer;
        //타이머 현재 시간
        private float vDeltaTimer;

        //끝나면 할 행동
        private Action vFinishCaller;
        //움직일 오브젝트
        private GameObject vTarget;
        #endregion

        #region 프로퍼티
        //최초의 값 DeltaValue/StartDeltaValue 반비례값
        public float p_DeltaValuePerStartDeltaValue
        {
            get
            {
                // Ratio of current to starting velocity: start 4, now 6 gives 1.5. With a start of
                // 0 the float division yields infinity or NaN rather than throwing.
                return vDeltaValue / vStartDeltaValue;
            }
        }
        #endregion

        #region 함수
        //v0 초기값 / timer 가속시간
        public void onStart(float _v, float _a, float _timer, Action _caller)
        {
            vFinishCaller = _caller;

            // _a is the acceleration and _v the starting velocity.
            vStartPow = vPow = _a;
            vTimer = _timer;
            vStartDeltaValue = vDeltaValue = _v;
            vDeltaTimer = 0;
        }

        //초기화
        public void onReset()
        {
            // The start values and vTimer are kept, so the ratio property still divides by the
            // last start velocity.
            vTarget = null;
            vFinishCaller = null;

            vPow = 0f;
            vDeltaValue = 0;
            vDeltaTimer = 0;
        }

        //가속시간 적용
        public float Update(float _time)
        {
            if (_time == 0f)
                return 0f;

            vDeltaTimer += _time;

            //끝내기
            if (vDeltaTimer > vTimer)
            {
                // The step that passes vTimer returns 0 and adds no distance. Copied before
                // onReset clears it.
                Action caller = vFinishCaller;
                onReset();
                if (null != caller)
                    caller();
                return 0f;
            }

            //가속공식 v = v0 + a * t
            vDeltaValue += vPow * _time;
            //d = v * t + 1 / 2 * a * t * t
            float value = (vDeltaValue * _time) + (vPow * _time * _time / 2f);

            // Velocity is advanced before this step's distance: v 2, a 1, time 0.5 makes v 2.5 and
            // returns 1.25 + 0.125 = 1.375.
            return value;
        }
        #endregion
    }
}
