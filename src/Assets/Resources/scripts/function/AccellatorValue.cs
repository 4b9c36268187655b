using UnityEngine;

namespace utillity
{
    // 가속기
    public class AccellatorValue
    {
        #region 변수
        // 시작값
        private float vV;
        // 가속도
        private float vA;

        // 시작시간
        private float vTime;
        // 이전 frame 시간
        private float vPrevTime;

        // 방향
        private Vector3 vDirection = Vector3.zero;
        #endregion

        #region 프로퍼티
        // 현재 거리
        public float distance
        {
            get
            {
                // v·t + a·t²/2 since onStart: v 2, a 4, t 0.5 gives 1 + 0.5 = 1.5.
                return vV * vTime + (0.5f * vA * vTime * vTime);
            }
        }

        // 프레임 당 거리 변화량
        public float deltaDistance
        {
            get
            {
                // Distance covered by the latest Update only, the same formula taken at vPrevTime.
                return distance - (vV * vPrevTime + (0.5f * vA * vPrevTime * vPrevTime));
            }
        }

        // 현재 속력
        public float velocity
        {
            get
            {
                return vV + (vA * vTime);
            }
        }

        // 프레임 당 속력 변화량
        public float deltaVelocity
        {
            get
            {
                return velocity - (vV + (vA * vPrevTime));
            }
        }

        // 현재 가속도
        public float accellator
        {
            get
            {
                // Acceleration times the latest step length, i.e. the velocity change over that
                // step.
                return vA * (vTime - vPrevTime);
            }
        }
        #endregion

        #region 함수
        //초기화
        public void onStart(float _v, float _a)
        {
            vV = _v;
            vA = _a;

            vTime = 0f;
            vPrevTime = 0f;
        }

        //초기화
        public void onReset()
        {
            vV = 0f;
            vA = 0f;
            vTime = 0f;
            vPrevTime = 0f;
        }

        //시간 흐름 적용
        public void Update(float _time)
        {
            // Previous time is saved first so the delta properties span only this step.
            vPrevTime = vTime;
            vTime += _time;
        }

        // 목적지로의 거리가 주어졌을 때 해당 파라미터를 이용하여 목적지에 도착하는데 필요한 가속도를 계산하여 반환해주는 함수 [단 초속력이 고정일 경우에만 해당 함수가 사용가능]
        public static float getAccellator(float _v0, float _highDistance)
        {
            // From v0² = 2·a·d: speed 10 over distance 25 gives 2, the magnitude that brings v0 to
            // zero there. A distance of 0 yields infinity.
            float value = _v0 * _v0 / _highDistance * 0.5f;
            return value;
        }

        #endregion
    }
}
