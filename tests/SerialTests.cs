/*
 * Runs the IP2USB module in serial mode, reading each command it writes on TXOUT$ and answering by
 * setting RXIN$ with newline-ended lines ending in ACK or NACK. The module sends one command at a
 * time: later ones wait in a queue until the reply to the one sent comes, so the tests answer
 * before expecting the next TXOUT$ value. The tests also cover the enable gate, polling, reply
 * timeouts and debug traces.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// The IP2USB driver with COMMMODE "Serial"; each test answers on RXIN$ as the device would.
public class SerialTests
{
    static Rig Enabled()
    {
        Rig rig = Rig.Ip2usb( "Serial" );
        rig.Set( "MODULEENABLE", "1" );
        return rig;
    }

    [Fact]
    public void EnableLetsCommandsOutAndDisableStopsThemAndClearsTheQueue()
    {
        Rig rig = Rig.Ip2usb( "Serial" );
        // Pressed while disabled, so it never goes out; the first TXOUT$ value is the STATUS.
        rig.Push( "GETVERSION" );
        rig.Set( "MODULEENABLE", "1" );
        rig.Push( "GETSTATUS" );
        Assert.Equal( "STATUS\r\n", rig.Next( "TXOUT$" ) );
        rig.Set( "RXIN$", "ACK\n" );
        Assert.Equal( "1", rig.Next( "DEVICECONNECTEDFB" ) );
        rig.Push( "GETSTATUS" );
        rig.Push( "GETVERSION" );
        // Disabling while the second STATUS awaits its reply drops the queued VERSION and sets
        // DEVICECONNECTEDFB low.
        rig.Set( "MODULEENABLE", "0" );
        Assert.Equal( "0", rig.Next( "DEVICECONNECTEDFB" ) );
        // REBOOT while disabled is not sent either.
        rig.Push( "REBOOT" );
        rig.Set( "MODULEENABLE", "1" );
        rig.Set( "AUDIOMODE", "1" );
        // The first value is the STATUS pushed before the disable, as Next resumes after the one
        // already taken.
        Assert.Equal( new[] { "STATUS\r\n", "AUDIOSWITCHMODE 1\r\n" }, rig.NextValues( "TXOUT$", 2 ) );
    }

    [Fact]
    public void MovesGoOutWhileHeldAndStopOnRelease()
    {
        Rig rig = Enabled();
        foreach ( (string input, string move) in new[] { ( "PANLEFT", "PAN -1" ), ( "PANRIGHT", "PAN 1" ), ( "TILTUP", "TILT 1" ), ( "TILTDOWN", "TILT -1" ), ( "ZOOMIN", "ZOOM 1" ), ( "ZOOMOUT", "ZOOM -1" ) } )
        {
            // Holding the input sends the move; releasing it sends the same axis with 0, e.g. PAN
            // -1 then PAN 0, each needing an ACK before anything else goes out.
            rig.Set( input, "1" );
            Assert.Equal( move + "\r\n", rig.Next( "TXOUT$" ) );
            rig.Set( "RXIN$", "ACK\n" );
            rig.Set( input, "0" );
            Assert.Equal( move.Split( ' ' )[0] + " 0\r\n", rig.Next( "TXOUT$" ) );
            rig.Set( "RXIN$", "ACK\n" );
        }
    }

    [Fact]
    public void CameraSelectGoesOutWhenItDiffersFromTheFeedback()
    {
        Rig rig = Enabled();
        rig.Push( "GETSTATUS" );
        rig.Set( "RXIN$", "SELECTEDSOURCEID=3\nACK\n" );
        // The reply set the camera feedback to 3, so selecting 3 sends nothing and only 2 goes
        // out.
        rig.Set( "CAMERASELECT", "3" );
        rig.Set( "CAMERASELECT", "2" );
        Assert.Equal( new[] { "STATUS\r\n", "CAMERASELECT 2\r\n" }, rig.NextValues( "TXOUT$", 2 ) );
    }

    [Fact]
    public void AudioModeGoesOut()
    {
        Rig rig = Enabled();
        rig.Set( "AUDIOMODE", "2" );
        Assert.Equal( "AUDIOSWITCHMODE 2\r\n", rig.Next( "TXOUT$" ) );
    }

    [Fact]
    public void PresetsUpTo253GoOut()
    {
        Rig rig = Enabled();
        // 254 is out of range for both, so the first command sent is PRESETRECALL 5.
        rig.Set( "RECALLPRESET", "254" );
        rig.Set( "SAVEPRESET", "254" );
        rig.Set( "RECALLPRESET", "5" );
        Assert.Equal( "PRESETRECALL 5\r\n", rig.Next( "TXOUT$" ) );
        // The ACK frees the module for the next command.
        rig.Set( "RXIN$", "ACK\n" );
        rig.Set( "SAVEPRESET", "253" );
        Assert.Equal( "PRESETSET 253\r\n", rig.Next( "TXOUT$" ) );
    }

    [Fact]
    public void RebootAndFactoryResetAskForTheStatusFourSecondsAfterTheirAck()
    {
        Rig rig = Enabled();
        foreach ( (string input, string command) in new[] { ( "REBOOT", "REBOOT\r\n" ), ( "FACTORYRESET", "RSTR 0\r\n" ) } )
        {
            rig.Push( input );
            Assert.Equal( command, rig.Next( "TXOUT$" ) );
            rig.Set( "RXIN$", "ACK\n" );
            // Timed from the ACK: the STATUS is expected 3.5 to 6 seconds later, so Next waits up
            // to 6.
            Stopwatch waited = Stopwatch.StartNew();
            Assert.Equal( "STATUS\r\n", rig.Next( "TXOUT$", 6 ) );
            Assert.InRange( waited.Elapsed.TotalSeconds, 3.5, 6 );
            rig.Set( "RXIN$", "ACK\n" );
        }
    }

    [Fact]
    public void VersionGoesOut()
    {
        Rig rig = Enabled();
        rig.Push( "GETVERSION" );
        Assert.Equal( "VERSION\r\n", rig.Next( "TXOUT$" ) );
    }

    [Fact]
    public void StatusLinesSetTheFeedback()
    {
        Rig rig = Enabled();
        rig.Push( "GETSTATUS" );
        Assert.Equal( "STATUS\r\n", rig.Next( "TXOUT$" ) );
        // The last line is cut off; lines already complete are applied at once, so the gateway
        // shows before the rest arrives. MAJOR, MINOR and BUILD combine into 1.2.3.
        rig.Set( "RXIN$", "MAJOR=1\nMINOR=2\nBUILD=3\nMAC=00:1A:2B:3C:4D:5E\nSERIALNUMBER=SN42\nIP=127.0.0.1\nNETMASK=255.0.0.0\nGATEWAY=127.0.0.254\nFRIEND" );
        Assert.True( rig.Holds( "IPGATEWAY", "127.0.0.254" ) );
        // The rest of a line that came in pieces.
        rig.Set( "RXIN$", "LYNAME=Room\nTEMPERATURE=41\nALLOWSTANDBYMODE=1\nENABLEAECINTERFACE=1\nENABLECDCNCM=0\nENABLEUACIN=1\nENABLEUACOUT=1\n"
            + "SELECTEDSOURCEID=2\nUSBOUTPUT=1920x1080p30 MJPEG\nHDMIOUTPUT=1280x720p60Hz\nAUDIOSWITCHMODE=1\nindex=1,connected=1\nindex=3,connected=1\nACK\n" );
        // The cameras are set last.
        foreach ( (string output, string value) in new[] { ( "CONFIGUREDCAMERAIDFB[3]", "1" ), ( "CONFIGUREDCAMERAIDFB[1]", "1" ), ( "CONFIGUREDCAMERAIDFB[2]", "0" ),
            ( "DEVICECONNECTEDFB", "1" ), ( "FIRMWAREVERSION", "1.2.3" ), ( "SERIALNUMBERFB", "SN42" ), ( "IPADDRESS", "127.0.0.1" ), ( "IPSUBNETMASK", "255.0.0.0" ),
            ( "MACADDRESS", "00:1A:2B:3C:4D:5E" ), ( "FRIENDLYNAME", "Room" ), ( "DEVICETEMPERATUREFB", "41" ), ( "ALLOWSTANDBYMODEFB", "1" ), ( "ENABLEAECINTERFACEFB", "1" ),
            ( "ENABLECDCNCMFB", "0" ), ( "ENABLEUACINFB", "1" ), ( "ENABLEUACOUTFB", "1" ), ( "CAMERASELECTFB", "2" ), ( "AUDIOMODEFB", "1" ),
            ( "USBRESOLUTIONFB", "1920x1080p30 MJPEG" ), ( "HDMIOUTRESOLUTIONFB", "1280x720p60Hz" ) } )
            Assert.True( rig.Holds( output, value ), output + " should be " + value );
    }

    [Fact]
    public void PollingAsksForTheStatusOnlyASecondAfterTheLastReply()
    {
        Rig rig = Enabled();
        rig.Push( "POLLINGENABLE" );
        Assert.Equal( "STATUS\r\n", rig.Next( "TXOUT$" ) );
        rig.Set( "RXIN$", "ACK\n" );
        // Under a second after the last reply, this pulse sends no STATUS, so the next command out
        // is VERSION.
        rig.Push( "POLLINGENABLE" );
        rig.Push( "GETVERSION" );
        Assert.Equal( "VERSION\r\n", rig.Next( "TXOUT$" ) );
        rig.Set( "RXIN$", "ACK\n" );
        // After 1.5 seconds with no reply due, the pulse sends STATUS again.
        Thread.Sleep( 1500 );
        rig.Push( "POLLINGENABLE" );
        Assert.Equal( "STATUS\r\n", rig.Next( "TXOUT$" ) );
    }

    [Fact]
    public void CommandsMadeWhileAReplyIsAwaitedGoOutInOrder()
    {
        Rig rig = Enabled();
        rig.Push( "GETSTATUS" );
        rig.Push( "GETVERSION" );
        rig.Set( "AUDIOMODE", "1" );
        rig.Set( "PANLEFT", "1" );
        // Everything made while STATUS awaited its reply goes out in the order made, one per ACK.
        foreach ( string command in new[] { "STATUS\r\n", "VERSION\r\n", "AUDIOSWITCHMODE 1\r\n", "PAN -1\r\n" } )
        {
            Assert.Equal( command, rig.Next( "TXOUT$" ) );
            rig.Set( "RXIN$", "ACK\n" );
        }
    }

    [Fact]
    public void NoReplyWithinFiveSecondsForAQueuedCommandOrTenForAnotherDropsTheQueue()
    {
        Rig rig = Enabled();
        rig.Push( "GETSTATUS" );
        rig.Push( "GETVERSION" );
        Assert.Equal( "STATUS\r\n", rig.Next( "TXOUT$" ) );
        // Camera 1 is reported connected here and the queue moves on to VERSION, which gets no
        // reply.
        rig.Set( "RXIN$", "index=1,connected=1\nACK\n" );
        Assert.Equal( "VERSION\r\n", rig.Next( "TXOUT$" ) );
        Stopwatch waited = Stopwatch.StartNew();
        // Queued behind the unanswered VERSION; with a command waiting, the module gives up about
        // five seconds on, drops the queue and sets DEVICECONNECTEDFB low.
        rig.Push( "GETSTATUS" );
        Assert.Equal( new[] { "1", "0" }, new[] { rig.Next( "DEVICECONNECTEDFB" ), rig.Next( "DEVICECONNECTEDFB", 8 ) } );
        Assert.InRange( waited.Elapsed.TotalSeconds, 4.5, 7 );

        // After the drop the module sends new commands again.
        rig.Set( "AUDIOMODE", "1" );
        Assert.Equal( "AUDIOSWITCHMODE 1\r\n", rig.Next( "TXOUT$" ) );
        rig.Set( "RXIN$", "ACK\n" );
        // This STATUS goes out with nothing queued, so the timeout is about ten seconds.
        rig.Push( "GETSTATUS" );
        Assert.Equal( "STATUS\r\n", rig.Next( "TXOUT$" ) );
        waited.Restart();
        Assert.Equal( new[] { "1", "0" }, new[] { rig.Next( "DEVICECONNECTEDFB" ), rig.Next( "DEVICECONNECTEDFB", 13 ) } );
        Assert.InRange( waited.Elapsed.TotalSeconds, 9.5, 12 );

        // The ACK of the next command ends no status.
        rig.Set( "AUDIOMODE", "2" );
        Assert.Equal( "AUDIOSWITCHMODE 2\r\n", rig.Next( "TXOUT$" ) );
        rig.Set( "RXIN$", "ACK\n" );
        rig.Push( "GETVERSION" );
        Assert.Equal( "VERSION\r\n", rig.Next( "TXOUT$" ) );
        // Checked at once, with no wait: camera 1 still reads 1 from the first reply even after
        // the unanswered STATUS.
        Assert.True( rig.Holds( "CONFIGUREDCAMERAIDFB[1]", "1", 0 ) );
    }

    [Fact]
    public void NackReadiesTheModule()
    {
        Rig rig = Enabled();
        rig.Push( "GETVERSION" );
        Assert.Equal( "VERSION\r\n", rig.Next( "TXOUT$" ) );
        // A NACK ends the wait as an ACK does.
        rig.Set( "RXIN$", "NACK\n" );
        rig.Push( "GETSTATUS" );
        Assert.Equal( "STATUS\r\n", rig.Next( "TXOUT$" ) );
        rig.Set( "RXIN$", "ACK\n" );

        // A command made after a NACK, while another waits in the queue, goes out after it.
        rig.Set( "CAMERASELECT", "9" );
        rig.Set( "AUDIOMODE", "1" );
        Assert.Equal( "CAMERASELECT 9\r\n", rig.Next( "TXOUT$" ) );
        rig.Set( "RXIN$", "NACK\n" );
        // Made after the NACK, this VERSION goes out after the AUDIOSWITCHMODE that was already
        // queued.
        rig.Push( "GETVERSION" );
        Assert.Equal( "AUDIOSWITCHMODE 1\r\n", rig.Next( "TXOUT$" ) );
        rig.Set( "RXIN$", "ACK\n" );
        Assert.Equal( "VERSION\r\n", rig.Next( "TXOUT$" ) );
    }

    [Fact]
    public void DebugEnableWritesTheTraces()
    {
        TextWriter console = Console.Out;
        StringWriter traces = new StringWriter();
        // Module traces printed to the console are captured; Synchronized puts writes from any
        // thread through one lock.
        Console.SetOut( TextWriter.Synchronized( traces ) );
        try
        {
            Rig rig = Enabled();
            rig.Push( "GETSTATUS" );
            rig.Set( "RXIN$", "ACK\n" );
            rig.Set( "DEBUGENABLE", "1" );
            rig.Push( "GETVERSION" );
            rig.Set( "RXIN$", "ACK\n" );
            rig.Set( "DEBUGENABLE", "0" );
            rig.Push( "GETSTATUS" );
            // All three commands are awaited before the console is restored, so their traces land
            // in the writer.
            Assert.Equal( new[] { "STATUS\r\n", "VERSION\r\n", "STATUS\r\n" }, rig.NextValues( "TXOUT$", 3 ) );
        }
        finally
        {
            // Restored even if an assertion fails, so later tests print to the real console.
            Console.SetOut( console );
        }
        // Of the commands, only VERSION, sent while DEBUGENABLE was high, is traced; neither
        // STATUS is.
        Assert.Contains( "Command sent : VERSION", traces.ToString() );
        Assert.Contains( "Serial Received= ACK", traces.ToString() );
        Assert.DoesNotContain( "Command sent : STATUS", traces.ToString() );
    }
}
