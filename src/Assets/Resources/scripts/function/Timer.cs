/*
 * Counts summed time against a duration plus an optional leading delay. It reports progress in
 * 0..1 and fires a finish callback once the sum passes duration plus delay. An optional per-step
 * callback receives each raw time step. A timer runs only while its finish callback is non-null,
 * and that callback is cleared before it runs, so it can restart the timer.
 */
using UnityEngine;
using System;

namespace utillity
{
    public class Timer
    {
        #region 변수
        float vTimer = 0f;
        float vTimerDelay = 0f;
        float vTimerDelta = 0f;
        Action vTimerCaller = null;
        Action<float> vfUpdateCaller = null;
        #endregion

        #region 프로퍼티
        //영구 시간(타이머 fail사용)
        public float timeDelta
        {
            get
            {
                return vTimerDelta;
            }
        }

        //타이머 작동 여부
        public bool isRuning
        {
            get
            {
                return (null != vTimerCaller);
            }
        }
        #endregion

        #region 함수
        //타이머 시작
        public void onStartTimer(float _timer, Action _caller)
        {
            vTimer = _timer;
            vTimerDelay = 0;
            vTimerDelta = 0;
            vTimerCaller = _caller;
            vfUpdateCaller = null;
        }

        //타이머 시작
        public void onStartTimer(float _timer, float _timerDelay, Action _caller)
        {
            vTimer = _timer;
            vTimerDelay = _timerDelay;
            vTimerDelta = 0;
            vTimerCaller = _caller;
            vfUpdateCaller = null;
        }

        //타이머 시작
        public void onStartTimer(float _timer, Action<float> _updateCaller, Action _caller)
        {
            vTimer = _timer;
            vTimerDelay = 0f;
            vTimerDelta = 0f;
            vTimerCaller = _caller;
            vfUpdateCaller = _updateCaller;
        }

        //타이머 시작
        public void onStartTimer(float _timer, float _timerDelay, Action<float> _updateCaller, Action _caller)
        {
            vTimer = _timer;
            vTimerDelay = _timerDelay;
            vTimerDelta = 0f;
            vTimerCaller = _caller;
            vfUpdateCaller = _updateCaller;
        }

        //리셋
        public void resetTimer()
        {
            // The per-step callback is not cleared here; each onStartTimer overload sets it anew.
            vTimer = 0f;
            vTimerDelay = 0f;
            vTimerDelta = 0f;
            vTimerCaller = null;
        }

        //타이머 업데이트
        public float updateTimer(float _time)
        {
            // When idle, or when the step is zero, this returns 1 rather than the current
            // progress; getPercent reads progress without advancing.
            if (null == vTimerCaller || _time == 0f)
                return 1f;

            vTimerDelta += _time;
            if (null != vfUpdateCaller)
                vfUpdateCaller(_time);
            // Example with duration 2 and delay 1: a total of 0.5 returns 0 because it is still in
            // the delay. A total of 2 returns 0.5. Once the total passes 3, the timer finishes and
            // returns 1.
            if (vTimerDelta > (vTimer + vTimerDelay))
            {
	            Action caller = vTimerCaller;
                resetTimer();
                caller();
                return 1f;
            }
            float value = vTimerDelta - vTimerDelay;
            if (value < 0f)
                value = 0f;
            return (value / vTimer);
        }

        public float getPercent()
        {
            if (null == vTimerCaller || vTimer == 0f)
                return 1f;

            // Unlike updateTimer, this does not clamp during the delay, so it goes negative there.
            // Delay 1, duration 2 and elapsed 0.5 give -0.25.
            float value = vTimerDelta - vTimerDelay;
            return (value / vTimer);
        }
        #endregion
    }
}
