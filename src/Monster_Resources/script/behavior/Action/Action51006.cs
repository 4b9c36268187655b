/*
 * Runs a timed burst effect from a monster. On start it caches the source monster and the first
 * in-game UI entity, records four points around the source entity, shakes the camera and starts a
 * chain of 0.1-second timer steps. Each BoomEffect call increments vIndex and re-arms the timer
 * until vIndex reaches the number of stored points. It then queues a doReturn command. With four
 * points that is five callbacks, about 0.5 seconds of update time. The timer advances only through
 * onActionUpdate.
 */
using UnityEngine;
using ICommand = ShakeIt.ICommand; using Command = ShakeIt.Command;
using utillity;
using define;
using rennotia;
namespace behavior
{
    public class Action51006 : EffectAction, ICommand
    {
        private E_Monster vMonster = null;
        private E_InGameUI vInGameUI = null;
        /// <summary>
        /// Holds one point per burst step. Its length of 4 sets how many timer steps pass before
        /// the effect ends.
        /// </summary>
        private Vector3[] vSquarePosition = new Vector3[4];
        /// <summary>
        /// Counts completed burst steps. It is compared against vSquarePosition.Length to decide
        /// when to finish.
        /// </summary>
        private ulong vIndex;

        private Timer vTimer = new Timer();


        public Action51006()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // Action에서 사용할 몬스터 컴포넌트 
            vMonster = _from.GetComponent<E_Monster>();


            // 인게임UI의 정보가 있는지 확인 없으면 찾고.
            if (null == vInGameUI)
            {
                // 인게임UI 찾기
                Vector<Entity> eList = LayerMgr.instance.getEntityList(EntityType.ingameui);
                vInGameUI = eList.get(0) as E_InGameUI;
            }

            // Records the points from the source entity's position as it is at start. Later
            // movement of the source does not change them.
            SetSquarePosition();

            // 일단은 여기서 실행..
            StartEffect();
        }

        public override void onFinish()
        {
            base.onFinish();

            vMonster = null;
            vInGameUI = null;
            // Without this reset, a reused action would still hold 4 and end at its first
            // BoomEffect.
            vIndex = 0;

            vTimer.resetTimer();

            // 각각의 위치값을 초기화 한다.
            for (int i = 0; i < vSquarePosition.Length; i++)
            {
                vSquarePosition[i] = Vector3.zero;
            }
        }

        /// <summary>
        /// Every offset is taken from vFrom's position, and z is forced to 0. For a source at (2,
        /// 1) the points are (2.5, 1.5), (1.5, 1.3), (2.5, 1) and (1.5, 0.7).
        /// </summary>
        private void SetSquarePosition()
        {
            // 첫번째 몬스터의 위치값을 기준으로 다음위치 설정.
            vSquarePosition[0] = new Vector3(vFrom.transform.position.x + 0.5f, vFrom.transform.position.y + 0.5f, 0);
            vSquarePosition[1] = new Vector3(vFrom.transform.position.x + -0.5f, vFrom.transform.position.y + 0.3f, 0);
            vSquarePosition[2] = new Vector3(vFrom.transform.position.x + 0.5f, vFrom.transform.position.y, 0);
            vSquarePosition[3] = new Vector3(vFrom.transform.position.x + -0.5f, vFrom.transform.position.y + -0.3f, 0);
        }

        private void StartEffect()
        {
            vInGameUI.onStartCameraShake(this, 0.1f, 0.1f, 0.01f);
            // The first BoomEffect runs 0.1 seconds after start, counted only through
            // onActionUpdate.
            vTimer.onStartTimer(0.1f, BoomEffect);
        }

        private void BoomEffect()
        {
            // Trace with length 4: the calls see vIndex 0, 1, 2 and 3 and increment it. The fifth
            // call sees 4 and finishes.
            if (vIndex >= (ulong)vSquarePosition.Length)
            {
                DestroyEffect();
                return;
            }
            
            vIndex++;
            // Re-arms the same timer, so the steps run one at a time, 0.1 seconds apart.
            vTimer.onStartTimer(0.1f, BoomEffect);
        }

        private void DestroyEffect()
        {
            if (null != vEffect)
            {
                pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
            }
        }

        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool b = base.onActionUpdate(_me, _target, deltaTime);
            // The whole BoomEffect chain depends on this call feeding deltaTime to the timer.
            vTimer.updateTimer(deltaTime);
            return b;
        }

        public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool b = base.onActionLateUpdate(_me, _target, deltaTime);

            return b;
        }

        public void onEnter(Command _command)
        {
        }

        public void onOut(Command _command)
        {
        }

        public void update(Command _command)
        {
        }
    }
} // namespace behavior
