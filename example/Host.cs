// Does the SIMPL program's part for one SIMPL+ module: loads it on the runtime stand-in, sets its parameters,
// runs it, sets its inputs and reads its outputs by the signal names of its source ("TXOUT$", "CONFIGUREDCAMERAIDFB[1]").
using System;
using System.Collections.Generic;
using System.Reflection;
using Crestron.Logos.SplusObjects;

public class Host
{
    readonly Dictionary<string, object> signals = new Dictionary<string, object>();
    readonly Dictionary<object, string> names = new Dictionary<object, string>();

    // Each value that the module sets on an output goes to output( name, value ).
    public Host( SplusObject module, Action<string, string> output, params (string Name, string Value)[] parameters )
    {
        module.LogosSplusInitialize();
        foreach ( FieldInfo field in module.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic ) )
        {
            string name = field.Name.Replace( "__DOLLAR__", "$" );
            object signal = field.GetValue( module );
            if ( signal is InOutArray<DigitalOutput> array )
            {
                for ( uint i = 1; i <= array.Count; i++ )
                    Add( name + "[" + i + "]", array[i] );
            }
            else if ( signal is DigitalInput || signal is AnalogInput || signal is BufferInput || signal is StringParameter
                || signal is UshortOutput || signal is StringOutput )
                Add( name, signal );
        }
        module.OutputChange += signal => output( names[signal], Get( names[signal] ) );
        foreach ( (string name, string value) in parameters )
            ( (StringParameter)signals[name] ).Value = value;
        module.LogosSimplSharpInitialize();
        module.FunctionMain( null );
    }

    void Add( string name, object signal )
    {
        signals[name] = signal;
        names[signal] = name;
    }

    public bool Has( string name ) { return signals.ContainsKey( name ); }

    // A digital input takes 0 or 1, an analog input 0 to 65535, a buffer input any text.
    public void Set( string name, string value )
    {
        switch ( signals[name] )
        {
            case DigitalInput digital:
                digital.Value = value == "1" ? (ushort)1 : value == "0" ? (ushort)0 : throw new FormatException( name + " takes 0 or 1" );
                break;
            case AnalogInput analog:
                analog.UshortValue = ushort.Parse( value );
                break;
            case BufferInput buffer:
                buffer.Write( value );
                break;
            default:
                throw new FormatException( name + " is not an input" );
        }
    }

    public string Get( string name )
    {
        switch ( signals[name] )
        {
            case UshortOutput number:
                return number.Value.ToString();
            case StringOutput text:
                return text.Value;
            default:
                throw new FormatException( name + " is not an output" );
        }
    }
}
