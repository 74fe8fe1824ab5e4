// Stand-in for the processor's SIMPL# library (Crestron.SimplSharp), which no registry serves: only the types
// and members that the generated modules and the HttpsUtility stand-in use.
using System.Threading;

namespace Crestron.SimplSharp
{
    // Each module makes one; neither enters it.
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        readonly AutoResetEvent signal = new AutoResetEvent( false );

        public void Close() { signal.Close(); }

        public bool Reset() { return signal.Reset(); }

        public bool Set() { return signal.Set(); }

        public bool Wait( int timeOutInMs ) { return signal.WaitOne( timeOutInMs ); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public void Close() { mutex.Close(); }

        public void ReleaseMutex() { mutex.ReleaseMutex(); }

        public bool WaitForMutex() { return mutex.WaitOne(); }
    }

    public class SimplSharpString
    {
        readonly string text;

        public SimplSharpString( string text ) { this.text = text; }

        public override string ToString() { return text; }
    }
}
