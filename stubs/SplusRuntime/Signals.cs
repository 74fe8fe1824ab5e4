// Stand-in for the SIMPL+ runtime's signals (Crestron.Logos.SplusObjects), which no registry serves.
// The host sets the inputs and parameters; the module sets the outputs, and the host is told of each.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public class DigitalInput
    {
        readonly SplusObject owner;
        ushort current;
        public readonly List<InputChangeHandlerWrapper> OnDigitalChange = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();

        public DigitalInput( uint index, SplusObject owner ) { this.owner = owner; }

        // The module sees a value set by the host when its turn comes; a change fires its handlers.
        public ushort Value
        {
            get { return current; }
            set
            {
                owner.Queue( () =>
                {
                    if ( current == value )
                        return;
                    current = value;
                    InputChangeHandlerWrapper.Fire( OnDigitalChange );
                    InputChangeHandlerWrapper.Fire( value == 1 ? OnDigitalPush : OnDigitalRelease );
                } );
            }
        }
    }

    public class AnalogInput
    {
        readonly SplusObject owner;
        ushort current;
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput( uint index, SplusObject owner ) { this.owner = owner; }

        public ushort UshortValue
        {
            get { return current; }
            set
            {
                owner.Queue( () =>
                {
                    current = value;
                    InputChangeHandlerWrapper.Fire( OnAnalogChange );
                } );
            }
        }
    }

    public class BufferInput
    {
        readonly SplusObject owner;
        readonly int size;
        readonly StringBuilder text = new StringBuilder();
        readonly Queue<string> arrived = new Queue<string>();
        long taken;
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public BufferInput( uint index, int size, SplusObject owner ) { this.owner = owner; this.size = size; }

        // Text from the host comes into the buffer when its turn comes, or sooner when the handler gathers it;
        // then the handler runs, unless it took the text already while running.
        public void Write( string data )
        {
            long number;
            lock ( owner.Sync )
            {
                arrived.Enqueue( data );
                number = taken + arrived.Count;
                Monitor.PulseAll( owner.Sync );
            }
            owner.Queue( () =>
            {
                if ( taken >= number )
                    return;
                while ( taken < number )
                    Take();
                InputChangeHandlerWrapper.Fire( OnSerialChange );
            } );
        }

        // Kept up to the buffer's size.
        void Take()
        {
            string data = arrived.Dequeue();
            taken++;
            text.Append( data, 0, Math.Min( data.Length, size - text.Length ) );
        }

        internal int Length { get { return text.Length; } }

        // Takes out the text through the delimiter, letting the module's other work run while it waits for it.
        internal string Gather( string delimiter )
        {
            int end;
            while ( ( end = text.ToString().IndexOf( delimiter, StringComparison.Ordinal ) ) < 0 )
            {
                if ( arrived.Count > 0 )
                    Take();
                else
                    Monitor.Wait( owner.Sync );
            }
            string gathered = text.ToString( 0, end + delimiter.Length );
            text.Remove( 0, gathered.Length );
            return gathered;
        }
    }

    public class StringParameter
    {
        public StringParameter( uint index, SplusObject owner ) {}

        public string Value = "";

        public override string ToString() { return Value; }
    }

    // A digital or analog output: as a SIMPL signal, it goes on to the program only when it changes.
    public abstract class UshortOutput
    {
        readonly SplusObject owner;
        ushort current;

        protected UshortOutput( SplusObject owner ) { this.owner = owner; }

        public ushort Value
        {
            get { return current; }
            set
            {
                if ( current == value )
                    return;
                current = value;
                owner.Changed( this );
            }
        }
    }

    public class DigitalOutput : UshortOutput
    {
        public DigitalOutput( uint index, SplusObject owner ) : base( owner ) {}
    }

    public class AnalogOutput : UshortOutput
    {
        public AnalogOutput( uint index, SplusObject owner ) : base( owner ) {}
    }

    public class StringOutput
    {
        readonly SplusObject owner;

        public StringOutput( uint index, SplusObject owner ) { this.owner = owner; }

        public string Value { get; private set; } = "";

        // Every update goes on, the same text too: a command sent twice goes out twice.
        public void UpdateValue( CrestronString value )
        {
            Value = value.ToString();
            owner.Changed( this );
        }
    }

    // Counts from 1, as SIMPL+ does.
    public class InOutArray<T>
    {
        readonly T[] items;

        public InOutArray( int count, SplusObject owner ) { items = new T[count + 1]; }

        public int Count { get { return items.Length - 1; } }

        public T this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }
    }
}
