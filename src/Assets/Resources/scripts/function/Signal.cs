/*
 * Drives a sine curve by treating elapsed time as degrees. Each updateSignal adds the time step to
 * an angle that starts at the from value and stops at the to value, then returns the sine of that
 * angle. Reaching the end angle clears all state and then runs the finish callback. A run counts
 * as active only while that callback is non-null, so starting with a null callback makes every
 * update return 0.
 */
using UnityEngine;
using System;

namespace utillity
{
    public class Signal
    {
        #region 변수
        /// <summary>
        /// Angles are in degrees and vTimerDelta is the current angle. Because time is added
        /// directly, going from 0 to 90 takes 90 units of summed _time.
        /// </summary>
        public float vFromAngle = 0f;
        public float vToAngle = 0f;
        public float vTimerDelta = 0f;

        private Action vSignalCaller = null;
        private Action<float> vSignalUpdateCaller = null;
        #endregion

        #region 함수
        //타이머 시작
        public void onStartSignal(float _FromAngle, float _ToAngle, Action _caller)
        {
            vFromAngle = _FromAngle;
            vToAngle = _ToAngle;
            vSignalCaller = _caller;
            vTimerDelta = vFromAngle;
            vSignalUpdateCaller = null;
        }

        //타이머 시작
        public void onStartSignal(float _FromAngle, float _ToAngle, Action<float> _updateCaller, Action _caller)
        {
            vFromAngle = _FromAngle;
            vToAngle = _ToAngle;
            vSignalCaller = _caller;
            vTimerDelta = vFromAngle;
            vSignalUpdateCaller = _updateCaller;
        }

        //리셋
        public void resetSignal()
        {
            vFromAngle = 0f;
            vToAngle = 0f;
            vTimerDelta = 0f;
            vSignalCaller = null;
            vSignalUpdateCaller = null;
        }

        //타이머 업데이트
        public float updateSignal(float _time)
        {
            if (null == vSignalCaller || _time == 0f)
                return 0f;

            vTimerDelta += _time;
            // Clamping lets the exact equality test below detect the end. For example, from 0 to
            // 90, an angle of 88 plus a step of 5 becomes 90, returns sin 90° = 1 and finishes.
            if (vTimerDelta > vToAngle)
                vTimerDelta = vToAngle;

            float value = 0f;
            value = Mathf.Sin(Mathf.Deg2Rad * vTimerDelta);
            if (null != vSignalUpdateCaller)
                vSignalUpdateCaller(_time);
            if (vTimerDelta == vToAngle)
            {
                Action caller = vSignalCaller;
                resetSignal();
                caller();
            }

            return value;
        }

        //타이머 업데이트
        public float updateSignal(float _time, ref float _percent)
        {
            if (null == vSignalCaller || _time == 0f)
                return 0f;

            vTimerDelta += _time;
            if (vTimerDelta > vToAngle)
                vTimerDelta = vToAngle;

            float value = 0f;
            value = Mathf.Sin(Mathf.Deg2Rad * vTimerDelta);
            // This overload never calls the per-step callback. Percent is taken from the clamped
            // angle and forced to 1 on the last step, which also covers a from equal to the to,
            // where the ratio would be 0/0.
            _percent = onPercent();
            if (vTimerDelta == vToAngle)
            {
                _percent = 1f;
                Action caller = vSignalCaller;
                resetSignal();
                caller();
            }

            return value;
        }

        //진행 상황(0~1)
        public float onPercent()
        {
            if (null == vSignalCaller)
                return 1f;
            return ((vTimerDelta - vFromAngle) / (vToAngle - vFromAngle));
        }

        //타이머 종료 여부
        public bool onFinish()
        {
            return (null == vSignalCaller);
        }

        //작동중 여부
        public bool isRunning
        {
            get
            {
                return !(null == vSignalCaller);
            }
        }

        //현재값
        public float value
        {
            get
            {
                return Mathf.Sin(Mathf.Deg2Rad * vTimerDelta);
            }
        }
        #endregion
    }
}
