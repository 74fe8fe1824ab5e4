// Loads the IP2USB driver and the keypad module as a SIMPL program would, and joins their signals to
// the console. Reads lines "SIGNAL value" and sets that input of the module that has it; prints each output
// change as "SIGNAL = value"; ends at the end of its input.
// With COMMMODE "Serial", a COM port stand-in joins TXOUT$ and RXIN$ to the device's serial line (host:port).
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Crestron.Logos.SplusObjects;
using UserModule_KEYPADTOSTRING;
using UserModule_MELROVIA;

// Accepts three arguments, or four only when COMMMODE is "Serial".
if ( args.Length < 3 || ( args[0] == "Serial" ) != ( args.Length == 4 ) )
{
    Console.Error.WriteLine( "usage: Example COMMMODE IP APITOKEN [SERIALLINE]   (SERIALLINE host:port, with COMMMODE Serial only)" );
    return 2;
}

NetworkStream port = null;
if ( args[0] == "Serial" )
{
    int colon = args[3].LastIndexOf( ':' );
    port = new TcpClient( args[3].Substring( 0, colon ), int.Parse( args[3].Substring( colon + 1 ) ) ).GetStream();
}

void Print( string name, string value )
{
    // CR and LF are shown escaped so each change stays on one line.
    Console.WriteLine( "{0} = {1}", name, value.Replace( "\r", "\\r" ).Replace( "\n", "\\n" ) );
}

Host ip2usb = new Host( new UserModuleClass_MELROVIA( "IP2USB", "1", CrestronStringEncoding.eEncodingASCII ), ( name, value ) =>
{
    Print( name, value );
    if ( name == "TXOUT$" && port != null )
        port.Write( Encoding.ASCII.GetBytes( value ) );
}, ( "COMMMODE", args[0] ), ( "IP", args[1] ), ( "APITOKEN", args[2] ) );
Host keypad = new Host( new UserModuleClass_KEYPADTOSTRING( "KEYPAD", "2", CrestronStringEncoding.eEncodingASCII ), Print );

if ( port != null )
{
    _ = Task.Run( () =>
    {
        byte[] received = new byte[4096];
        int count;
        // Read returns 0 when the line closes, which ends the loop; each chunk becomes RXIN$ as it
        // arrives.
        while ( ( count = port.Read( received ) ) > 0 )
            ip2usb.Set( "RXIN$", Encoding.ASCII.GetString( received, 0, count ) );
    } ).ContinueWith( reading => Console.Error.WriteLine( "serial line: " + reading.Exception.InnerException.Message ), TaskContinuationOptions.OnlyOnFaulted );
}

string line;
while ( ( line = Console.ReadLine() ) != null )
{
    // Splitting at the first space only keeps any spaces inside the value.
    string[] words = line.Trim().Split( ' ', 2 );
    if ( words[0].Length == 0 )
        continue;
    // The IP2USB module is checked first, so a signal both modules have goes to it.
    Host host = ip2usb.Has( words[0] ) ? ip2usb : keypad.Has( words[0] ) ? keypad : null;
    if ( host == null )
    {
        Console.WriteLine( "unknown signal: " + words[0] );
        continue;
    }
    try
    {
        // A signal given without a value is set to an empty string.
        host.Set( words[0], words.Length > 1 ? words[1] : "" );
    }
    catch ( Exception e ) when ( e is FormatException || e is OverflowException )
    {
        Console.WriteLine( "bad value for {0}: {1}", words[0], e.Message );
    }
}
return 0;
