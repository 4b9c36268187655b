/*
 * Drives a chain-and-mace attack. onStart pops two E_Firing objects from the resource pool: a
 * chain parsed against the monster and a mace parsed against the chain. Both are pushed into the
 * LayerMgr. A Signal started with 0 and 220 then scales the chain's height by its value times
 * vChainHeight. Every update pins the chain to the monster's "chainbox" bone and the mace to the
 * chain sprite's bottom. When the signal finishes the monster returns to "run". onStop hands the
 * pooled objects back, and onFinish clears the remaining state for reuse.
 */
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action20006 : MonsterAction
    {
        private E_Firing vChain = null;
        private E_Firing vMace = null;
        /// <summary>
        /// The fraction of the chain texture's height needed to span from the monster down to y =
        /// -inGameArea/2, capped at 1.
        /// </summary>
        private float vChainHeight = 0f;
        private utillity.Signal vSignal = new utillity.Signal();

        public Action20006() : base()
        {

        }

        public override void onInit(Behavior _behavior, Entity _me, Entity _from, Entity _to)
        {
            base.onInit(_behavior, _me, _from, _to);

            pushLockAniamtion("damage");
        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // The chain is loaded first because the height calculation below reads its texture
            // size.
            onLoadChain();
            onStartChainSignal();

            Vector3 position = vMonster.transform.position;
            // The play-area height in world units. Adding half of it to the monster's y gives the
            // distance to y = -inGameArea/2, e.g. area 10 and y 2 give 7.
            float inGameArea = @global.sValue.gResolutionHeight * @global.sFunction.getResolusionPerUnits();
            float distanceY = Mathf.Abs(position.y + (inGameArea * 0.5f));

            float textureY = (vChain.spriteAnimator.textureSize.y * @global.sFunction.getResolusionPerUnits());
            // Divides by the chain texture height in world units: a distance of 7 and a texture of
            // 10 give 0.7. A distance of 14 would give 1.4, which is capped to 1.
            vChainHeight = (distanceY / textureY);
            if (1f < vChainHeight)
                vChainHeight = 1f;
        }

        public override void onStop()
        {
            base.onStop();

            onReturnChain();
        }

        public override void onFinish()
        {
            base.onFinish();

            vChain = null;
            vMace = null;
            vSignal.resetSignal();
            vChainHeight = 0f;
        }

        public void onLoadChain()
        {
            E_Firing fring = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firingsprite");
            if (null == fring)
                return;

            vChain = fring;
            // The chain is parsed against the monster with id 1. The mace below is parsed against
            // the chain, so the chain must be popped first.
            vChain.onParser(vMonster, (ulong)1);
            SingletonObject<LayerMgr>.instance.push(vChain);

            fring = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firingsprite");
            if (null == fring)
                return;

            vMace = fring;
            // The mace id is the monster type's skinIdx plus one, e.g. skinIdx 0 gives 1 and
            // skinIdx 2 gives 3.
            vMace.onParser(vChain, (ulong)(vMonster.monsterExtend.vMonsterType.skinIdx+1));
            SingletonObject<LayerMgr>.instance.push(vMace);
        }

        /// <summary>
        /// Hands both pooled objects back through doReturn. Called from onStop.
        /// </summary>
        public void onReturnChain()
        {
            if(null != vChain)
            {
                vChain.doReturn();
            }

            if(null != vMace)
            {
                vMace.doReturn();
            }

            vChain = null;
        }

        public void onStartChainSignal()
        {
            // Registers the per-step callback and the completion callback. The signal only
            // advances through updateSignal in onActionUpdate, so it moves only while this action
            // is updated.
            vSignal.onStartSignal(0f, 220f, onStartUpdateChainSignal, onFinishChainSignal);
        }

        public void onStartUpdateChainSignal(float _delta)
        {
            // Uses the signal's current value rather than the passed delta, so the chain's y scale
            // is value times vChainHeight, e.g. 110 × 0.7 = 77. The x scale stays 1.
            float delta = vSignal.value;

            if(null != vChain)
            {
                vChain.spriteAnimator.sizePer = @global.sFunction.toVector2(1f, delta*vChainHeight);
                // onRendererSprite is called right after sizePer changes, so the new size is
                // applied in this step.
                vChain.spriteAnimator.onRendererSprite();
            }
        }

        public void onFinishChainSignal()
        {
            vMonster.onChangeAniamtion(vMonster.currentSkin, "run"); 
        }

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);

            // The signal's step is 180 × deltaTime, e.g. 3 for a frame of 1/60 s.
            vSignal.updateSignal(180f * deltaTime);

            //update chain position
            if(null != vChain)
            {
                Vector3 position = vMonster.animator.getBoneWorldPosition("chainbox");
                // When the bone lookup returns an empty vector, both objects keep their last
                // positions.
                if (!@global.sFunction.isEmptyVector(position))
                {
                    vChain.transform.position = position;
                    // The mace follows the chain's worldBottom, which moves as the chain is
                    // scaled, so it is set after the chain has been placed.
                    vMace.transform.position = vChain.spriteAnimator.worldBottom;
                }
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
