// Stand-in for the SIMPL+ runtime of a Crestron control processor (Crestron.Logos.SplusObjects), which no
// registry serves: the base of a SIMPL+ module, with only what the generated modules and their host call.
// A module's handlers, waits, FunctionMain and SIMPL# answers run one at a time under the module's lock;
// input changes run on the module's own thread, in the order the host made them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs : EventArgs
    {
    }

    public delegate object InputChangeHandler( object eventInfo );

    public class InputChangeHandlerWrapper
    {
        readonly InputChangeHandler handler;

        // The generated code always passes false as the second argument; the stand-in has no use for it.
        public InputChangeHandlerWrapper( InputChangeHandler handler, bool flag ) { this.handler = handler; }

        internal static void Fire( List<InputChangeHandlerWrapper> handlers )
        {
            foreach ( InputChangeHandlerWrapper wrapper in handlers )
                wrapper.handler( new SignalEventArgs() );
        }
    }

    public delegate void WaitFunction( object stateInfo );

    public class Wait
    {
        readonly SplusObject owner;
        internal readonly string Name;
        internal Timer Timer;

        internal Wait( SplusObject owner, string name ) { this.owner = owner; Name = name; }

        public void RemoveFromList() { owner.RemoveWait( this ); }
    }

    [AttributeUsage( AttributeTargets.Class )]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int size, bool first, bool second ) {}
    }

    // The modules keep nothing in NVRAM.
    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject caller ) {}

        public void PopulateCustomAttributeList( bool flag ) {}
    }

    // The IP2USB module makes a TCP client that it never uses.
    public class SplusTcpClient
    {
        public SplusTcpClient( int bufferSize, SplusObject owner ) {}
    }

    public abstract class SplusObject
    {
        internal readonly object Sync = new object();
        readonly BlockingCollection<Action> changes = new BlockingCollection<Action>();
        readonly Dictionary<string, Wait> waits = new Dictionary<string, Wait>();

        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, BufferInput> m_StringInputList = new Dictionary<uint, BufferInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, StringParameter> m_ParameterList = new Dictionary<uint, StringParameter>();
        protected SplusStructureBase NVRAM;

        // Each output that the module sets, for the host.
        public event Action<object> OutputChange;

        protected SplusObject( string instanceName, string referenceId, CrestronStringEncoding encoding )
        {
            Thread worker = new Thread( () =>
            {
                foreach ( Action change in changes.GetConsumingEnumerable() )
                    lock ( Sync ) change();
            } );
            worker.IsBackground = true;
            worker.Start();
        }

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        public virtual object FunctionMain( object obj ) { return obj; }

        internal void Queue( Action change ) { changes.Add( change ); }

        internal void Changed( object output ) { OutputChange?.Invoke( output ); }

        protected SplusExecutionContext SplusThreadStartCode( object source )
        {
            Monitor.Enter( Sync );
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() { return SplusThreadStartCode( null ); }

        protected SplusExecutionContext SplusFunctionMainStartCode() { return SplusThreadStartCode( null ); }

        protected void ObjectFinallyHandler( object source = null )
        {
            if ( Monitor.IsEntered( Sync ) )
                Monitor.Exit( Sync );
        }

        protected void ObjectCatchHandler( Exception e ) { Console.WriteLine( e ); }

        /// <summary>
        /// Returns at once in this stub; on the processor it blocks until the program has finished
        /// starting up.
        /// </summary>
        protected void WaitForInitializationComplete() {}

        // The processor's console takes one line a trace.
        protected void Trace( string format, params object[] args )
        {
            Console.WriteLine( string.Format( format, args ).TrimEnd( '\r', '\n' ) );
        }

        protected void MakeString( CrestronString target, string format, params object[] args )
        {
            target.UpdateValue( string.Format( format, args ) );
        }

        // Calls back once after time hundredths of a second, unless a wait of that name is already pending.
        protected void CreateWait( string name, int time, WaitFunction callback )
        {
            lock ( Sync )
            {
                if ( waits.ContainsKey( name ) )
                    return;
                Wait wait = new Wait( this, name );
                waits[name] = wait;
                wait.Timer = new Timer( _ =>
                {
                    lock ( Sync )
                    {
                        if ( IsPending( wait ) )
                            callback( wait );
                    }
                }, null, time * 10, Timeout.Infinite );
            }
        }

        protected void CancelWait( string name )
        {
            lock ( Sync )
            {
                if ( waits.Remove( name, out Wait wait ) )
                    wait.Timer.Dispose();
            }
        }

        internal void RemoveWait( Wait wait )
        {
            lock ( Sync )
            {
                if ( IsPending( wait ) )
                    waits.Remove( wait.Name );
            }
        }

        bool IsPending( Wait wait ) { return waits.TryGetValue( wait.Name, out Wait pending ) && pending == wait; }
    }
}
