// Starts the stand-in of the IP2USB device on 127.0.0.1 (see Device.cs).
using System;
using Microsoft.Extensions.Hosting;
using IP2USBDevice;

if ( args.Length != 3 || !int.TryParse( args[0], out int httpsPort ) || !int.TryParse( args[1], out int serialPort ) )
{
    Console.Error.WriteLine( "usage: IP2USBDevice HTTPSPORT SERIALPORT APITOKEN" );
    return 2;
}
Device device = await Device.Start( httpsPort, serialPort, args[2] );
Console.WriteLine( "IP2USB stand-in: HTTPS API on 127.0.0.1:{0}, serial line on 127.0.0.1:{1}", device.HttpsPort, device.SerialPort );
await device.Web.WaitForShutdownAsync();
return 0;
