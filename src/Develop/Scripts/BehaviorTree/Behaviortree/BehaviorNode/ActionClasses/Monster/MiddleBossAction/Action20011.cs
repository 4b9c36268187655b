/*
 * Fires volleys keyed to animation events. On the "attack1" event, onEvent shoots skill indices 9
 * to 20. On "attack2", it creates effect 5 and shoots indices 22 to 33. Each shot goes through
 * onCreateFiring, which pops an E_Firing from the pool, parses it from the monster and gun,
 * unlocks its transform and pushes it into the LayerMgr. onStart locks the "damage" and
 * "boomready" animations, and a completed animation pushes a doReturn command.
 */
using UnityEngine;

namespace behavior
{
    public class Action20011 : MonsterAction
    {
        public Action20011() : base()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // Both locks are pushed on every onStart, not once at init.
            pushLockAniamtion("damage");
            pushLockAniamtion("boomready");
        }

        private void onCreateFiring(Guns.Gun _gun)
        {
            // An empty pool skips this shot without pushing anything.
            E_Firing fring = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firing");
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
            // On a jump stage every event is ignored, so neither volley nor the attack2 effect
            // happens.
            if (E_StageMgr.gStageMgr.isJumpStage)
                return;

            // Event names other than "attack1" and "attack2" fall through with no effect.
            switch(_event)
            {
                case "attack1":
                    {
                        // The upper bound is exclusive: twelve shots, indices 9 to 20.
                        for (ulong skillIdx = 9; skillIdx < 21; ++skillIdx)
                        {
                            vMonster.onSkillShoot(skillIdx, onCreateFiring);
                        }
                    }
                break;

                case "attack2":
                    {
                        E_Effect.onCreateEffect((ulong)5, vMonster);

                        // This range is 22 to 33, also twelve shots. Index 21 falls between the
                        // two ranges and is not used by either event.
                        for (ulong skillIdx = 22; skillIdx < 34; ++skillIdx)
                        {
                            vMonster.onSkillShoot(skillIdx, onCreateFiring);
                        }
                    }
                break;
            }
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
            if(null != vMonster)
                pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
        }
    }
}
