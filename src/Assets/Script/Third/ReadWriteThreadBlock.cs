using System.Threading;

namespace rennotia
{
    //----------------------------------------------------------------------------------------------------
    // one re-entrant lock for readers and writers: a write-enter may be closed by a read-leave,
    // and a writer may enter again from inside its own block (MapSafe.pop -> remove)
    //----------------------------------------------------------------------------------------------------
    public class ReadWriteThreadBlock
    {
        private readonly object vLock = new object();

        public void writeEnter() { Monitor.Enter(vLock); }
        public void writeLeave() { Monitor.Exit(vLock); }
        public void readEnter() { Monitor.Enter(vLock); }
        public void readLeave() { Monitor.Exit(vLock); }
    }
}
