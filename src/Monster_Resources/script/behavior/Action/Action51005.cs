/*
 * Plays a short death effect for a monster. On start it caches the source monster and looks up the
 * first unit and in-game UI entities, searching only for those not already cached. It shakes the
 * camera if that unit is currently invincible, then arms a 0.7-second timer. The timer advances
 * only inside onActionUpdate, so the doReturn command is queued after about 0.7 seconds of update
 * time, and only if an effect object is set. onFinish drops every cached reference and resets the
 * timer, so the next onStart searches the layer lists again.
 */
using UnityEngine;
using ICommand = ShakeIt.ICommand; using Command = ShakeIt.Command;
using utillity;
using define;
using rennotia;
namespace behavior
{
    public class Action51005 : EffectAction, ICommand
    {
       private E_Monster vMonster = null;
       private E_Unit vUnit = null;
       private E_InGameUI vInGameUI = null;
       private Timer vTimer = new Timer();


        public Action51005()
        {
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // Action에서 사용할 몬스터 컴포넌트 
            vMonster = _from.GetComponent<E_Monster>();

            // 유닛의 정보가 있는지 확인 없으면 찾고.
            if (null == vUnit)
            {
                // 유닛찾기
                Vector<Entity> eList = LayerMgr.instance.getEntityList(EntityType.unit);
                // Element 0 of the unit list is taken as the unit. The as cast leaves vUnit null
                // if that entry is not an E_Unit.
                vUnit = eList.get(0) as E_Unit;
            }

            // 인게임UI의 정보가 있는지 확인 없으면 찾고.
            if (null == vInGameUI)
            {
                // 인게임UI 찾기
                Vector<Entity> eList = LayerMgr.instance.getEntityList(EntityType.ingameui);
                vInGameUI = eList.get(0) as E_InGameUI;
            }

            // 일단은 여기서 실행..
            StartEffect();
        }

        public override void onFinish()
        {
            base.onFinish();

            vMonster = null;
            vUnit = null;
            vInGameUI = null;

            // Resetting here stops a timer armed by this run from firing DestroyEffect during a
            // later run of a reused action.
            vTimer.resetTimer();
        }

        private void StartEffect()
        {
            MonsterDeadEffect();

            // DestroyEffect fires only once updateTimer has been fed 0.7 seconds of deltaTime from
            // onActionUpdate.
            vTimer.onStartTimer(0.7f, DestroyEffect);
        }

        private void MonsterDeadEffect()
        {

            // The shake happens only while the unit is invincible. Otherwise this step does
            // nothing visible.
            if (vUnit.isInvincibility)
            {
                vInGameUI.onStartCameraShake(this, 0.1f, 0.05f, 0.01f);
            }

            

        }

        private void DestroyEffect()
        {
            if (null != vEffect)
            {
                // Queues a doReturn behavior command naming this action, instead of acting on the
                // effect directly.
                pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
            }
        }

        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool b = base.onActionUpdate(_me, _target, deltaTime);
            // Advancing the timer here is what drives the delayed DestroyEffect.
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
