/*
 * Makes a monster rush in a straight line from where it stands to the first unit entity's position
 * at the moment the action starts. onInit caches that unit and the first in-game UI entity from
 * the LayerMgr. onStart records the start point, finish point, direction and distance, and starts
 * an accelerator. Each update moves the monster along that direction by the accelerator's velocity
 * and subtracts the step from the remaining distance. A completed animation starts a camera shake
 * and FootEffect, which spawns paired foot effects and reschedules itself until onAniamtionEnd
 * sets isEndAnimation.
 */
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action20007 : MonsterAction, ShakeIt.ICommand
    {
        private E_Unit vUnit = null;
        private Vector3 vStartPosition = Vector3.zero;
        private Vector3 vFinishPosition = Vector3.zero;
        private Vector3 vDir = Vector3.zero;
        /// <summary>
        /// The remaining distance to the target, reduced by each frame's step. vOriginDistance
        /// keeps the full length for the overshoot check.
        /// </summary>
        private float vDistance = 0f;
        private float vOriginDistance = 0f;
        private utillity.AccellatorValue vAccellatorValue = new utillity.AccellatorValue();
        private E_InGameUI vInGameUI = null;
        private utillity.Timer vTimer = new utillity.Timer();

        private bool isEndAnimation = false;

        public Action20007() : base()
        {
            
        }

        public override void onInit(Behavior _behavior, Entity _me, Entity _from, Entity _to)
        {
            base.onInit(_behavior, _me, _from, _to);

            pushLockAniamtion("damage");

            // The lookup runs only when nothing is cached. onFinish clears the cache, so the next
            // init looks the unit up again.
            if(null == vUnit)
            {
                rennotia.Vector<Entity> unitList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.unit);
                // Takes element 0 of the unit entity list.
                vUnit = unitList.get(0) as E_Unit;
            }

            if(null == vInGameUI)
            {
                rennotia.Vector<Entity> inGameList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.ingameui);
                vInGameUI = inGameList.get(0) as E_InGameUI;
            }
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            vStartPosition = vMonster.transform.position;
            // The target is a snapshot: if the unit moves later, the path does not change.
            vFinishPosition = vUnit.transform.position;

            Vector3 upper = vFinishPosition - vStartPosition;
            vDir = upper.normalized;
            // For example, start (0,4,0) and unit (0,-2,0) give direction (0,-1,0) and distance 6.
            vDistance = upper.magnitude;
            vOriginDistance = vDistance;

            // Started with 0 and 0.35 and reset in onFinish, so each run accelerates from the same
            // values.
            vAccellatorValue.onStart(0f, 0.35f);
        }

        public override void onFinish()
        {
            base.onFinish();

            vUnit = null;
            vStartPosition = Vector3.zero;
            vFinishPosition = Vector3.zero;
            vDir = Vector3.zero;
            vDistance = 0f;
            vOriginDistance = 0f;
            vAccellatorValue.onReset();

            vInGameUI = null;

            vTimer.resetTimer();

            isEndAnimation = false;
        }

        private void FootEffect()
        {
            // onAniamtionEnd sets this flag and onAniamtionStart clears it. Effects therefore stop
            // between an animation's end and the next start, and the self-rescheduling chain ends
            // there.
            if (isEndAnimation)
                return;

            E_Effect left = E_Effect.onCreateEffect((ulong)1, vMonster);
            E_Effect right = E_Effect.onCreateEffect((ulong)1, vMonster);

            left.sortType = Entity.SortType.low;
            right.sortType = Entity.SortType.low;

            // Each effect is placed at its foot bone's world position, read at the moment of
            // spawning.
            right.transform.position = vMonster.animator.getBoneWorldPosition("right_foot_02");
            left.transform.position = vMonster.animator.getBoneWorldPosition("left_foot_01");

            // The method reschedules itself on vTimer with a 0.05 s delay.
            vTimer.onStartTimer(0.05f, FootEffect);
        }

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);


            vAccellatorValue.Update(deltaTime);

            // The step is the direction times the accelerator's velocity. The same length is
            // subtracted from vDistance just below.
            vMonster.transform.position += (vDir * vAccellatorValue.velocity);

            vDistance -= (vDir * vAccellatorValue.velocity).magnitude;
            // Once the remaining distance reaches zero, the run animation is requested. If the
            // monster is now farther from its start than the original distance, it snaps to the
            // finish point. For example, with a distance of 6, a position 6.3 from the start is
            // clamped. vDistance keeps falling, so this block runs again on every later update of
            // the action.
            if (vDistance <= 0f)
            {
                vMonster.onChangeAniamtion(vMonster.currentSkin, "run");

                Vector3 currentPosition = vMonster.transform.position;

                float playerDistance = (currentPosition - vStartPosition).magnitude;
                if (playerDistance > vOriginDistance)
                    vMonster.transform.position = vFinishPosition;
            }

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
            isEndAnimation = false;
        }

        public override void onAniamtionEnd(string _animation)
        {
            isEndAnimation = true;
        }

        public override void onCompleteDelegate(string _animation, int loopCount)
        {
            // Passes this action as the ShakeIt.ICommand receiver, with 0.2, 0.1 and 0.01 as the
            // shake arguments.
            vInGameUI.onStartCameraShake(this, 0.2f, 0.1f, 0.01f);
            // A zero delay starts the foot-effect chain.
            vTimer.onStartTimer(0f, FootEffect);
        }

        /// <summary>
        /// All three ICommand callbacks have empty bodies, so the shake runs with no per-step
        /// reaction from this action.
        /// </summary>
        public void onEnter(ShakeIt.Command _command)
        {
            
        }

        public void onOut(ShakeIt.Command _command)
        {
            
        }

        public void update(ShakeIt.Command _command)
        {
            
        }
    }
    //---------------------------------------------------------------------------------
}
