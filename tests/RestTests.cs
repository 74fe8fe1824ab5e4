/*
 * Runs the IP2USB module in REST mode against a local Device and checks the HTTP GETs it sends and
 * the feedback it sets from the JSON answers. Enabled starts the Device, routes every request line
 * it logs into a blocking queue, then enables the module with the Device's port and the same
 * token. NextRequest takes those lines in arrival order, waiting up to five seconds for each.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Crestron.SimplSharp;
using IP2USBDevice;
using UserModule_MELROVIA;
using Xunit;

// The IP2USB driver with COMMMODE "REST API", its IP pointing at the device stand-in on 127.0.0.1.
public class RestTests
{
    /// <summary>
    /// Filled by the Device's Log callback and drained by NextRequest; the blocking collection lets
    /// NextRequest wait for lines not yet logged.
    /// </summary>
    readonly BlockingCollection<string> requests = new BlockingCollection<string>();
    Device device;

    async Task<Rig> Enabled()
    {
        device = await Device.Start( 0, 0, "secret" );
        // Hooked up before the module is enabled so no request it sends is missed.
        device.Log = requests.Add;
        Rig rig = Rig.Ip2usb( "REST API", "127.0.0.1:" + device.HttpsPort, "secret" );
        rig.Set( "MODULEENABLE", "1" );
        return rig;
    }

    string NextRequest() { return requests.TryTake( out string request, TimeSpan.FromSeconds( 5 ) ) ? request : null; }

    [Fact]
    public async Task StatusJsonSetsTheFeedback()
    {
        Rig rig = await Enabled();
        rig.Push( "GETSTATUS" );
        // The cameras are set last.
        foreach ( (string output, string value) in new[] { ( "CONFIGUREDCAMERAIDFB[3]", "1" ), ( "CONFIGUREDCAMERAIDFB[1]", "1" ), ( "CONFIGUREDCAMERAIDFB[4]", "0" ),
            ( "DEVICECONNECTEDFB", "1" ), ( "FIRMWAREVERSION", "1.2.3" ), ( "SERIALNUMBERFB", "SY2U00042" ), ( "IPADDRESS", "127.0.0.1" ), ( "IPSUBNETMASK", "255.0.0.0" ),
            ( "IPGATEWAY", "127.0.0.254" ), ( "MACADDRESS", "00:1A:2B:3C:4D:5E" ), ( "FRIENDLYNAME", "Meeting room" ), ( "DEVICETEMPERATUREFB", "41" ),
            ( "ALLOWSTANDBYMODEFB", "1" ), ( "ENABLEAECINTERFACEFB", "0" ), ( "ENABLECDCNCMFB", "1" ), ( "ENABLEUACINFB", "1" ), ( "ENABLEUACOUTFB", "0" ),
            ( "CAMERASELECTFB", "1" ), ( "AUDIOMODEFB", "0" ), ( "USBRESOLUTIONFB", "1920x1080p30 MJPEG" ), ( "HDMIOUTRESOLUTIONFB", "1280x720p60Hz" ) } )
            Assert.True( rig.Holds( output, value, 5 ), output + " should be " + value );
    }

    [Fact]
    public async Task CommandsGoOutAsGetsThatTheDeviceTakesInOrder()
    {
        Rig rig = await Enabled();
        foreach ( string input in new[] { "PANLEFT", "PANRIGHT", "TILTUP", "TILTDOWN", "ZOOMIN", "ZOOMOUT" } )
            rig.Push( input );
        rig.Push( "FACTORYRESET" );
        rig.Push( "REBOOT" );
        rig.Push( "GETVERSION" );
        rig.Set( "RECALLPRESET", "3" );
        rig.Set( "SAVEPRESET", "4" );
        rig.Set( "CAMERASELECT", "2" );
        rig.Set( "AUDIOMODE", "1" );
        rig.Push( "GETSTATUS" );
        // Each movement press and release makes a move request, then a stop with 0; left, down and
        // zoom-out send -1. FACTORYRESET maps to rstr and SAVEPRESET to preset.
        foreach ( string command in new[] { "pan?pan=-1", "pan?pan=0", "pan?pan=1", "pan?pan=0", "tilt?tilt=1", "tilt?tilt=0", "tilt?tilt=-1", "tilt?tilt=0",
            "zoom?zoom=1", "zoom?zoom=0", "zoom?zoom=-1", "zoom?zoom=0", "rstr", "reboot", "version", "recallPreset?preset=3", "preset?preset=4",
            "cameraSelect?id=2", "audioSwitchMode?mode=1", "status" } )
            Assert.Equal( "GET /api/v1/" + command, NextRequest() );
        Assert.True( rig.Holds( "CAMERASELECTFB", "2" ) );
        Assert.True( rig.Holds( "AUDIOMODEFB", "1" ) );
    }

    [Fact]
    public async Task AnAnswerWithNeitherSuccessNorFailedReadiesTheModule()
    {
        Rig rig = await Enabled();
        // The device stand-in's own answer to the version is held back to the end.
        ManualResetEventSlim held = new ManualResetEventSlim();
        // Swapping Log makes the Device block on the version request until held is set, so the
        // module is left waiting for that answer.
        device.Log = request => { requests.Add( request ); if ( request.EndsWith( "version" ) ) held.Wait(); };
        rig.Push( "GETVERSION" );
        Assert.Equal( "GET /api/v1/version", NextRequest() );
        string version = "{\"version\":\"1.2.3\"}";
        ( (UserModuleClass_MELROVIA)rig.Module ).SIMPLHTTPSCLIENTRESPONSEHANDLER( 200, new SimplSharpString( "" ), new SimplSharpString( version ), version.Length );
        rig.Push( "GETSTATUS" );
        Assert.Equal( "GET /api/v1/status", NextRequest() );
        // Lets the held request handler finish.
        held.Set();
    }

    [Fact]
    public async Task AWrongTokenSetsDeviceConnectedLowAndDropsTheQueue()
    {
        Rig rig = await Enabled();
        rig.Push( "GETSTATUS" );
        Assert.Equal( "1", rig.Next( "DEVICECONNECTEDFB", 5 ) );
        // With the Device expecting a different token, the module's requests now carry a wrong
        // one.
        device.Token = "changed";
        rig.Push( "GETVERSION" );
        rig.Set( "AUDIOMODE", "1" );
        Assert.Equal( "0", rig.Next( "DEVICECONNECTEDFB", 5 ) );
        rig.Set( "CAMERASELECT", "2" );
        // The audio mode command queued behind the rejected version request never reaches the
        // Device, while the camera select made after the drop does.
        Assert.Equal( new[] { "GET /api/v1/status", "GET /api/v1/version", "GET /api/v1/cameraSelect?id=2" }, new[] { NextRequest(), NextRequest(), NextRequest() } );
    }

    [Fact]
    public async Task ABadValueReadiesTheModuleForTheNextCommand()
    {
        Rig rig = await Enabled();
        // 9 is sent as is; the audio mode request can only follow if the answer to it readies the
        // module.
        rig.Set( "CAMERASELECT", "9" );
        Assert.Equal( "GET /api/v1/cameraSelect?id=9", NextRequest() );
        rig.Set( "AUDIOMODE", "2" );
        Assert.Equal( "GET /api/v1/audioSwitchMode?mode=2", NextRequest() );
    }
}
