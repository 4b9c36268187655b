/*
 * Adds a camera shake and a new foot effect each time the monster's animation-complete callback
 * fires. Once the reported loop count passes three, it also picks a random attack. onInit locks
 * "damage" and caches the first in-game UI entity, while the update passes only defer to
 * MonsterAction. onMiddleBossAttack chooses by height. Above y 0.1 it always switches to either
 * "attack2" or "attack1". At or below that height it switches to "attack2" only when the chance
 * test passes, and otherwise leaves the animation alone.
 */
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action20008 : MonsterAction, ShakeIt.ICommand
    {
        private E_InGameUI vInGameUI = null;
        private E_Effect vFootEffect = null;

        public Action20008() : base()
        {

        }

        public override void onInit(Behavior _behavior, Entity _me, Entity _from, Entity _to)
        {
            base.onInit(_behavior, _me, _from, _to);

            pushLockAniamtion("damage");

            // Looked up only when nothing is cached. onFinish clears the cache, so each init after
            // a finish fetches the UI again.
            if (null == vInGameUI)
            {
                rennotia.Vector<Entity> inGameList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.ingameui);
                vInGameUI = inGameList.get(0) as E_InGameUI;
            }
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);
        }

        public override void onFinish()
        {
            base.onFinish();

            vInGameUI = null;
            vFootEffect = null;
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

        }

        public override void onAniamtionStart(string _animation)
        {
            
        }

        public override void onAniamtionEnd(string _animation)
        {

        }

        public override void onCompleteDelegate(string _animation, int loopCount)
        {
            // Triggers only for a loopCount above 3, so a count of exactly 3 chooses no attack.
            if(loopCount > 3)
            {
                //attack random //중간 보스 랜덤 공격
                onMiddleBossAttack();
            }

            // The effect with id 1 is created on every completion, whether or not an attack was
            // chosen. The field keeps only the latest one.
            vFootEffect = E_Effect.onCreateEffect((ulong)1, vMonster);

            // Passes this action as the ShakeIt.ICommand receiver. Its three callbacks below have
            // empty bodies.
            vInGameUI.onStartCameraShake(this, 0.1f, 0.2f, 0.01f);
        }

        public void onEnter(ShakeIt.Command _command)
        {

        }

        public void onOut(ShakeIt.Command _command)
        {

        }

        public void update(ShakeIt.Command _command)
        {

        }

        private void onMiddleBossAttack()
        {
            // 0.1 is the height threshold: y = 0.5 allows attack1 or attack2, while y = 0 allows
            // only attack2.
            if (vMonster.transform.position.y > 0.1f)
            {
                // gacha(40f) is the chance test. When it passes "attack2" plays, and when it fails
                // "attack1" plays.
                if (utillity.sFunction.gacha(40f))
                {
                    vMonster.onChangeAniamtion(vMonster.currentSkin, "attack2");
                }
                else
                {
                    vMonster.onChangeAniamtion(vMonster.currentSkin, "attack1");
                }
            }
            else
            {
                // The same chance test decides here, but a failure keeps the current animation.
                if (utillity.sFunction.gacha(40f))
                {
                    vMonster.onChangeAniamtion(vMonster.currentSkin, "attack2");
                }
            }
        }
    }
    //---------------------------------------------------------------------------------
}
