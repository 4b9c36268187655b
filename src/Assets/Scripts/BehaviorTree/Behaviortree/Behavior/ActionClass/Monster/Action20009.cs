/*
 * Makes a monster play "attack3" at random intervals. onInit starts a timer with a delay drawn
 * between 3 and 6 seconds, and onActionUpdate ticks it with deltaTime. Each time the timer fires,
 * onAttack switches the animation and schedules the next attack with a fresh random delay.
 * onFinish resets the timer.
 */
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action20009 : MonsterAction
    {
        private utillity.Timer vAttackTimer = new utillity.Timer();

        public Action20009() : base()
        {

        }

        public override void onInit(Behavior _behavior, Entity _me, Entity _from, Entity _to)
        {
            base.onInit(_behavior, _me, _from, _to);
            // The timer is armed in onInit rather than onStart. The first attack comes 3 to 6
            // seconds of ticked time after initialisation.
            vAttackTimer.onStartTimer(UnityEngine.Random.Range(3.0f, 6.0f), onAttack);
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);
        }

        public override void onFinish()
        {
            base.onFinish();
            vAttackTimer.resetTimer();
        }

        private void onAttack()
        {
            if(vMonster != null)
                vMonster.onChangeAniamtion(vMonster.currentSkin, "attack3");
            // Rescheduling here makes the attacks repeat. Each gap is drawn independently, e.g.
            // 4.2 s and then 3.1 s.
            vAttackTimer.onStartTimer(UnityEngine.Random.Range(3.0f, 6.0f), onAttack);
        }

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);
            // The timer advances only here, so time outside this update does not count toward the
            // next attack.
            vAttackTimer.updateTimer(deltaTime);
            return isFinish;
        }

        //-----------------------------------------------------------------------------
        public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionLateUpdate(_me, _target, deltaTime);
            return isFinish;
        }

        //-----------------------------------------------------------------------------
        public override void onEvent(string _animation, string _event)
        {

        }

        public override void onAniamtionStart(string _animation)
        {

        }

        public override void onAniamtionEnd(string _animation)
        {

        }

        public override void onCompleteDelegate(string _animation, int loopCount)
        {
          
        }
    }
    //---------------------------------------------------------------------------------
}
