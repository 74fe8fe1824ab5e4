// Hosts a module through the example's Host, as the program joins it, and keeps each value it sets on its outputs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Crestron.Logos.SplusObjects;
using UserModule_MELROVIA;

class Rig
{
    /// <summary>
    /// Every name and value the module sets, in order; the lock on this list is also the monitor
    /// that Next and Holds wait on.
    /// </summary>
    readonly List<(string Name, string Value)> outputs = new List<(string, string)>();
    /// <summary>
    /// Per output, how many of its values Next has already returned.
    /// </summary>
    readonly Dictionary<string, int> taken = new Dictionary<string, int>();
    readonly Host host;
    public readonly SplusObject Module;

    public Rig( SplusObject module, params (string, string)[] parameters )
    {
        Module = module;
        // Called for each output set; PulseAll wakes any Next or Holds waiting on the list.
        host = new Host( module, ( name, value ) =>
        {
            lock ( outputs )
            {
                outputs.Add( ( name, value ) );
                Monitor.PulseAll( outputs );
            }
        }, parameters );
    }

    public static Rig Ip2usb( string mode, string ip = "", string token = "" )
    {
        return new Rig( new UserModuleClass_MELROVIA( "IP2USB", "1", CrestronStringEncoding.eEncodingASCII ), ( "COMMMODE", mode ), ( "IP", ip ), ( "APITOKEN", token ) );
    }

    public void Set( string name, string value ) { host.Set( name, value ); }

    /// <summary>
    /// A press is a 1 then a 0 on the same input.
    /// </summary>
    public void Push( string name )
    {
        Set( name, "1" );
        Set( name, "0" );
    }

    // The next value set on that output, or null when none comes within the time.
    public string Next( string name, double seconds = 3 )
    {
        DateTime until = DateTime.UtcNow.AddSeconds( seconds );
        lock ( outputs )
        {
            while ( true )
            {
                // E.g. with NUMBER$ set to "1" then "12", the first call skips 0 and returns "1",
                // the second skips 1 and returns "12".
                int skip = taken.GetValueOrDefault( name );
                string[] values = outputs.Where( output => output.Name == name ).Skip( skip ).Select( output => output.Value ).ToArray();
                if ( values.Length > 0 )
                {
                    taken[name] = skip + 1;
                    return values[0];
                }
                TimeSpan left = until - DateTime.UtcNow;
                if ( left <= TimeSpan.Zero )
                    return null;
                // Wait releases the lock so the host callback can add values, then the loop
                // retries with the time left.
                Monitor.Wait( outputs, left );
            }
        }
    }

    public string[] NextValues( string name, int count )
    {
        // Each value waits up to three seconds; one that never comes is null in the array.
        return Enumerable.Range( 0, count ).Select( _ => Next( name ) ).ToArray();
    }

    // Whether the output comes to hold that value within the time.
    public bool Holds( string name, string value, double seconds = 3 )
    {
        DateTime until = DateTime.UtcNow.AddSeconds( seconds );
        lock ( outputs )
        {
            // Compares the output's current value from the host, not the history, so with zero
            // seconds it checks just once.
            while ( host.Get( name ) != value )
            {
                TimeSpan left = until - DateTime.UtcNow;
                if ( left <= TimeSpan.Zero )
                    return false;
                Monitor.Wait( outputs, left );
            }
            return true;
        }
    }
}
