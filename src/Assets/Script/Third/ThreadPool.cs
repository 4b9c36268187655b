/*
 * Runs Command objects either on the main thread or on a fixed set of background threads made in
 * the constructor. push sorts each command by its flag into one of two queues. The main queue is
 * drained only when the owner calls processCommand; workers sleep on the work queue and wake when
 * a command arrives, until exit stops them.
 */
using System.Collections.Generic;
using System.Threading;

namespace rennotia
{
    //----------------------------------------------------------------------------------------------------
    // a command for the thread pool: run on the main thread or on a worker
    //----------------------------------------------------------------------------------------------------
    public class Command
    {
        /// <summary>
        /// True by default, so a command runs on the main thread unless its subclass calls
        /// setCommandMainThreadExcute(false) before it is pushed.
        /// </summary>
        private bool vMainThreadExcute = true;

        public bool isMainThreadExcute { get { return vMainThreadExcute; } }

        protected void setCommandMainThreadExcute(bool _value) { vMainThreadExcute = _value; }

        public virtual void excute() { }
    }

    //----------------------------------------------------------------------------------------------------
    // main-thread commands run in processCommand; the others on the pool's worker threads
    //----------------------------------------------------------------------------------------------------
    public class ThreadPool
    {
        private readonly System.Collections.Generic.Queue<Command> vMainCommands = new System.Collections.Generic.Queue<Command>();
        private readonly System.Collections.Generic.Queue<Command> vWorkCommands = new System.Collections.Generic.Queue<Command>();
        private readonly List<Thread> vThreads = new List<Thread>();
        private bool vExit = false;

        public ThreadPool(int _count)
        {
            for (int i = 0; i < _count; ++i)
            {
                Thread kThread = new Thread(work);
                kThread.IsBackground = true;
                kThread.Start();
                vThreads.Add(kThread);
            }
        }

        public void push(Command _command)
        {
            if (_command.isMainThreadExcute)
            {
                lock (vMainCommands) vMainCommands.Enqueue(_command);
                return;
            }
            lock (vWorkCommands)
            {
                vWorkCommands.Enqueue(_command);
                // Wakes one sleeping worker for the one new command.
                Monitor.Pulse(vWorkCommands);
            }
        }

        public void processCommand()
        {
            while (true)
            {
                Command kCommand;
                lock (vMainCommands)
                {
                    if (vMainCommands.Count == 0)
                        return;
                    kCommand = vMainCommands.Dequeue();
                }
                // Runs outside the lock, so excute may push more commands; main commands pushed
                // during the drain run in this same call.
                kCommand.excute();
            }
        }

        public void exit()
        {
            lock (vWorkCommands)
            {
                vExit = true;
                Monitor.PulseAll(vWorkCommands);
            }
        }

        void work()
        {
            while (true)
            {
                Command kCommand;
                lock (vWorkCommands)
                {
                    // A loop rather than a single check, because another worker may take the
                    // command before this one wakes.
                    while (vWorkCommands.Count == 0 && !vExit)
                        Monitor.Wait(vWorkCommands);
                    // Once exit is set a worker returns even if commands are still queued, and
                    // those commands are left unrun.
                    if (vExit)
                        return;
                    kCommand = vWorkCommands.Dequeue();
                }
                kCommand.excute();
            }
        }
    }
}
