/*
 * Runs a monster's clear sequence. onStart freezes time by setting Time.timeScale to 0. It also
 * starts a coroutine on the monster that unloads unused assets and forces a garbage collection. On
 * a boss stage it calls onOutofColiider on the first unit entity. Each update sinks the monster
 * and raises timeScale by 0.002, up to 1. When the animation completes, timeScale is forced back
 * to 1 and a doReturn command is pushed. A normal stage then moves to its next wave, and a boss
 * stage shows the result UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action20010 : MonsterAction
    {
        private E_InGameUI kInGameUI = null;
        public Action20010() : base()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // The UI is cached on the first start and not cleared in onFinish, so later starts
            // reuse it.
            if (null == kInGameUI)
            {
                rennotia.Vector<Entity> entitylist = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.ingameui);
                kInGameUI = entitylist.get(0) as E_InGameUI;
            }

            // Starting from 0 and adding 0.002 per update, the scale takes 500 updates to reach 1,
            // unless the animation completes first and sets it directly.
            Time.timeScale = 0f;
            vMonster.StartCoroutine(clearCoroutine());
            //클리어
            if (E_StageMgr.gStageMgr.stagetype == StageType.boss)
            {
                // Takes element 0 of the unit entity list.
                rennotia.Vector<Entity> entitylist = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.unit);
                E_Unit unitEnity = entitylist.get(0) as E_Unit;
                unitEnity.onOutofColiider();
            }
        }

        public override void onFinish()
        {
            base.onFinish();
        }
        void LoadMainScene()
        {
            @global.sFunction.setScene(define.SceneType.main);
        }

        IEnumerator clearCoroutine()
        {
            // The coroutine waits for Resources.UnloadUnusedAssets to finish before forcing the
            // collection and waiting for pending finalizers.
            yield return Resources.UnloadUnusedAssets();

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);
            // Uses the deltaTime passed in: the monster sinks one unit for each unit of that
            // value.
            vMonster.transform.position += (Vector3.down * deltaTime);
            Time.timeScale += 0.002f;
            // The clamp keeps the scale from going past 1, e.g. 0.999 + 0.002 becomes 1.
            if (Time.timeScale > 1f)
            {
                Time.timeScale = 1f;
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
            // Restores normal speed at once, however far the gradual ramp had got.
            Time.timeScale = 1f;
            if (null != vMonster)
            {
                // The doReturn command is pushed before the stage advances. Stage types other than
                // normal and boss get only the return command.
                pushCommand(sFunction.createBehaviorCommand(BehaviorCommandType.doReturn, this));
                StageType stageType = E_StageMgr.gStageMgr.stagetype;
                switch(stageType)
                {
                    case StageType.normal:
                        E_StageMgr.gStageMgr.onNextWave();
                        break;

                    case StageType.boss:
                        kInGameUI.doResultUI();
                        break;
                }
            }
        }
    }
    //---------------------------------------------------------------------------------
}
