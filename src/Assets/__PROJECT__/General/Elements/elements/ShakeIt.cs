/*
 * Runs timed shake commands and reports each one to the object that asked for it. pushPosition
 * builds a Position command on a camera's transform and records the camera's current local
 * position as the rest point. It then stores the command and calls the invoker's onEnter at once.
 * Each update call advances every live command and calls the invoker's update. A command that has
 * run its duration, or was marked by removeReady, is then restored through onOut, dropped from the
 * list and reported through the invoker's onOut.
 */
using UnityEngine;
using rennotia;

//----------------------------------------------------------------------------------------------------
// shakes transforms for a while; the one who asked is told when it starts, each update and when it ends
//----------------------------------------------------------------------------------------------------
public class ShakeIt : MonoBehaviour
{
    public interface ICommand
    {
        void onEnter(Command _command);
        void onOut(Command _command);
        void update(Command _command);
    }

    public class Command
    {
        public ICommand vInvoker = null;
        public float vDuration = 0f;
        public float vTime = 0f;
        public bool vIsRemove = false;

        /// <summary>
        /// A zero duration counts as finished at once, but update still runs the command's own step
        /// once before restoring and removing it.
        /// </summary>
        public bool isFinish { get { return vIsRemove || vTime >= vDuration; } }

        public virtual void onUpdate(float _deltaTime) { vTime += _deltaTime; }
        public virtual void onOut() { }
    }

    // moves the target around its place by up to the power, a new place every speed seconds
    public class Position : Command
    {
        public Transform vTarget = null;
        public Vector3 vOrigin = Vector3.zero;
        public float vPower = 0f;
        public float vSpeed = 0f;
        private float vStep = 0f;

        public override void onUpdate(float _deltaTime)
        {
            base.onUpdate(_deltaTime);
            vStep += _deltaTime;
            // Time left over is dropped when the step resets, not carried over. With a speed of
            // 0.05 and frames of 0.02 s, the target jumps on every third frame: 0.02, 0.04, then
            // 0.06.
            if (vStep < vSpeed)
                return;
            vStep = 0f;
            // Only x and y are moved, each by a value drawn between -power and power; z keeps the
            // rest point's value.
            vTarget.localPosition = vOrigin + new Vector3(Random.Range(-vPower, vPower), Random.Range(-vPower, vPower), 0f);
        }

        public override void onOut()
        {
            vTarget.localPosition = vOrigin;
        }
    }

    private Vector<Command> vCommands = new Vector<Command>();

    public Command pushPosition(Camera _camera, ICommand _invoker, float _duration, float _pow, float _speed)
    {
        Position kPosition = new Position();
        kPosition.vInvoker = _invoker;
        kPosition.vDuration = _duration;
        kPosition.vTarget = _camera.transform;
        kPosition.vOrigin = _camera.transform.localPosition;
        kPosition.vPower = _pow;
        kPosition.vSpeed = _speed;
        vCommands.push(kPosition);
        if (null != _invoker)
            _invoker.onEnter(kPosition);
        return kPosition;
    }

    public void removeReady(Command _command)
    {
        if (null != _command)
            _command.vIsRemove = true;
    }

    public void update(float _deltaTime)
    {
        foreach (Command kCommand in vCommands.vValuesArray)
        {
            // A command marked by removeReady skips its own step and the invoker's update. It
            // still reaches the finish check below, so it is restored and removed on this same
            // pass.
            if (!kCommand.vIsRemove)
            {
                kCommand.onUpdate(_deltaTime);
                if (null != kCommand.vInvoker)
                    kCommand.vInvoker.update(kCommand);
            }
            if (!kCommand.isFinish)
                continue;
            kCommand.onOut();
            vCommands.remove(kCommand);
            if (null != kCommand.vInvoker)
                kCommand.vInvoker.onOut(kCommand);
        }
    }
}
