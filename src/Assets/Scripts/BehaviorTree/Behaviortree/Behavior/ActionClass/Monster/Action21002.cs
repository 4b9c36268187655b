/*
 * Moves a monster in alternating phases. A side phase moves along vSideDir at moveSideSpeed, and a
 * down phase moves at moveDownSpeed, each for 2 seconds on vSideTimer. vfUpdate holds the current
 * phase's movement and is called every update, after which the timer is ticked. Each phase's start
 * method schedules the other phase. Every side phase reverses the previous side direction. Leaving
 * the screen width during a side phase cuts it short and starts the down phase.
 */
using System;
using UnityEngine;

namespace behavior
{
    //---------------------------------------------------------------------------------
    public class Action21002 : MonsterAction
    {
        /// <summary>
        /// Set by startSideMove or startDownMove and cleared in onFinish. While it is null, the
        /// update moves nothing.
        /// </summary>
        private System.Action<float> vfUpdate = null;
        private utillity.Timer vSideTimer = new utillity.Timer();
        private Vector3 vSideDir = Vector3.left;

        public Action21002() : base()
        {

        }

        public override void onStart(Entity _me, Entity _from, Entity _to)
        {
            base.onStart(_me, _from, _to);

            // The random pick is inverted once by startSideMove, so choosing right here makes the
            // first side move go left.
            if (UnityEngine.Random.Range(-1f, 1f) > 0f)
            {
                vSideDir = Vector3.right;
            }
            else
            {
                vSideDir = Vector3.left;
            }

            startSideMove();
        }

        public override void onFinish()
        {
            base.onFinish();

            vSideTimer.resetTimer();
            vSideDir = Vector3.left;
            vfUpdate = null;
        }

        private void startSideMove()
        {
            // Flipping first makes consecutive side phases alternate, e.g. left, down, right,
            // down, left.
            vSideDir *= -1f;

            vSideTimer.onStartTimer(2f, startDownMove);
            vfUpdate = onSideMove;
        }

        private void onSideMove(float _deltaTime)
        {
            Vector3 dir = vSideDir * _deltaTime * vMonster.moveSideSpeed;
            vMonster.transform.position += dir;
            // Leaving the screen switches to the down phase at once. The next side phase then
            // moves back the other way.
            if(vMonster.isScreenWidthOut())
            {
                startDownMove();
            }
        }

        private void startDownMove()
        {
            // Resetting first discards the pending 2 s side timer, which matters when onSideMove
            // calls this early.
            vSideTimer.resetTimer();

            vSideTimer.onStartTimer(2f, startSideMove);
            vfUpdate = onDownMove;
        }

        private void onDownMove(float _deltaTime)
        {
            Vector3 dir = Vector3.down * _deltaTime * vMonster.moveDownSpeed;
            vMonster.transform.position += dir;
        }

        //-----------------------------------------------------------------------------
        public override bool onActionUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionUpdate(_me, _target, deltaTime);
            if(null != vfUpdate)
            {
                vfUpdate(deltaTime);
            }

            // The timer is ticked after moving, so a phase switch fired here takes effect on the
            // next update.
            vSideTimer.updateTimer(deltaTime);

            return isFinish;
        }

        //-----------------------------------------------------------------------------
        public override bool onActionLateUpdate(GameObject _me, GameObject _target, float deltaTime)
        {
            bool isFinish = base.onActionLateUpdate(_me, _target, deltaTime);
            return isFinish;
        }

    }
    //---------------------------------------------------------------------------------
}
