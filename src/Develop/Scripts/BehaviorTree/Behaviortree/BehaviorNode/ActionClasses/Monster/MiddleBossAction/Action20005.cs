/*
 * Fires a volley when the action starts and then lets the monster sink one unit per unit of
 * deltaTime. onStart calls onSkillShoot for skill indices 9 through 20, with onCreateFiring as the
 * callback. onCreateFiring pops an E_Firing from the pool, parses it from the monster and the
 * given gun, unlocks its transform and pushes it into the LayerMgr. A completed animation pushes a
 * doReturn command.
 */
using UnityEngine;

namespace behavior
{
    public class Action20005 : MonsterAction
    {
        public Action20005() : base()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // On a jump stage no shots are fired, but the sinking in onActionUpdate still happens.
            if (E_StageMgr.gStageMgr.isJumpStage)
                return;

            // The upper bound is exclusive, so indices 9 to 20 are used: twelve calls in all.
            for (ulong skillIdx = 9; skillIdx < 21; ++skillIdx)
            {
                vMonster.onSkillShoot(skillIdx, onCreateFiring);
            }
        }

        private void onCreateFiring(Guns.Gun _gun)
        {
            E_Firing fring = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firing");
            // An empty pool skips this shot without pushing anything.
            if (null == fring)
                return;

            fring.onParser(vMonster, _gun);
            fring.p_isLockTransform = false;
            SingletonObject<LayerMgr>.instance.push(fring);
        }

        //-----------------------------------------------------------------------------
        public override void onFinish()
        {
            base.onFinish();
        }

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);

            // Scaled by deltaTime: a 0.05 frame moves the monster 0.05 units down.
            vMonster.transform.position += Vector3.down * deltaTime;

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
            // Without a bound monster, completion pushes no command.
            if (null != vMonster)
                pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
        }
    }
    //---------------------------------------------------------------------------------
}
