// Stand-in for the IP2USB camera bridge, which can't be had here: a plain program that serves the device's
// HTTPS REST API (GET /api/v1/<command>, with a self-signed certificate made at its start) and its serial line
// over TCP, both on 127.0.0.1 only, sharing one state kept in memory. It takes the commands that the IP2USB
// module sends and answers them in the shapes that the module reads; it moves no camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace IP2USBDevice
{
    public class Device
    {
        // Each REST command: its serial name, and the name of its value in the query.
        static readonly Dictionary<string, (string Serial, string Value)> restCommands = new Dictionary<string, (string, string)>
        {
            ["status"] = ( "STATUS", null ),
            ["version"] = ( "VERSION", null ),
            ["reboot"] = ( "REBOOT", null ),
            ["rstr"] = ( "RSTR", null ),
            ["pan"] = ( "PAN", "pan" ),
            ["tilt"] = ( "TILT", "tilt" ),
            ["zoom"] = ( "ZOOM", "zoom" ),
            ["recallPreset"] = ( "PRESETRECALL", "preset" ),
            ["preset"] = ( "PRESETSET", "preset" ),
            ["cameraSelect"] = ( "CAMERASELECT", "id" ),
            ["audioSwitchMode"] = ( "AUDIOSWITCHMODE", "mode" ),
        };
        static readonly int[] cameras = { 1, 2, 3 };
        // The module's FIRMWAREVERSION holds 10 characters.
        const int Major = 1, Minor = 2, Build = 3;
        const string Mac = "00:1A:2B:3C:4D:5E", SerialNumber = "SY2U00042", Address = "127.0.0.1", Netmask = "255.0.0.0";
        const string Gateway = "127.0.0.254", FriendlyName = "Meeting room", UsbFormat = "MJPEG", HdmiOutput = "1280x720p60Hz";
        const int Temperature = 41, HdmiResolution = 2, UsbWidth = 1920, UsbHeight = 1080, UsbFramerate = 30;

        readonly object sync = new object();
        int selectedSourceId = 1;
        int audioSwitchingMode = 0;

        // What a REST request must bear as "Authorization: Bearer <token>".
        public string Token;
        // Each command that comes in.
        public Action<string> Log = Console.WriteLine;
        public int HttpsPort;
        public int SerialPort;
        // The web host that serves the HTTPS API.
        public WebApplication Web;

        public static async Task<Device> Start( int httpsPort, int serialPort, string token )
        {
            Device device = new Device { Token = token };
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel( kestrel => kestrel.Listen( IPAddress.Loopback, httpsPort, listen => listen.UseHttps( Certificate() ) ) );
            WebApplication web = device.Web = builder.Build();
            web.MapGet( "/api/v1/{command}", ( string command, HttpRequest request ) => device.Answer( command, request ) );
            await web.StartAsync();
            device.HttpsPort = new Uri( web.Urls.First() ).Port;

            TcpListener serial = new TcpListener( IPAddress.Loopback, serialPort );
            serial.Start();
            device.SerialPort = ( (IPEndPoint)serial.LocalEndpoint ).Port;
            _ = Task.Run( async () =>
            {
                while ( true )
                    _ = device.Serve( await serial.AcceptTcpClientAsync() );
            } );
            return device;
        }

        static X509Certificate2 Certificate()
        {
            CertificateRequest request = new CertificateRequest( "CN=" + Address, RSA.Create( 2048 ), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1 );
            return request.CreateSelfSigned( DateTimeOffset.Now.AddDays( -1 ), DateTimeOffset.Now.AddYears( 1 ) );
        }

        // Takes a command by its serial name; false when the command or its value is bad.
        bool Take( string command, string value )
        {
            bool number = int.TryParse( value, out int n );
            lock ( sync )
            {
                switch ( command )
                {
                    case "STATUS":
                    case "VERSION":
                    case "REBOOT":
                        return true;
                    case "RSTR":
                        selectedSourceId = 1;
                        audioSwitchingMode = 0;
                        return true;
                    case "PAN":
                    case "TILT":
                    case "ZOOM":
                        return number && n >= -1 && n <= 1;
                    case "PRESETRECALL":
                    case "PRESETSET":
                        return number && n >= 0 && n <= 253;
                    case "CAMERASELECT":
                        if ( !number || !cameras.Contains( n ) )
                            return false;
                        selectedSourceId = n;
                        return true;
                    case "AUDIOSWITCHMODE":
                        if ( !number || n < 0 || n > 2 )
                            return false;
                        audioSwitchingMode = n;
                        return true;
                    default:
                        return false;
                }
            }
        }

        IResult Answer( string command, HttpRequest request )
        {
            Log?.Invoke( "GET " + request.Path + request.QueryString );
            if ( request.Headers.Authorization != "Bearer " + Token )
                return Results.Text( "Unauthorized", statusCode: 401 );
            if ( !restCommands.TryGetValue( command, out var known ) )
                return Results.Text( "Not found", statusCode: 404 );
            if ( !Take( known.Serial, known.Value == null ? "" : request.Query[known.Value].ToString() ) )
                return Results.Text( "{\"result\":\"failed\"}", "application/json", statusCode: 400 );
            if ( known.Serial == "STATUS" )
                return Results.Text( StatusJson(), "application/json" );
            return Results.Text( "{\"result\":\"success\"}", "application/json" );
        }

        string StatusJson()
        {
            lock ( sync )
            {
                return JsonSerializer.Serialize( new
                {
                    general = new
                    {
                        major = Major, minor = Minor, hwMajor = 1, hwMinor = 0, mac = Mac, serial = SerialNumber, dhcp = 0,
                        ip = Address, subnet = Netmask, gateway = Gateway, temperature = Temperature, friendlyName = FriendlyName, build = Build
                    },
                    configuration = new
                    {
                        allowStandbyMode = 1, enableAecInterface = 0, enableCdcNcm = 1, enableUacIn = 1, enableUacOut = 0, ndiServerAddress = "",
                        uartBaudRate = 115200, accessTokenEn = 1, httpEn = 1, audioSwitchingMode, statusCacheEn = 0
                    },
                    video = new
                    {
                        cameras = cameras.Select( id => new { sourceId = id } ),
                        hdmi = new { resolution = HdmiResolution },
                        selectedSourceId,
                        usb = new { width = UsbWidth, height = UsbHeight, framerate = UsbFramerate, format = UsbFormat }
                    }
                } );
            }
        }

        // Each line sent ends in "\n" alone.
        string StatusLines()
        {
            StringBuilder lines = new StringBuilder();
            lock ( sync )
            {
                lines.Append( $"MAJOR={Major}\nMINOR={Minor}\nBUILD={Build}\nMAC={Mac}\nSERIALNUMBER={SerialNumber}\n" );
                lines.Append( $"IP={Address}\nNETMASK={Netmask}\nGATEWAY={Gateway}\nFRIENDLYNAME={FriendlyName}\nTEMPERATURE={Temperature}\n" );
                lines.Append( "ALLOWSTANDBYMODE=1\nENABLEAECINTERFACE=0\nENABLECDCNCM=1\nENABLEUACIN=1\nENABLEUACOUT=0\n" );
                lines.Append( $"SELECTEDSOURCEID={selectedSourceId}\nUSBOUTPUT={UsbWidth}x{UsbHeight}p{UsbFramerate} {UsbFormat}\n" );
                lines.Append( $"HDMIOUTPUT={HdmiOutput}\nAUDIOSWITCHMODE={audioSwitchingMode}\n" );
            }
            foreach ( int id in cameras )
                lines.Append( $"index={id},connected=1\n" );
            return lines.ToString();
        }

        // The serial line: commands end in "\r\n"; each answers ACK (after the lines of the status) or NACK.
        async Task Serve( TcpClient client )
        {
            using ( client )
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader( stream, Encoding.ASCII );
                string line;
                while ( ( line = await reader.ReadLineAsync() ) != null )
                {
                    if ( line.Length == 0 )
                        continue;
                    Log?.Invoke( line );
                    string[] words = line.Split( ' ', 2 );
                    string command = words[0];
                    string answer = !Take( command, words.Length > 1 ? words[1] : "" ) ? "NACK\n"
                        : command == "STATUS" ? StatusLines() + "ACK\n"
                        : "ACK\n";
                    await stream.WriteAsync( Encoding.ASCII.GetBytes( answer ) );
                }
            }
        }
    }
}
