/*
 * Controls a pan, tilt, zoom and camera-select device from signal inputs. Commands go out either
 * as serial strings on TXOUT$ or as HTTPS GET requests, chosen by the COMMMODE parameter. Every
 * outgoing command passes through SENDSTORECOMMAND, which sends it at once when the link is idle
 * or parks it in a 20-slot ring queue, and arms a reply timeout. Replies arrive through the serial
 * line handler into STATUSPARSER, or through the HTTPS response delegate into STATUSPARSERHTTP.
 * Both parsers update feedback outputs only when values change, normally free the link, and then
 * drain the queue or start the poll delay that lets POLLINGENABLE pulses request status.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
namespace UserModule_MELROVIA
{
    /// <summary>
    /// All module state lives in instance fields shared by the input event handlers, the three wait
    /// callbacks and the HTTPS response delegate. The order in which replies, timeouts and inputs
    /// arrive therefore decides which command is sent next and which flags are set at that moment.
    /// </summary>
    public class UserModuleClass_MELROVIA : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Slot numbers handed to the signal constructors in LogosSplusInitialize. Digital inputs
        /// count from 0 by themselves. Analog inputs and the string buffer input share one range,
        /// so RXIN$ takes index 4 after the four analog inputs. Outputs do the same: the two analog
        /// feedbacks sit at 0 and 1, and the string outputs follow from 2 to 12.
        /// </summary>
        private const uint MODULEENABLE__DigitalInput__ = 0;
        private const uint PANLEFT__DigitalInput__ = 1;
        private const uint PANRIGHT__DigitalInput__ = 2;
        private const uint TILTUP__DigitalInput__ = 3;
        private const uint TILTDOWN__DigitalInput__ = 4;
        private const uint ZOOMIN__DigitalInput__ = 5;
        private const uint ZOOMOUT__DigitalInput__ = 6;
        private const uint FACTORYRESET__DigitalInput__ = 7;
        private const uint REBOOT__DigitalInput__ = 8;
        private const uint GETVERSION__DigitalInput__ = 9;
        private const uint GETSTATUS__DigitalInput__ = 10;
        private const uint POLLINGENABLE__DigitalInput__ = 11;
        private const uint DEBUGENABLE__DigitalInput__ = 12;
        private const uint CAMERASELECT__AnalogSerialInput__ = 0;
        private const uint AUDIOMODE__AnalogSerialInput__ = 1;
        private const uint RECALLPRESET__AnalogSerialInput__ = 2;
        private const uint SAVEPRESET__AnalogSerialInput__ = 3;
        private const uint RXIN__DOLLAR____AnalogSerialInput__ = 4;
        private const uint DEVICECONNECTEDFB__DigitalOutput__ = 0;
        private const uint ALLOWSTANDBYMODEFB__DigitalOutput__ = 1;
        private const uint ENABLEAECINTERFACEFB__DigitalOutput__ = 2;
        private const uint ENABLECDCNCMFB__DigitalOutput__ = 3;
        private const uint ENABLEUACINFB__DigitalOutput__ = 4;
        private const uint ENABLEUACOUTFB__DigitalOutput__ = 5;
        /// <summary>
        /// Base index only: LogosSplusInitialize registers ten digital outputs at this value plus 0
        /// through 9. Digital output slots 6 to 15 therefore carry camera IDs 1 to 10.
        /// </summary>
        private const uint CONFIGUREDCAMERAIDFB__DigitalOutput__ = 6;
        private const uint CAMERASELECTFB__AnalogSerialOutput__ = 0;
        private const uint DEVICETEMPERATUREFB__AnalogSerialOutput__ = 1;
        private const uint FIRMWAREVERSION__AnalogSerialOutput__ = 2;
        private const uint SERIALNUMBERFB__AnalogSerialOutput__ = 3;
        private const uint IPADDRESS__AnalogSerialOutput__ = 4;
        private const uint IPSUBNETMASK__AnalogSerialOutput__ = 5;
        private const uint IPGATEWAY__AnalogSerialOutput__ = 6;
        private const uint MACADDRESS__AnalogSerialOutput__ = 7;
        private const uint FRIENDLYNAME__AnalogSerialOutput__ = 8;
        private const uint AUDIOMODEFB__AnalogSerialOutput__ = 9;
        private const uint HDMIOUTRESOLUTIONFB__AnalogSerialOutput__ = 10;
        private const uint USBRESOLUTIONFB__AnalogSerialOutput__ = 11;
        private const uint TXOUT__DOLLAR____AnalogSerialOutput__ = 12;
        private const uint COMMMODE__Parameter__ = 10;
        private const uint IP__Parameter__ = 11;
        private const uint APITOKEN__Parameter__ = 12;
        
        DigitalInput MODULEENABLE;
        DigitalInput PANLEFT;
        DigitalInput PANRIGHT;
        DigitalInput TILTUP;
        DigitalInput TILTDOWN;
        DigitalInput ZOOMIN;
        DigitalInput ZOOMOUT;
        DigitalInput FACTORYRESET;
        DigitalInput REBOOT;
        DigitalInput GETVERSION;
        DigitalInput GETSTATUS;
        DigitalInput POLLINGENABLE;
        DigitalInput DEBUGENABLE;
        AnalogInput CAMERASELECT;
        AnalogInput AUDIOMODE;
        AnalogInput RECALLPRESET;
        AnalogInput SAVEPRESET;
        BufferInput RXIN__DOLLAR__;
        DigitalOutput DEVICECONNECTEDFB;
        DigitalOutput ALLOWSTANDBYMODEFB;
        DigitalOutput ENABLEAECINTERFACEFB;
        DigitalOutput ENABLECDCNCMFB;
        DigitalOutput ENABLEUACINFB;
        DigitalOutput ENABLEUACOUTFB;
        /// <summary>
        /// Indexed 1 to 10 by the camera loops. Entry n goes high when camera source ID n was
        /// reported in the most recent completed status reply, and low otherwise.
        /// </summary>
        InOutArray<DigitalOutput> CONFIGUREDCAMERAIDFB;
        AnalogOutput CAMERASELECTFB;
        AnalogOutput DEVICETEMPERATUREFB;
        StringOutput FIRMWAREVERSION;
        StringOutput SERIALNUMBERFB;
        StringOutput IPADDRESS;
        StringOutput IPSUBNETMASK;
        StringOutput IPGATEWAY;
        StringOutput MACADDRESS;
        StringOutput FRIENDLYNAME;
        StringOutput AUDIOMODEFB;
        StringOutput HDMIOUTRESOLUTIONFB;
        StringOutput USBRESOLUTIONFB;
        StringOutput TXOUT__DOLLAR__;
        /// <summary>
        /// Compared against the exact texts "Serial" and "REST API" throughout. With any other
        /// value, SENDSTORECOMMAND still clears IREADY and arms the reply timeout but sends
        /// nothing, so the link stays busy until WTIMEOUT fires.
        /// </summary>
        StringParameter COMMMODE;
        StringParameter IP;
        StringParameter APITOKEN;
        SplusTcpClient TCPCLIENT;
        /// <summary>
        /// Created in LogosSimplSharpInitialize. FunctionMain attaches the response delegate only
        /// when COMMMODE is "REST API", so in serial mode no HTTPS reply reaches STATUSPARSERHTTP.
        /// </summary>
        HttpsUtility.Symbols.SimplHttpsClient HTTPSOBJ;
        /// <summary>
        /// Loop index shared by JSONPARSE, STATUSPARSERHTTP and STATUSPARSER. Each loop sets it
        /// back to 1 before use, so a value left over from an earlier loop never carries into the
        /// next one.
        /// </summary>
        ushort I = 0;
        /// <summary>
        /// START and END are used by STATUSPARSER to cut the value out of a key=value line.
        /// GETJSONVALUE declares locals with the same names, and those hide these fields inside it.
        /// </summary>
        ushort START = 0;
        ushort END = 0;
        /// <summary>
        /// Set to 1 while the command awaiting a reply is a status request. SENDSTORECOMMAND sets
        /// it when the sent text contains STATUS or status, and the reboot wait callback sets it
        /// directly. The parsers only turn reply data into feedback while it is 1. It is cleared
        /// when that reply completes or when the timeout fires.
        /// </summary>
        ushort ISTATUSREQUEST = 0;
        /// <summary>
        /// Set to 1 when no command is awaiting a reply. SENDSTORECOMMAND clears it just before
        /// sending, and while it is 0 new commands go into the queue instead of out. Reply parsers,
        /// the timeout, the reboot callback and MODULEENABLE set it back to 1.
        /// </summary>
        ushort IREADY = 0;
        /// <summary>
        /// Ring indices into SQUEUE slots 1 to 20. INEXTSTORE is where the next command is written;
        /// INEXTSEND points at the oldest unsent command. Equal values mean the queue is empty.
        /// Each index wraps from 21 back to 1. Assigning INEXTSTORE = INEXTSEND discards everything
        /// queued without touching the slot texts.
        /// </summary>
        ushort INEXTSEND = 0;
        ushort INEXTSTORE = 0;
        /// <summary>
        /// Gate for POLLINGENABLE. It is cleared by every send and by POLLING. It is set again by
        /// the POLLDELAY wait, the reply timeout or enabling the module. A poll is therefore issued
        /// only after the link has been idle for the whole delay.
        /// </summary>
        ushort READYTOPOLL = 0;
        /// <summary>
        /// Last values written to CAMERASELECTFB and DEVICETEMPERATUREFB. Both parsers compare new
        /// readings against these, so each output is driven only when its reading actually changes.
        /// </summary>
        ushort ISELECTEDSOURCEIDMEM = 0;
        ushort ITEMPERATUREMEM = 0;
        /// <summary>
        /// Eleven flags indexed by camera source ID 0 to 10. The parsers set an entry to 1 as each
        /// ID is seen, and status completion copies entries 1 to 10 onto CONFIGUREDCAMERAIDFB.
        /// JSONPARSE can set entry 0, but that entry is never published.
        /// </summary>
        ushort [] CAMERAID;
        /// <summary>
        /// Copy of MODULEENABLE, kept by its change handler. SENDSTORECOMMAND drops every command
        /// while this is 0, without queuing it. It starts at 0, so nothing is sent until the enable
        /// input has gone high at least once.
        /// </summary>
        ushort MODULEENABLEDLY = 0;
        CrestronString LASTCOMMAND;
        CrestronString SLINES;
        CrestronString STEMPCOMMAND;
        /// <summary>
        /// Text of the command currently awaiting a reply. STATUSPARSER searches it to tell a
        /// status reply from a reboot, motion or other reply. The HTTP path uses it only in debug
        /// traces, and the timeout empties it.
        /// </summary>
        CrestronString MCOMMAND;
        CrestronString STEMPSEND;
        /// <summary>
        /// SFIRMVERSION is rebuilt on each completed status reply. The ...MEM strings, SMAC and SIP
        /// hold the last text sent to each string feedback output, so unchanged readings are not
        /// written again on every poll.
        /// </summary>
        CrestronString SFIRMVERSION;
        CrestronString SMAC;
        CrestronString SIP;
        CrestronString SFIRMMEM;
        CrestronString SSUBNETMEM;
        CrestronString SGATEWAYMEM;
        /// <summary>
        /// Capacities of 2, 2 and 3 characters are set in LogosSplusInitialize. These are filled
        /// from the MAJOR=, MINOR= and BUILD= lines of a serial status reply and joined only when
        /// the closing ACK arrives.
        /// </summary>
        CrestronString SMAJOR;
        CrestronString SMINOR;
        CrestronString SBUILD;
        CrestronString SSERIALLMEM;
        CrestronString SFRIENDLYNAMEMEM;
        CrestronString SUSBRESOLUTIONMEM;
        CrestronString SHDMIRESOLUTIONMEM;
        CrestronString SAUDIOSWITCHMODEMEM;
        CrestronString _URL;
        CrestronString _HEADERS;
        CrestronString _CONTENT;
        /// <summary>
        /// Collects HTTPS body pieces across successive callbacks until their total length equals
        /// the reported content length. It is emptied as soon as a complete body is taken out for
        /// processing.
        /// </summary>
        CrestronString RESPONSE_CONTENT;
        /// <summary>
        /// Command ring queue. It has 21 entries so the code can use 1-based slots 1 to 20; slot 0
        /// is never written. Each slot holds up to 1024 characters.
        /// </summary>
        CrestronString [] SQUEUE;
        /// <summary>
        /// Parsed REST status values. Entry n of each ...INFO array holds the value for the key in
        /// entry n of the matching ...TOKEN array. STATUSPARSERHTTP reads these by fixed number;
        /// for example GENERALINFO[8] is the ip key and GENERALINFO[11] is temperature.
        /// </summary>
        CrestronString [] GENERALINFO;
        CrestronString [] CONFIGURATIONINFO;
        CrestronString [] VIDEOINFO;
        CrestronString [] GENERALTOKEN;
        CrestronString [] CONFIGURATIONTOKEN;
        CrestronString [] VIDEOTOKEN;
        /// <summary>
        /// Delegates for the three named waits: WTIMEOUT for reply timeouts, POLLDELAY to reopen
        /// polling, and the post-reboot wait that requests status again. All three are created in
        /// LogosSplusInitialize.
        /// </summary>
        WaitFunction WTIMEOUT_Callback;
        WaitFunction POLLDELAY_Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_0___Callback;
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Arms the reply timeout named WTIMEOUT for FTIME wait units. SENDSTORECOMMAND passes 1000
        /// for a command sent directly and 500 for one taken from the queue. A reply cancels the
        /// wait by name, in STATUSPARSER or in the HTTPS handler.
        /// </summary>
        private void FTIMEOUT (SplusExecutionContext __context__, ushort FTIME ) 
            { 
            
            __context__.SourceCodeLine = 200;
            CreateWait ( "WTIMEOUT" , FTIME , WTIMEOUT_Callback ) ; 
            
            }
            
        /// <summary>
        /// Runs when no reply cancelled WTIMEOUT in time, and treats the device as gone. Connected
        /// feedback drops, the command text is cleared, and both queue indices return to 1,
        /// dropping anything queued. IREADY and READYTOPOLL are set so the next command or poll can
        /// go out immediately.
        /// </summary>
        public void WTIMEOUT_CallbackFn( object stateInfo )
        {
        
            try
            {
                Wait __LocalWait__ = (Wait)stateInfo;
                SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
                __LocalWait__.RemoveFromList();
                
                __context__.SourceCodeLine = 202;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 202;
                    Trace( "Error No Reply from device after timeout\r\n") ; 
                    } 
                
                __context__.SourceCodeLine = 203;
                IREADY = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 204;
                READYTOPOLL = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 205;
                DEVICECONNECTEDFB  .Value = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 206;
                MCOMMAND  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 207;
                // Resetting both indices to 1 restarts the ring at slot 1. Old slot texts stay in
                // place, but each slot is written before it can be sent again, because sending
                // only reads slots between INEXTSEND and INEXTSTORE.
                INEXTSTORE = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 208;
                INEXTSEND = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 208;
                ISTATUSREQUEST = (ushort) ( 0 ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Starts the 100-unit POLLDELAY wait once the link is idle with an empty queue. When it
    /// expires READYTOPOLL becomes 1 and the next POLLINGENABLE pulse may poll. Any send in between
    /// cancels the wait through SENDSTORECOMMAND, so polling only resumes after a quiet period.
    /// </summary>
    private void FPOLLTIMEOUT (  SplusExecutionContext __context__ ) 
        { 
        
        __context__.SourceCodeLine = 214;
        CreateWait ( "POLLDELAY" , 100 , POLLDELAY_Callback ) ; 
        
        }
        
    /// <summary>
    /// Reopens polling after the idle delay. Nothing is sent here; the next POLLINGENABLE pulse
    /// does the polling.
    /// </summary>
    public void POLLDELAY_CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 216;
            READYTOPOLL = (ushort) ( 1 ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    }
    
/// <summary>
/// Single entry point for every outgoing command. With the module enabled it first cancels
/// POLLDELAY and blocks polling, then takes one of three paths. Idle with an empty queue sends CMD
/// at once. Idle with a backlog sends the oldest queued command and then re-enters with CMD, which
/// now lands in the queue because IREADY is 0. Busy stores CMD in the next slot. Handling the
/// backlog first keeps commands in the order they arrived.
/// </summary>
private void SENDSTORECOMMAND (SplusExecutionContext __context__, CrestronString CMD ) 
    { 
    
    __context__.SourceCodeLine = 222;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( MODULEENABLEDLY == 1 ))  ) ) 
        { 
        __context__.SourceCodeLine = 224;
        // A pending poll delay is cancelled here so it cannot reopen polling while this command
        // awaits its reply.
        CancelWait ( "POLLDELAY" ) ; 
        __context__.SourceCodeLine = 225;
        READYTOPOLL = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 227;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( IREADY == 1 ) ) && Functions.TestForTrue( Functions.BoolToInt( INEXTSTORE == INEXTSEND ) ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 229;
            IREADY = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 230;
            MCOMMAND  .UpdateValue ( CMD  ) ; 
            __context__.SourceCodeLine = 233;
            // Any command text containing STATUS or status marks the coming reply as a status
            // reply, so its data is parsed into feedback instead of being ignored.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.Find( "STATUS" , CMD ) ) || Functions.TestForTrue( Functions.Find( "status" , CMD ) ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 235;
                ISTATUSREQUEST = (ushort) ( 1 ) ; 
                } 
            
            __context__.SourceCodeLine = 238;
            // A directly sent command has 1000 units to be answered. Otherwise WTIMEOUT_CallbackFn
            // resets the link state and clears the queue.
            FTIMEOUT (  __context__ , (ushort)( 1000 )) ; 
            __context__.SourceCodeLine = 239;
            // Only the exact parameter texts "Serial" and "REST API" send anything. In serial mode
            // the text goes out on TXOUT$ unchanged, so it must already carry its CR LF
            // terminator.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "Serial" ))  ) ) 
                { 
                __context__.SourceCodeLine = 242;
                TXOUT__DOLLAR__  .UpdateValue ( CMD  ) ; 
                __context__.SourceCodeLine = 243;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 243;
                    Trace( "Command sent : {0}\r\n", CMD ) ; 
                    }
                
                } 
            
            else 
                {
                __context__.SourceCodeLine = 245;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 249;
                    // The REST request is the base URL with the command appended as path and
                    // query. For example "pan?pan=-1" becomes the base URL followed by pan?pan=-1,
                    // sent as a GET with the bearer header.
                    STEMPSEND  .UpdateValue ( _URL + CMD  ) ; 
                    __context__.SourceCodeLine = 250;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 250;
                        Trace( "Command sent : {0}\r\n", CMD ) ; 
                        }
                    
                    __context__.SourceCodeLine = 251;
                    HTTPSOBJ . SendGet( STEMPSEND . ToString() , _HEADERS . ToString() ) ; 
                    } 
                
                } 
            
            } 
        
        else 
            {
            __context__.SourceCodeLine = 257;
            // Idle but the queue holds commands: the oldest queued command goes first, so commands
            // leave in arrival order.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( IREADY == 1 ) ) && Functions.TestForTrue( Functions.BoolToInt( INEXTSTORE != INEXTSEND ) ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 259;
                IREADY = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 260;
                MCOMMAND  .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                __context__.SourceCodeLine = 263;
                // The status test uses the queued text, because that is what actually goes out
                // now.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.Find( "STATUS" , SQUEUE [ INEXTSEND ] ) ) || Functions.TestForTrue( Functions.Find( "status" , SQUEUE [ INEXTSEND ] ) ) ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 265;
                    ISTATUSREQUEST = (ushort) ( 1 ) ; 
                    } 
                
                __context__.SourceCodeLine = 268;
                // Commands taken from the queue get the shorter 500-unit reply timeout.
                FTIMEOUT (  __context__ , (ushort)( 500 )) ; 
                __context__.SourceCodeLine = 270;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "Serial" ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 273;
                    TXOUT__DOLLAR__  .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                    __context__.SourceCodeLine = 274;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 274;
                        Trace( "Command {0} From memory {1:d}", SQUEUE[ INEXTSEND ] , (ushort)(INEXTSEND)) ; 
                        }
                    
                    __context__.SourceCodeLine = 275;
                    // The slot is emptied and INEXTSEND advanced only after its text has been
                    // handed to the output. After slot 20 it wraps: INEXTSEND 20 becomes 21 and is
                    // reset to 1.
                    SQUEUE [ INEXTSEND ]  .UpdateValue ( ""  ) ; 
                    __context__.SourceCodeLine = 276;
                    INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                    __context__.SourceCodeLine = 277;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSEND > 20 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 278;
                        INEXTSEND = (ushort) ( 1 ) ; 
                        } 
                    
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 280;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 282;
                        // The full request URL is composed before the slot is cleared, since
                        // clearing it first would lose the command text.
                        STEMPSEND  .UpdateValue ( _URL + SQUEUE [ INEXTSEND ] + "\r\n"  ) ; 
                        __context__.SourceCodeLine = 284;
                        SQUEUE [ INEXTSEND ]  .UpdateValue ( ""  ) ; 
                        __context__.SourceCodeLine = 285;
                        INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                        __context__.SourceCodeLine = 286;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSEND > 20 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 287;
                            INEXTSEND = (ushort) ( 1 ) ; 
                            }
                        
                        __context__.SourceCodeLine = 290;
                        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                            {
                            __context__.SourceCodeLine = 290;
                            Trace( "Command {0} From memory {1:d}", SQUEUE[ INEXTSEND ] , (ushort)(INEXTSEND)) ; 
                            }
                        
                        __context__.SourceCodeLine = 291;
                        HTTPSOBJ . SendGet( STEMPSEND . ToString() , _HEADERS . ToString() ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 294;
                // Re-entering with the caller's command stores it behind the queued ones, because
                // IREADY was just cleared. An empty CMD skips this step.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CMD != "" ))  ) ) 
                    {
                    __context__.SourceCodeLine = 294;
                    SENDSTORECOMMAND (  __context__ , CMD) ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 299;
                // Busy path: the command waits in the ring. For example, with INEXTSEND 3 and
                // INEXTSTORE 5, slots 3 and 4 already hold commands; this one goes into slot 5 and
                // INEXTSTORE becomes 6.
                SQUEUE [ INEXTSTORE ]  .UpdateValue ( CMD  ) ; 
                __context__.SourceCodeLine = 300;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 300;
                    Trace( "Command {0} put in memory {1:d}\r\n", CMD , (ushort)(INEXTSTORE)) ; 
                    }
                
                __context__.SourceCodeLine = 302;
                INEXTSTORE = (ushort) ( (INEXTSTORE + 1) ) ; 
                __context__.SourceCodeLine = 303;
                // Wraps the store index so it stays within slots 1 to 20, matching the wrap of
                // INEXTSEND.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE > 20 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 305;
                    INEXTSTORE = (ushort) ( 1 ) ; 
                    } 
                
                } 
            
            }
        
        
        } 
    }
    
/// <summary>
/// Issues one status request in the text form the current transport expects. READYTOPOLL is cleared
/// first, so further POLLINGENABLE pulses are ignored until the link has again been idle for
/// POLLDELAY.
/// </summary>
private void POLLING (  SplusExecutionContext __context__ ) 
    { 
    
    __context__.SourceCodeLine = 314;
    READYTOPOLL = (ushort) ( 0 ) ; 
    __context__.SourceCodeLine = 315;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
        { 
        __context__.SourceCodeLine = 317;
        SENDSTORECOMMAND (  __context__ , "status") ; 
        } 
    
    else 
        { 
        __context__.SourceCodeLine = 321;
        SENDSTORECOMMAND (  __context__ , "STATUS\r\n") ; 
        } 
    
    
    }
    
/// <summary>
/// Returns the text value that follows KEY, searching from STARTPOS so callers can limit the search
/// to a section found earlier. It expects the key to be followed directly by its closing quote and
/// a colon, hence the +2. The value ends at the nearest comma, newline or closing brace, and the
/// first and last characters are stripped when the value contains a quote. It returns an empty
/// string when KEY is absent after STARTPOS.
/// </summary>
private CrestronString GETJSONVALUE (  SplusExecutionContext __context__, CrestronString JSON , CrestronString KEY , ushort STARTPOS ) 
    { 
    ushort START = 0;
    ushort END = 0;
    ushort TEMPSEARCH1 = 0;
    ushort TEMPSEARCH2 = 0;
    ushort TEMPSEARCH3 = 0;
    ushort TEMPSEARCHEND = 0;
    
    CrestronString TEMPVALUE;
    TEMPVALUE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this ); 
    
    
    __context__.SourceCodeLine = 331;
    START = (ushort) ( Functions.Find( KEY , JSON , STARTPOS ) ) ; 
    __context__.SourceCodeLine = 332;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( START == 0 ))  ) ) 
        { 
        __context__.SourceCodeLine = 334;
        return ( "" ) ; 
        } 
    
    __context__.SourceCodeLine = 337;
    // Example: JSON {"sourceId":3,"x":1} with KEY sourceId found at position 3. START = 3 + 8 + 2
    // = 13, the comma is at 14, so END = 14 - 13 = 1 and the value is "3".
    START = (ushort) ( (START + Functions.Length( KEY ) + 2) ) ; 
    __context__.SourceCodeLine = 338;
    TEMPSEARCH1 = (ushort) ( Functions.Find( "," , JSON , START ) ) ; 
    __context__.SourceCodeLine = 339;
    TEMPSEARCH2 = (ushort) ( Functions.Find( "\n" , JSON , START ) ) ; 
    __context__.SourceCodeLine = 340;
    TEMPSEARCH3 = (ushort) ( Functions.Find( "}" , JSON , START ) ) ; 
    __context__.SourceCodeLine = 342;
    TEMPSEARCHEND = (ushort) ( 0 ) ; 
    __context__.SourceCodeLine = 343;
    // The end is the smallest positive delimiter position; a delimiter that was not found returns
    // 0 and is skipped. For example, a comma at 40, no newline and a brace at 35 give an end of
    // 35.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMPSEARCH1 > 0 ))  ) ) 
        { 
        __context__.SourceCodeLine = 344;
        TEMPSEARCHEND = (ushort) ( TEMPSEARCH1 ) ; 
        } 
    
    __context__.SourceCodeLine = 345;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( TEMPSEARCH2 > 0 ) ) && Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( TEMPSEARCHEND == 0 ) ) || Functions.TestForTrue( Functions.BoolToInt( TEMPSEARCH2 < TEMPSEARCHEND ) ) )) ))  ) ) 
        { 
        __context__.SourceCodeLine = 346;
        TEMPSEARCHEND = (ushort) ( TEMPSEARCH2 ) ; 
        } 
    
    __context__.SourceCodeLine = 347;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( TEMPSEARCH3 > 0 ) ) && Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( TEMPSEARCHEND == 0 ) ) || Functions.TestForTrue( Functions.BoolToInt( TEMPSEARCH3 < TEMPSEARCHEND ) ) )) ))  ) ) 
        { 
        __context__.SourceCodeLine = 348;
        TEMPSEARCHEND = (ushort) ( TEMPSEARCH3 ) ; 
        } 
    
    __context__.SourceCodeLine = 350;
    // With no delimiter after START the value runs to the end of the text: Length - START + 1
    // characters.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMPSEARCHEND > 0 ))  ) ) 
        { 
        __context__.SourceCodeLine = 351;
        END = (ushort) ( (TEMPSEARCHEND - START) ) ; 
        } 
    
    else 
        { 
        __context__.SourceCodeLine = 353;
        END = (ushort) ( ((Functions.Length( JSON ) - START) + 1) ) ; 
        } 
    
    __context__.SourceCodeLine = 355;
    TEMPVALUE  .UpdateValue ( Functions.Mid ( JSON ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
    __context__.SourceCodeLine = 356;
    // A quoted value such as "cam", 5 characters with its quotes, becomes Mid(2, 5 - 2), which is
    // cam.
    if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPVALUE ))  ) ) 
        { 
        __context__.SourceCodeLine = 357;
        TEMPVALUE  .UpdateValue ( Functions.Mid ( TEMPVALUE ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPVALUE ) - 2) ) )  ) ; 
        } 
    
    __context__.SourceCodeLine = 359;
    return ( TEMPVALUE ) ; 
    
    }
    
/// <summary>
/// Pulls the values the status feedback needs out of a REST status body into GENERALINFO,
/// CONFIGURATIONINFO, VIDEOINFO and CAMERAID. All four are reset first, so no entry survives from
/// an earlier reply. General and configuration keys are searched from the start of the body. Each
/// video key locates its section first and passes that position to GETJSONVALUE. It always returns
/// 1.
/// </summary>
private ushort JSONPARSE (  SplusExecutionContext __context__, CrestronString JSONDATA ) 
    { 
    short TEMPSEARCH = 0;
    short STARTPOS = 0;
    short LENGHT = 0;
    CrestronString RESULT;
    RESULT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this ); 
    
    ushort TEMPSEARCHCAMERAS = 0;
    ushort TEMPSEARCHHDMI = 0;
    ushort TEMPSEARCHVIDEOSOURCEID = 0;
    ushort TEMPSEARCHUSB = 0;
    ushort RESOLUTION = 0;
    
    CrestronString TEMPWIDTH;
    TEMPWIDTH  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this ); 
    
    CrestronString TEMPHEIGHT;
    TEMPHEIGHT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this ); 
    
    CrestronString TEMPFRAMERATE;
    TEMPFRAMERATE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this ); 
    
    CrestronString TEMPFORMAT;
    TEMPFORMAT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 20, this ); 
    
    
    __context__.SourceCodeLine = 370;
    Functions.SetArray( GENERALINFO , "") ; 
    __context__.SourceCodeLine = 371;
    Functions.SetArray( CONFIGURATIONINFO , "") ; 
    __context__.SourceCodeLine = 372;
    Functions.SetArray( VIDEOINFO , "") ; 
    __context__.SourceCodeLine = 373;
    Functions.SetArray<ushort>( ref CAMERAID , (ushort)0) ; 
    __context__.SourceCodeLine = 377;
    // The token order fixes the slot each value lands in, and STATUSPARSERHTTP reads those slots
    // by number. Reordering these lines would change which output receives which value.
    GENERALTOKEN [ 1] .UpdateValue ( "major"  ) ; 
    __context__.SourceCodeLine = 378;
    GENERALTOKEN [ 2] .UpdateValue ( "minor"  ) ; 
    __context__.SourceCodeLine = 379;
    GENERALTOKEN [ 3] .UpdateValue ( "hwMajor"  ) ; 
    __context__.SourceCodeLine = 380;
    GENERALTOKEN [ 4] .UpdateValue ( "hwMinor"  ) ; 
    __context__.SourceCodeLine = 381;
    GENERALTOKEN [ 5] .UpdateValue ( "mac"  ) ; 
    __context__.SourceCodeLine = 382;
    GENERALTOKEN [ 6] .UpdateValue ( "serial"  ) ; 
    __context__.SourceCodeLine = 383;
    GENERALTOKEN [ 7] .UpdateValue ( "dhcp"  ) ; 
    __context__.SourceCodeLine = 384;
    GENERALTOKEN [ 8] .UpdateValue ( "ip"  ) ; 
    __context__.SourceCodeLine = 385;
    GENERALTOKEN [ 9] .UpdateValue ( "subnet"  ) ; 
    __context__.SourceCodeLine = 386;
    GENERALTOKEN [ 10] .UpdateValue ( "gateway"  ) ; 
    __context__.SourceCodeLine = 387;
    GENERALTOKEN [ 11] .UpdateValue ( "temperature"  ) ; 
    __context__.SourceCodeLine = 388;
    GENERALTOKEN [ 12] .UpdateValue ( "friendlyName"  ) ; 
    __context__.SourceCodeLine = 389;
    GENERALTOKEN [ 13] .UpdateValue ( "build"  ) ; 
    __context__.SourceCodeLine = 392;
    CONFIGURATIONTOKEN [ 1] .UpdateValue ( "allowStandbyMode"  ) ; 
    __context__.SourceCodeLine = 393;
    CONFIGURATIONTOKEN [ 2] .UpdateValue ( "enableAecInterface"  ) ; 
    __context__.SourceCodeLine = 394;
    CONFIGURATIONTOKEN [ 3] .UpdateValue ( "enableCdcNcm"  ) ; 
    __context__.SourceCodeLine = 395;
    CONFIGURATIONTOKEN [ 4] .UpdateValue ( "enableUacIn"  ) ; 
    __context__.SourceCodeLine = 396;
    CONFIGURATIONTOKEN [ 5] .UpdateValue ( "enableUacOut"  ) ; 
    __context__.SourceCodeLine = 397;
    CONFIGURATIONTOKEN [ 6] .UpdateValue ( "ndiServerAddress"  ) ; 
    __context__.SourceCodeLine = 398;
    CONFIGURATIONTOKEN [ 7] .UpdateValue ( "uartBaudRate"  ) ; 
    __context__.SourceCodeLine = 399;
    CONFIGURATIONTOKEN [ 8] .UpdateValue ( "accessTokenEn"  ) ; 
    __context__.SourceCodeLine = 400;
    CONFIGURATIONTOKEN [ 9] .UpdateValue ( "httpEn"  ) ; 
    __context__.SourceCodeLine = 401;
    CONFIGURATIONTOKEN [ 10] .UpdateValue ( "audioSwitchingMode"  ) ; 
    __context__.SourceCodeLine = 402;
    CONFIGURATIONTOKEN [ 11] .UpdateValue ( "statusCacheEn"  ) ; 
    __context__.SourceCodeLine = 406;
    VIDEOTOKEN [ 1] .UpdateValue ( "cameras"  ) ; 
    __context__.SourceCodeLine = 407;
    VIDEOTOKEN [ 2] .UpdateValue ( "hdmi"  ) ; 
    __context__.SourceCodeLine = 408;
    VIDEOTOKEN [ 3] .UpdateValue ( "selectedSourceId"  ) ; 
    __context__.SourceCodeLine = 409;
    VIDEOTOKEN [ 4] .UpdateValue ( "usb"  ) ; 
    __context__.SourceCodeLine = 414;
    // For each general key, the value runs from just after the key's first occurrence, its closing
    // quote and its colon, up to the next comma if that comes before the next closing brace,
    // otherwise up to the brace. A key not found in the body leaves its slot empty.
    for( I  = 1; I  <= Functions.GetNumArrayRows( GENERALTOKEN ); I++ )
        { 
        __context__.SourceCodeLine = 416;
        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
            {
            __context__.SourceCodeLine = 416;
            Trace( "searching GeneralToken[{0:d}] = {1} from data", (ushort)(I), GENERALTOKEN[ I ] ) ; 
            }
        
        __context__.SourceCodeLine = 417;
        if ( Functions.TestForTrue  ( ( Functions.Find( GENERALTOKEN[ I ] , JSONDATA ))  ) ) 
            { 
            __context__.SourceCodeLine = 419;
            // Example: body {"major":1,"minor":2}. major is found at 3 with length 5, so STARTPOS
            // = 3 + 5 + 2 = 10. The comma at 11 comes before the brace, so LENGHT = 1 and the
            // value is "1".
            STARTPOS = (short) ( (Functions.Find( GENERALTOKEN[ I ] , JSONDATA ) + Functions.Length( GENERALTOKEN[ I ] ) + 2) ) ; 
            __context__.SourceCodeLine = 420;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.Find( "," , JSONDATA , (int)( STARTPOS ) ) > 0 ) ) && Functions.TestForTrue( Functions.BoolToInt( Functions.Find( "," , JSONDATA , (int)( STARTPOS ) ) < Functions.Find( "}" , JSONDATA , (int)( STARTPOS ) ) ) ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 421;
                LENGHT = (short) ( (Functions.Find( "," , JSONDATA , (int)( STARTPOS ) ) - STARTPOS) ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 423;
                LENGHT = (short) ( (Functions.Find( "}" , JSONDATA , (int)( STARTPOS ) ) - STARTPOS) ) ; 
                } 
            
            __context__.SourceCodeLine = 425;
            RESULT  .UpdateValue ( Functions.Mid ( JSONDATA ,  (int) ( STARTPOS ) ,  (int) ( LENGHT ) )  ) ; 
            __context__.SourceCodeLine = 426;
            if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , RESULT ))  ) ) 
                { 
                __context__.SourceCodeLine = 428;
                RESULT  .UpdateValue ( Functions.Mid ( RESULT ,  (int) ( 2 ) ,  (int) ( (Functions.Length( RESULT ) - 2) ) )  ) ; 
                } 
            
            __context__.SourceCodeLine = 430;
            GENERALINFO [ I ]  .UpdateValue ( RESULT  ) ; 
            __context__.SourceCodeLine = 431;
            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 431;
                Trace( "GeneralInfo[{0:d}] = {1}", (ushort)(I), GENERALINFO[ I ] ) ; 
                }
            
            } 
        
        else 
            {
            __context__.SourceCodeLine = 433;
            GENERALINFO [ I ]  .UpdateValue ( ""  ) ; 
            }
        
        
        __context__.SourceCodeLine = 414;
        }
        
    __context__.SourceCodeLine = 437;
    // Configuration keys use the same first-occurrence extraction as the general keys, stored by
    // token number in CONFIGURATIONINFO.
    for( I  = 1; I  <= Functions.GetNumArrayRows( CONFIGURATIONTOKEN ); I++ )
        { 
        __context__.SourceCodeLine = 439;
        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
            {
            __context__.SourceCodeLine = 439;
            Trace( "searching ConfigurationToken[{0:d}] = {1} from data", (ushort)(I), CONFIGURATIONTOKEN[ I ] ) ; 
            }
        
        __context__.SourceCodeLine = 440;
        if ( Functions.TestForTrue  ( ( Functions.Find( CONFIGURATIONTOKEN[ I ] , JSONDATA ))  ) ) 
            { 
            __context__.SourceCodeLine = 442;
            STARTPOS = (short) ( (Functions.Find( CONFIGURATIONTOKEN[ I ] , JSONDATA ) + Functions.Length( CONFIGURATIONTOKEN[ I ] ) + 2) ) ; 
            __context__.SourceCodeLine = 443;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.Find( "," , JSONDATA , (int)( STARTPOS ) ) > 0 ) ) && Functions.TestForTrue( Functions.BoolToInt( Functions.Find( "," , JSONDATA , (int)( STARTPOS ) ) < Functions.Find( "}" , JSONDATA , (int)( STARTPOS ) ) ) ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 444;
                LENGHT = (short) ( (Functions.Find( "," , JSONDATA , (int)( STARTPOS ) ) - STARTPOS) ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 446;
                LENGHT = (short) ( (Functions.Find( "}" , JSONDATA , (int)( STARTPOS ) ) - STARTPOS) ) ; 
                } 
            
            __context__.SourceCodeLine = 448;
            RESULT  .UpdateValue ( Functions.Mid ( JSONDATA ,  (int) ( STARTPOS ) ,  (int) ( LENGHT ) )  ) ; 
            __context__.SourceCodeLine = 449;
            if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , RESULT ))  ) ) 
                { 
                __context__.SourceCodeLine = 451;
                RESULT  .UpdateValue ( Functions.Mid ( RESULT ,  (int) ( 2 ) ,  (int) ( (Functions.Length( RESULT ) - 2) ) )  ) ; 
                } 
            
            __context__.SourceCodeLine = 453;
            CONFIGURATIONINFO [ I ]  .UpdateValue ( RESULT  ) ; 
            __context__.SourceCodeLine = 454;
            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 454;
                Trace( "ConfigurationInfo[{0:d}] = {1}", (ushort)(I), CONFIGURATIONINFO[ I ] ) ; 
                }
            
            } 
        
        else 
            {
            __context__.SourceCodeLine = 456;
            CONFIGURATIONINFO [ I ]  .UpdateValue ( ""  ) ; 
            }
        
        
        __context__.SourceCodeLine = 437;
        }
        
    __context__.SourceCodeLine = 460;
    // Camera IDs: from the cameras key onward, up to ten sourceId entries are read in turn. Each
    // ID from 0 to 10 sets its CAMERAID flag. The search position then moves past that sourceId,
    // so the next pass finds the following one, and the loop stops matching once none remain.
    TEMPSEARCHCAMERAS = (ushort) ( Functions.Find( VIDEOTOKEN[ 1 ] , JSONDATA ) ) ; 
    __context__.SourceCodeLine = 462;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMPSEARCHCAMERAS > 0 ))  ) ) 
        { 
        __context__.SourceCodeLine = 464;
        for( I  = (ushort)( 1 ) ; (I  >= 1) ? (I  <= 10) : (I  <= 10) ; I  += (ushort)1 )
            { 
            __context__.SourceCodeLine = 466;
            if ( Functions.TestForTrue  ( ( Functions.Find( "sourceId" , JSONDATA , (int)( TEMPSEARCHCAMERAS ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 468;
                TEMPSEARCH = (short) ( Functions.Atoi( GETJSONVALUE (  __context__ , JSONDATA , "sourceId" , (ushort)( TEMPSEARCHCAMERAS ) ) ) ) ; 
                __context__.SourceCodeLine = 469;
                // IDs outside 0 to 10, including a negative result from Atoi, are dropped instead
                // of indexing past the 11-entry array.
                if ( (TEMPSEARCH >= 0) && (TEMPSEARCH < CAMERAID.Length) ) 
                    {
                    CAMERAID [ TEMPSEARCH ] = (ushort) ( 1 ) ; 
                    }
                __context__.SourceCodeLine = 470;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 470;
                    Trace( "Camera ID {0:d} available", (ushort)(I)) ; 
                    }
                
                __context__.SourceCodeLine = 471;
                TEMPSEARCHCAMERAS = (ushort) ( (Functions.Find( "sourceId" , JSONDATA , (int)( TEMPSEARCHCAMERAS ) ) + Functions.Length( "sourceId" )) ) ; 
                } 
            
            __context__.SourceCodeLine = 464;
            }
        
        } 
    
    __context__.SourceCodeLine = 476;
    TEMPSEARCHHDMI = (ushort) ( Functions.Find( VIDEOTOKEN[ 2 ] , JSONDATA ) ) ; 
    __context__.SourceCodeLine = 477;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMPSEARCHHDMI > 0 ))  ) ) 
        { 
        __context__.SourceCodeLine = 480;
        // The HDMI section holds a numeric resolution code that the switch below turns into
        // display text. Codes 0 to 8 have fixed strings; any other code becomes Unknown.
        RESOLUTION = (ushort) ( Functions.Atoi( GETJSONVALUE (  __context__ , JSONDATA , "resolution" , (ushort)( TEMPSEARCHHDMI ) ) ) ) ; 
        __context__.SourceCodeLine = 481;
        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
            {
            __context__.SourceCodeLine = 481;
            Trace( "HDMI resolution {0:d}", (ushort)(RESOLUTION)) ; 
            }
        
        __context__.SourceCodeLine = 482;
        switch ((int)RESOLUTION)
        
            { 
            case 0 : 
            
                { 
                __context__.SourceCodeLine = 486;
                VIDEOINFO [ 2 ] .UpdateValue ( "1920x1080p60Hz"  ) ; 
                break ; 
                } 
            
            case 1 : 
            
                { 
                __context__.SourceCodeLine = 490;
                VIDEOINFO [ 2 ] .UpdateValue ( "1920x1080p50Hz"  ) ; 
                break ; 
                } 
            
            case 2 : 
            
                { 
                __context__.SourceCodeLine = 494;
                VIDEOINFO [ 2 ] .UpdateValue ( "1280x720p60Hz"  ) ; 
                break ; 
                } 
            
            case 3 : 
            
                { 
                __context__.SourceCodeLine = 498;
                VIDEOINFO [ 2 ] .UpdateValue ( "1280x720p50Hz"  ) ; 
                break ; 
                } 
            
            case 4 : 
            
                { 
                __context__.SourceCodeLine = 502;
                VIDEOINFO [ 2 ] .UpdateValue ( "3840x2160p24Hz"  ) ; 
                break ; 
                } 
            
            case 5 : 
            
                { 
                __context__.SourceCodeLine = 506;
                VIDEOINFO [ 2 ] .UpdateValue ( "3840x2160p25Hz"  ) ; 
                break ; 
                } 
            
            case 6 : 
            
                { 
                __context__.SourceCodeLine = 510;
                VIDEOINFO [ 2 ] .UpdateValue ( "3840x2160p30Hz"  ) ; 
                break ; 
                } 
            
            case 7 : 
            
                { 
                __context__.SourceCodeLine = 514;
                VIDEOINFO [ 2 ] .UpdateValue ( "3840x2160p50Hz"  ) ; 
                break ; 
                } 
            
            case 8 : 
            
                { 
                __context__.SourceCodeLine = 518;
                VIDEOINFO [ 2 ] .UpdateValue ( "3840x2160p60Hz"  ) ; 
                break ; 
                } 
            
            default : 
            
                { 
                __context__.SourceCodeLine = 522;
                VIDEOINFO [ 2 ] .UpdateValue ( "Unknown"  ) ; 
                break ; 
                } 
            
            } 
        
        } 
    
    __context__.SourceCodeLine = 528;
    // selectedSourceId is stored as text. STATUSPARSERHTTP converts it with Atoi before comparing
    // it with its cache.
    TEMPSEARCHVIDEOSOURCEID = (ushort) ( Functions.Find( VIDEOTOKEN[ 3 ] , JSONDATA ) ) ; 
    __context__.SourceCodeLine = 529;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMPSEARCHVIDEOSOURCEID > 0 ))  ) ) 
        { 
        __context__.SourceCodeLine = 531;
        VIDEOINFO [ 3 ]  .UpdateValue ( GETJSONVALUE (  __context__ , JSONDATA , "selectedSourceId" , (ushort)( TEMPSEARCHVIDEOSOURCEID ) )  ) ; 
        } 
    
    __context__.SourceCodeLine = 534;
    // Width, height, framerate and format are all read from the usb section onward. The combined
    // text is stored only when none is empty; for example 1920, 1080, 30 and format X give
    // "1920x1080p30 X".
    TEMPSEARCHUSB = (ushort) ( Functions.Find( VIDEOTOKEN[ 4 ] , JSONDATA ) ) ; 
    __context__.SourceCodeLine = 535;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMPSEARCHUSB > 0 ))  ) ) 
        { 
        __context__.SourceCodeLine = 537;
        TEMPWIDTH  .UpdateValue ( GETJSONVALUE (  __context__ , JSONDATA , "width" , (ushort)( TEMPSEARCHUSB ) )  ) ; 
        __context__.SourceCodeLine = 538;
        TEMPHEIGHT  .UpdateValue ( GETJSONVALUE (  __context__ , JSONDATA , "height" , (ushort)( TEMPSEARCHUSB ) )  ) ; 
        __context__.SourceCodeLine = 539;
        TEMPFRAMERATE  .UpdateValue ( GETJSONVALUE (  __context__ , JSONDATA , "framerate" , (ushort)( TEMPSEARCHUSB ) )  ) ; 
        __context__.SourceCodeLine = 540;
        TEMPFORMAT  .UpdateValue ( GETJSONVALUE (  __context__ , JSONDATA , "format" , (ushort)( TEMPSEARCHUSB ) )  ) ; 
        __context__.SourceCodeLine = 542;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( TEMPWIDTH != "" ) ) && Functions.TestForTrue( Functions.BoolToInt( TEMPHEIGHT != "" ) )) ) && Functions.TestForTrue( Functions.BoolToInt( TEMPFRAMERATE != "" ) )) ) && Functions.TestForTrue( Functions.BoolToInt( TEMPFORMAT != "" ) ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 544;
            VIDEOINFO [ 4 ]  .UpdateValue ( TEMPWIDTH + "x" + TEMPHEIGHT + "p" + TEMPFRAMERATE + " " + TEMPFORMAT  ) ; 
            } 
        
        } 
    
    __context__.SourceCodeLine = 552;
    return (ushort)( 1) ; 
    
    }
    
/// <summary>
/// Handles one HTTPS response piece: CMD is the piece and CMDLEN the total content length. Pieces
/// are joined in RESPONSE_CONTENT until the lengths match, and only then is the reply judged by its
/// status code. If that leaves the link ready, it then sends the next queued command or starts the
/// poll delay, just as STATUSPARSER does.
/// </summary>
private void STATUSPARSERHTTP (  SplusExecutionContext __context__, ushort CODE , CrestronString CMD , ushort CMDLEN ) 
    { 
    CrestronString MYSTRING;
    MYSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4096, this ); 
    
    
    
    
    __context__.SourceCodeLine = 562;
    // Example: CMDLEN 300 arriving as 200 and then 100 characters. Both pieces are shorter than
    // 300, so they are appended, reach 300 and are processed. A single 300-character piece is not
    // shorter, so it replaces any leftover text and is processed at once.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( CMD ) < CMDLEN ))  ) ) 
        { 
        __context__.SourceCodeLine = 564;
        RESPONSE_CONTENT  .UpdateValue ( RESPONSE_CONTENT + CMD  ) ; 
        } 
    
    else 
        { 
        __context__.SourceCodeLine = 568;
        RESPONSE_CONTENT  .UpdateValue ( CMD  ) ; 
        } 
    
    __context__.SourceCodeLine = 571;
    // The buffer is emptied before processing so the next response starts clean, whatever happens
    // below.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( RESPONSE_CONTENT ) == CMDLEN ))  ) ) 
        { 
        __context__.SourceCodeLine = 574;
        MYSTRING  .UpdateValue ( RESPONSE_CONTENT  ) ; 
        __context__.SourceCodeLine = 575;
        RESPONSE_CONTENT  .UpdateValue ( ""  ) ; 
        __context__.SourceCodeLine = 579;
        // Any 200 reply marks the device as connected, whatever the body says.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CODE == 200 ))  ) ) 
            { 
            __context__.SourceCodeLine = 582;
            DEVICECONNECTEDFB  .Value = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 585;
            // The success and failed checks are separate tests. A body containing failed frees the
            // link without parsing. Every other 200 body, including one that contained success,
            // reaches the else branch, where a pending status request is parsed.
            if ( Functions.TestForTrue  ( ( Functions.Find( "success" , MYSTRING ))  ) ) 
                { 
                __context__.SourceCodeLine = 587;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 587;
                    Trace( "Command {0} Success", MCOMMAND ) ; 
                    }
                
                __context__.SourceCodeLine = 589;
                IREADY = (ushort) ( 1 ) ; 
                } 
            
            __context__.SourceCodeLine = 591;
            if ( Functions.TestForTrue  ( ( Functions.Find( "failed" , MYSTRING ))  ) ) 
                { 
                __context__.SourceCodeLine = 593;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 593;
                    Trace( "Command {0} Error", MCOMMAND ) ; 
                    }
                
                __context__.SourceCodeLine = 594;
                IREADY = (ushort) ( 1 ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 596;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ISTATUSREQUEST == 1 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 598;
                    JSONPARSE (  __context__ , MYSTRING) ; 
                    __context__.SourceCodeLine = 601;
                    // The firmware text is major.minor.build from general slots 1, 2 and 13. For
                    // example 1, 2 and 345 give "1.2.345".
                    SFIRMVERSION  .UpdateValue ( GENERALINFO [ 1] + "." + GENERALINFO [ 2] + "." + GENERALINFO [ 13]  ) ; 
                    __context__.SourceCodeLine = 602;
                    // Each string feedback is compared with its cached copy and written only when
                    // it differs, so polls that return the same data leave the outputs untouched.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SFIRMMEM != SFIRMVERSION ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 604;
                        SFIRMMEM  .UpdateValue ( SFIRMVERSION  ) ; 
                        __context__.SourceCodeLine = 605;
                        FIRMWAREVERSION  .UpdateValue ( SFIRMVERSION  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 609;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SMAC != GENERALINFO [ 5] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 611;
                        SMAC  .UpdateValue ( GENERALINFO [ 5]  ) ; 
                        __context__.SourceCodeLine = 612;
                        MACADDRESS  .UpdateValue ( SMAC  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 614;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SIP != GENERALINFO [ 8] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 616;
                        SIP  .UpdateValue ( GENERALINFO [ 8]  ) ; 
                        __context__.SourceCodeLine = 617;
                        IPADDRESS  .UpdateValue ( SIP  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 619;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SSUBNETMEM != GENERALINFO [ 9] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 621;
                        SSUBNETMEM  .UpdateValue ( GENERALINFO [ 9]  ) ; 
                        __context__.SourceCodeLine = 622;
                        IPSUBNETMASK  .UpdateValue ( SSUBNETMEM  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 624;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SGATEWAYMEM != GENERALINFO [ 10] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 626;
                        SGATEWAYMEM  .UpdateValue ( GENERALINFO [ 10]  ) ; 
                        __context__.SourceCodeLine = 627;
                        IPGATEWAY  .UpdateValue ( SGATEWAYMEM  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 629;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SFRIENDLYNAMEMEM != GENERALINFO [ 12] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 631;
                        SFRIENDLYNAMEMEM  .UpdateValue ( GENERALINFO [ 12]  ) ; 
                        __context__.SourceCodeLine = 632;
                        FRIENDLYNAME  .UpdateValue ( SFRIENDLYNAMEMEM  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 634;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SSERIALLMEM != GENERALINFO [ 6] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 636;
                        SSERIALLMEM  .UpdateValue ( GENERALINFO [ 6]  ) ; 
                        __context__.SourceCodeLine = 637;
                        SERIALNUMBERFB  .UpdateValue ( SSERIALLMEM  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 640;
                    // Configuration flags 1 to 5 go through Atoi and are written on every status
                    // reply, without a cache.
                    ALLOWSTANDBYMODEFB  .Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 1 ] ) ) ; 
                    __context__.SourceCodeLine = 641;
                    ENABLEAECINTERFACEFB  .Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 2 ] ) ) ; 
                    __context__.SourceCodeLine = 642;
                    ENABLECDCNCMFB  .Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 3 ] ) ) ; 
                    __context__.SourceCodeLine = 643;
                    ENABLEUACINFB  .Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 4 ] ) ) ; 
                    __context__.SourceCodeLine = 644;
                    ENABLEUACOUTFB  .Value = (ushort) ( Functions.Atoi( CONFIGURATIONINFO[ 5 ] ) ) ; 
                    __context__.SourceCodeLine = 646;
                    // Temperature follows the same cache pattern as the strings, but as a number
                    // through ITEMPERATUREMEM.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ITEMPERATUREMEM != Functions.Atoi( GENERALINFO[ 11 ] ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 648;
                        ITEMPERATUREMEM = (ushort) ( Functions.Atoi( GENERALINFO[ 11 ] ) ) ; 
                        __context__.SourceCodeLine = 649;
                        DEVICETEMPERATUREFB  .Value = (ushort) ( ITEMPERATUREMEM ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 651;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SAUDIOSWITCHMODEMEM != CONFIGURATIONINFO [ 10] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 653;
                        SAUDIOSWITCHMODEMEM  .UpdateValue ( CONFIGURATIONINFO [ 10]  ) ; 
                        __context__.SourceCodeLine = 654;
                        AUDIOMODEFB  .UpdateValue ( SAUDIOSWITCHMODEMEM  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 656;
                    // The selected source drives CAMERASELECTFB. CAMERASELECT_OnChange_6 compares
                    // against that output to skip redundant camera requests.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ISELECTEDSOURCEIDMEM != Functions.Atoi( VIDEOINFO[ 3 ] ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 658;
                        ISELECTEDSOURCEIDMEM = (ushort) ( Functions.Atoi( VIDEOINFO[ 3 ] ) ) ; 
                        __context__.SourceCodeLine = 659;
                        CAMERASELECTFB  .Value = (ushort) ( ISELECTEDSOURCEIDMEM ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 661;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SUSBRESOLUTIONMEM != VIDEOINFO [ 4] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 663;
                        SUSBRESOLUTIONMEM  .UpdateValue ( VIDEOINFO [ 4]  ) ; 
                        __context__.SourceCodeLine = 664;
                        USBRESOLUTIONFB  .UpdateValue ( SUSBRESOLUTIONMEM  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 666;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SHDMIRESOLUTIONMEM != VIDEOINFO [ 2] ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 668;
                        SHDMIRESOLUTIONMEM  .UpdateValue ( VIDEOINFO [ 2]  ) ; 
                        __context__.SourceCodeLine = 669;
                        HDMIOUTRESOLUTIONFB  .UpdateValue ( SHDMIRESOLUTIONMEM  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 671;
                    // JSONPARSE cleared CAMERAID before filling it, so these ten outputs reflect
                    // this reply only. Entry 0 is not published.
                    for( I  = (ushort)( 1 ) ; (I  >= 1) ? (I  <= 10) : (I  <= 10) ; I  += (ushort)1 )
                        { 
                        __context__.SourceCodeLine = 673;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CAMERAID[ I ] == 1 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 675;
                            CONFIGUREDCAMERAIDFB[ I ]  .Value = (ushort) ( 1 ) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 679;
                            CONFIGUREDCAMERAIDFB[ I ]  .Value = (ushort) ( 0 ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 671;
                        }
                    
                    __context__.SourceCodeLine = 690;
                    // The status exchange counts as complete only after all feedback has been
                    // written. Freeing the link here lets the chain below send the next command.
                    ISTATUSREQUEST = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 691;
                    IREADY = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 692;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 692;
                        Trace( "Status completed") ; 
                        }
                    
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 694;
                    IREADY = (ushort) ( 1 ) ; 
                    } 
                
                } 
            
            } 
        
        else 
            {
            __context__.SourceCodeLine = 696;
            // A 400 reply frees the link but keeps the queue, so the next queued command is still
            // sent.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CODE == 400 ))  ) ) 
                { 
                __context__.SourceCodeLine = 698;
                if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 698;
                    Trace( "400 Error : {0}", MYSTRING ) ; 
                    }
                
                __context__.SourceCodeLine = 699;
                IREADY = (ushort) ( 1 ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 701;
                // A 401 means the token was refused. The queue is discarded by setting INEXTSTORE
                // to INEXTSEND, the link is freed and connected feedback drops, so pending
                // commands are not sent with the same token.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CODE == 401 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 704;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 704;
                        Trace( "401 Authentification Error, verify API Token") ; 
                        }
                    
                    __context__.SourceCodeLine = 705;
                    INEXTSTORE = (ushort) ( INEXTSEND ) ; 
                    __context__.SourceCodeLine = 706;
                    IREADY = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 707;
                    DEVICECONNECTEDFB  .Value = (ushort) ( 0 ) ; 
                    } 
                
                else 
                    { 
                    // Any other status code also discards the queue and frees the link, so one bad
                    // request does not hold up the commands that follow.
                    __context__.SourceCodeLine = 712;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 712;
                        Trace( "Bad Command, {0}", MYSTRING ) ; 
                        }
                    
                    __context__.SourceCodeLine = 713;
                    INEXTSTORE = (ushort) ( INEXTSEND ) ; 
                    __context__.SourceCodeLine = 714;
                    IREADY = (ushort) ( 1 ) ; 
                    } 
                
                }
            
            }
        
        __context__.SourceCodeLine = 718;
        // Continues the chain whenever the link ended up free: send the oldest queued command, or
        // with an empty queue start POLLDELAY.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( IREADY == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 720;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ))  ) ) 
                { 
                __context__.SourceCodeLine = 722;
                SENDSTORECOMMAND (  __context__ , SQUEUE[ INEXTSEND ]) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 726;
                FPOLLTIMEOUT (  __context__  ) ; 
                } 
            
            } 
        
        }
    
    
    }
    
/// <summary>
/// Handles one serial line. NACK and ACK lines end a command exchange. Any other line is treated as
/// a key=value data line and parsed only while the command in flight contains STATUS. Data lines
/// fill caches and feedback, and the ACK that follows finishes the status exchange.
/// </summary>
private void STATUSPARSER (  SplusExecutionContext __context__, CrestronString S ) 
    { 
    ushort TEMPCAMERAID = 0;
    
    
    
    
    __context__.SourceCodeLine = 740;
    // NACK is tested first because ACK is part of it. A NACK frees the link, but it neither drains
    // the queue nor starts the poll delay.
    if ( Functions.TestForTrue  ( ( Functions.Find( "NACK" , S ))  ) ) 
        { 
        __context__.SourceCodeLine = 742;
        CancelWait ( "WTIMEOUT" ) ; 
        __context__.SourceCodeLine = 743;
        if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
            {
            __context__.SourceCodeLine = 743;
            Trace( "Invalid selection or Command Error, plese check command") ; 
            }
        
        __context__.SourceCodeLine = 744;
        IREADY = (ushort) ( 1 ) ; 
        } 
    
    else 
        {
        __context__.SourceCodeLine = 746;
        // ACK must start the line at position 1, so text that merely contains ACK further in does
        // not count as an acknowledgement.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "ACK" , S ) == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 748;
            CancelWait ( "WTIMEOUT" ) ; 
            __context__.SourceCodeLine = 749;
            DEVICECONNECTEDFB  .Value = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 750;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ISTATUSREQUEST == 1 ))  ) ) 
                { 
                __context__.SourceCodeLine = 753;
                // On the ACK that closes a status reply, the version parts gathered from earlier
                // MAJOR, MINOR and BUILD lines are joined; for example 1, 2 and 345 give
                // "1.2.345". Lines arriving after this ACK are not part of this status exchange.
                SFIRMVERSION  .UpdateValue ( SMAJOR + "." + SMINOR + "." + SBUILD  ) ; 
                __context__.SourceCodeLine = 754;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SFIRMMEM != SFIRMVERSION ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 756;
                    SFIRMMEM  .UpdateValue ( SFIRMVERSION  ) ; 
                    __context__.SourceCodeLine = 757;
                    FIRMWAREVERSION  .UpdateValue ( SFIRMVERSION  ) ; 
                    } 
                
                __context__.SourceCodeLine = 759;
                // The camera flags were set by index lines earlier in this reply and are published
                // to outputs 1 to 10 here.
                for( I  = (ushort)( 1 ) ; (I  >= 1) ? (I  <= 10) : (I  <= 10) ; I  += (ushort)1 )
                    { 
                    __context__.SourceCodeLine = 761;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CAMERAID[ I ] == 1 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 763;
                        CONFIGUREDCAMERAIDFB[ I ]  .Value = (ushort) ( 1 ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 767;
                        CONFIGUREDCAMERAIDFB[ I ]  .Value = (ushort) ( 0 ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 759;
                    }
                
                __context__.SourceCodeLine = 770;
                // CAMERAID is cleared after publishing so the next status reply starts with no
                // cameras; the serial path has no parse step that clears it beforehand.
                Functions.SetArray<ushort>( ref CAMERAID , (ushort)0) ; 
                __context__.SourceCodeLine = 772;
                ISTATUSREQUEST = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 773;
                IREADY = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 775;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 777;
                    SENDSTORECOMMAND (  __context__ , SQUEUE[ INEXTSEND ]) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 781;
                    FPOLLTIMEOUT (  __context__  ) ; 
                    } 
                
                } 
            
            else 
                {
                __context__.SourceCodeLine = 785;
                // After a reboot or factory-reset acknowledgement, IREADY stays 0 so new commands
                // queue up. A 400-unit wait then requests status once the unit is back.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.Find( "REBOOT" , MCOMMAND ) ) || Functions.TestForTrue( Functions.Find( "RSTR" , MCOMMAND ) ) ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 787;
                    if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 787;
                        Trace( "Please Wait unit is rebooting") ; 
                        }
                    
                    __context__.SourceCodeLine = 788;
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_0__" , 400 , __SPLS_TMPVAR__WAITLABEL_0___Callback ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 798;
                    IREADY = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 800;
                    // Motion commands with a non-zero direction only drain the queue. With an
                    // empty queue they do not start POLLDELAY, so polling stays blocked while a
                    // move runs, until the reply to the stop command (direction 0) takes the
                    // general branch.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.Find( "PAN 1" , MCOMMAND ) ) || Functions.TestForTrue( Functions.Find( "PAN -1" , MCOMMAND ) ) )) || Functions.TestForTrue( Functions.Find( "TILT 1" , MCOMMAND ) ) )) || Functions.TestForTrue( Functions.Find( "TILT -1" , MCOMMAND ) ) )) || Functions.TestForTrue( Functions.Find( "ZOOM 1" , MCOMMAND ) ) )) || Functions.TestForTrue( Functions.Find( "ZOOM -1" , MCOMMAND ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 804;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 806;
                            SENDSTORECOMMAND (  __context__ , SQUEUE[ INEXTSEND ]) ; 
                            } 
                        
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 811;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 813;
                            SENDSTORECOMMAND (  __context__ , SQUEUE[ INEXTSEND ]) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 817;
                            FPOLLTIMEOUT (  __context__  ) ; 
                            } 
                        
                        } 
                    
                    } 
                
                }
            
            } 
        
        else 
            {
            __context__.SourceCodeLine = 823;
            // Data lines are parsed only when the command in flight was a status request;
            // otherwise they are ignored.
            if ( Functions.TestForTrue  ( ( Functions.Find( "STATUS" , MCOMMAND ))  ) ) 
                { 
                __context__.SourceCodeLine = 825;
                // The value is everything between the first '=' and the final newline. Example:
                // "TEMPERATURE=45\n" has length 15 and '=' at 12, so START = 13, END = 15 - 13 = 2
                // and the value is "45".
                START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                __context__.SourceCodeLine = 826;
                END = (ushort) ( (Functions.Length( S ) - START) ) ; 
                __context__.SourceCodeLine = 830;
                // MAJOR, MINOR, BUILD and IP= must begin the line; the other keys are matched
                // anywhere within it.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "MAJOR" , S ) == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 831;
                    SMAJOR  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                    }
                
                __context__.SourceCodeLine = 832;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "MINOR" , S ) == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 833;
                    SMINOR  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                    }
                
                __context__.SourceCodeLine = 834;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "BUILD" , S ) == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 835;
                    SBUILD  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                    }
                
                __context__.SourceCodeLine = 836;
                // Each string value is compared with its cache and written to its output only when
                // it differs, as in the HTTP path.
                if ( Functions.TestForTrue  ( ( Functions.Find( "MAC" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 838;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SMAC != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 840;
                        SMAC  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 841;
                        MACADDRESS  .UpdateValue ( SMAC  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 844;
                if ( Functions.TestForTrue  ( ( Functions.Find( "SERIALNUMBER" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 846;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SSERIALLMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 848;
                        SSERIALLMEM  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 849;
                        SERIALNUMBERFB  .UpdateValue ( SSERIALLMEM  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 852;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "IP=" , S ) == 1 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 854;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SIP != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 856;
                        SIP  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 857;
                        IPADDRESS  .UpdateValue ( SIP  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 860;
                if ( Functions.TestForTrue  ( ( Functions.Find( "NETMASK" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 862;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SSUBNETMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 864;
                        SSUBNETMEM  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 865;
                        IPSUBNETMASK  .UpdateValue ( SSUBNETMEM  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 868;
                if ( Functions.TestForTrue  ( ( Functions.Find( "GATEWAY" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 870;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SGATEWAYMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 872;
                        SGATEWAYMEM  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 873;
                        IPGATEWAY  .UpdateValue ( SGATEWAYMEM  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 876;
                if ( Functions.TestForTrue  ( ( Functions.Find( "FRIENDLYNAME" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 878;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SFRIENDLYNAMEMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 880;
                        SFRIENDLYNAMEMEM  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 881;
                        FRIENDLYNAME  .UpdateValue ( SFRIENDLYNAMEMEM  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 884;
                // Temperature is converted with Atoi before the cache comparison, so "45" and
                // "045" count as the same reading.
                if ( Functions.TestForTrue  ( ( Functions.Find( "TEMPERATURE" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 886;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ITEMPERATUREMEM != Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 888;
                        ITEMPERATUREMEM = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 889;
                        DEVICETEMPERATUREFB  .Value = (ushort) ( ITEMPERATUREMEM ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 892;
                if ( Functions.TestForTrue  ( ( Functions.Find( "ALLOWSTANDBYMODE" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 894;
                    ALLOWSTANDBYMODEFB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ) ; 
                    } 
                
                __context__.SourceCodeLine = 896;
                if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLEAECINTERFACE" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 898;
                    ENABLEAECINTERFACEFB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ) ; 
                    } 
                
                __context__.SourceCodeLine = 900;
                if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLECDCNCM" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 902;
                    ENABLECDCNCMFB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ) ; 
                    } 
                
                __context__.SourceCodeLine = 904;
                if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLEUACIN" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 906;
                    ENABLEUACINFB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ) ; 
                    } 
                
                __context__.SourceCodeLine = 908;
                if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLEUACOUT" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 910;
                    ENABLEUACOUTFB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ) ; 
                    } 
                
                __context__.SourceCodeLine = 912;
                if ( Functions.TestForTrue  ( ( Functions.Find( "SELECTEDSOURCEID" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 914;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ISELECTEDSOURCEIDMEM != Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 916;
                        ISELECTEDSOURCEIDMEM = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 917;
                        CAMERASELECTFB  .Value = (ushort) ( ISELECTEDSOURCEIDMEM ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 920;
                if ( Functions.TestForTrue  ( ( Functions.Find( "USBOUTPUT" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 922;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SUSBRESOLUTIONMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 924;
                        SUSBRESOLUTIONMEM  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 925;
                        USBRESOLUTIONFB  .UpdateValue ( SUSBRESOLUTIONMEM  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 928;
                if ( Functions.TestForTrue  ( ( Functions.Find( "HDMIOUTPUT" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 930;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SHDMIRESOLUTIONMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 932;
                        SHDMIRESOLUTIONMEM  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 933;
                        HDMIOUTRESOLUTIONFB  .UpdateValue ( SHDMIRESOLUTIONMEM  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 936;
                if ( Functions.TestForTrue  ( ( Functions.Find( "AUDIOSWITCHMODE" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 938;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SAUDIOSWITCHMODEMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 940;
                        SAUDIOSWITCHMODEMEM  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        __context__.SourceCodeLine = 941;
                        AUDIOMODEFB  .UpdateValue ( SAUDIOSWITCHMODEMEM  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 944;
                // Camera lines carry their ID between '=' and the first comma. Example:
                // "index=3,..." gives START 7 and a comma at 8, so END = 1 and the ID is 3.
                if ( Functions.TestForTrue  ( ( Functions.Find( "index" , S ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 946;
                    END = (ushort) ( (Functions.Find( "," , S , (int)( START ) ) - START) ) ; 
                    __context__.SourceCodeLine = 947;
                    TEMPCAMERAID = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( END ) ) ) ) ; 
                    __context__.SourceCodeLine = 948;
                    // IDs of 11 or more are ignored. TEMPCAMERAID is unsigned, so only the upper
                    // bound needs checking.
                    if ( TEMPCAMERAID < CAMERAID.Length ) 
                        {
                        CAMERAID [ TEMPCAMERAID ] = (ushort) ( 1 ) ; 
                        }
                    } 
                
                } 
            
            }
        
        }
    
    
    }
    
/// <summary>
/// Runs 400 units after a reboot or reset acknowledgement. IREADY is set first so SENDSTORECOMMAND
/// sends instead of queuing, behind any backlog, and the reply refreshes all feedback. The serial
/// form of STATUS is used because only STATUSPARSER starts this wait.
/// </summary>
public void __SPLS_TMPVAR__WAITLABEL_0___CallbackFn( object stateInfo )
{

    try
    {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
        __context__.SourceCodeLine = 790;
        IREADY = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 791;
        ISTATUSREQUEST = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 792;
        SENDSTORECOMMAND (  __context__ , "STATUS\r\n") ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Splits the receive buffer into newline-terminated lines and parses each in arrival order. The
/// loop runs until the buffer is empty, so several lines arriving together are all handled in one
/// event.
/// </summary>
private object RXIN__DOLLAR___OnChange_0 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 967;
        while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( RXIN__DOLLAR__ ) > 0 ))  ) ) 
            { 
            __context__.SourceCodeLine = 969;
            // Gather removes the text up to and including the next newline; STATUSPARSER relies on
            // that trailing newline when it computes the value length.
            SLINES  .UpdateValue ( Functions.Gather ( "\n" , RXIN__DOLLAR__ )  ) ; 
            __context__.SourceCodeLine = 970;
            if ( Functions.TestForTrue  ( ( DEBUGENABLE  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 970;
                Trace( "Serial Received= {0}", SLINES) ; 
                }
            
            __context__.SourceCodeLine = 971;
            STATUSPARSER (  __context__ , SLINES) ; 
            __context__.SourceCodeLine = 967;
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// A push polls only when READYTOPOLL is 1. Pulses arriving while a command is in flight, or before
/// POLLDELAY has expired, are ignored rather than queued.
/// </summary>
private object POLLINGENABLE_OnPush_1 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 979;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( READYTOPOLL == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 981;
            POLLING (  __context__  ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Sends reboot for REST and REBOOT with CR LF for serial. STATUSPARSER recognises REBOOT in the
/// serial command and then requests status again after a delay.
/// </summary>
private object REBOOT_OnPush_2 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 986;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
            { 
            __context__.SourceCodeLine = 988;
            SENDSTORECOMMAND (  __context__ , "reboot") ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 992;
            SENDSTORECOMMAND (  __context__ , "REBOOT\r\n") ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Sends rstr for REST and RSTR 0 for serial. The RSTR text lets STATUSPARSER treat the
/// acknowledgement like a reboot.
/// </summary>
private object FACTORYRESET_OnPush_3 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 998;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
            { 
            __context__.SourceCodeLine = 1001;
            SENDSTORECOMMAND (  __context__ , "rstr") ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1006;
            SENDSTORECOMMAND (  __context__ , "RSTR 0\r\n") ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// The version command contains no STATUS text, so on the serial path its data lines are not
/// parsed. Its ACK only frees the link and continues the queue or poll delay.
/// </summary>
private object GETVERSION_OnPush_4 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1011;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
            { 
            __context__.SourceCodeLine = 1013;
            SENDSTORECOMMAND (  __context__ , "version") ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1017;
            SENDSTORECOMMAND (  __context__ , "VERSION\r\n") ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Manual status request, the same text POLLING sends. It is not gated by READYTOPOLL, so it queues
/// behind a busy link.
/// </summary>
private object GETSTATUS_OnPush_5 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1022;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
            { 
            __context__.SourceCodeLine = 1024;
            SENDSTORECOMMAND (  __context__ , "status") ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1028;
            SENDSTORECOMMAND (  __context__ , "STATUS\r\n") ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Skips the request when the device already reports the wanted source; for example input 2 with
/// CAMERASELECTFB at 2 sends nothing.
/// </summary>
private object CAMERASELECT_OnChange_6 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1033;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CAMERASELECT  .UshortValue != CAMERASELECTFB .Value ))  ) ) 
            { 
            __context__.SourceCodeLine = 1035;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1037;
                // The value is formatted as a signed 16-bit number, so an input of 40000 would be
                // written as -25536.
                MakeString ( STEMPCOMMAND , "cameraSelect?id={0:d}", (short)CAMERASELECT  .UshortValue) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1041;
                MakeString ( STEMPCOMMAND , "CAMERASELECT {0:d}\r\n", (short)CAMERASELECT  .UshortValue) ; 
                } 
            
            __context__.SourceCodeLine = 1043;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Sent on every change, with no comparison against AUDIOMODEFB, whose text form differs from the
/// numeric input.
/// </summary>
private object AUDIOMODE_OnChange_7 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1048;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
            { 
            __context__.SourceCodeLine = 1050;
            MakeString ( STEMPCOMMAND , "audioSwitchMode?mode={0:d}", (short)AUDIOMODE  .UshortValue) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1054;
            MakeString ( STEMPCOMMAND , "AUDIOSWITCHMODE {0:d}\r\n", (short)AUDIOMODE  .UshortValue) ; 
            } 
        
        __context__.SourceCodeLine = 1056;
        SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Values 0 to 253 are sent; 254 and above are ignored.
/// </summary>
private object RECALLPRESET_OnChange_8 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1060;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( RECALLPRESET  .UshortValue >= 0 ) ) && Functions.TestForTrue( Functions.BoolToInt( RECALLPRESET  .UshortValue < 254 ) ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 1062;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1064;
                MakeString ( STEMPCOMMAND , "recallPreset?preset={0:d}", (short)RECALLPRESET  .UshortValue) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1068;
                MakeString ( STEMPCOMMAND , "PRESETRECALL {0:d}\r\n", (short)RECALLPRESET  .UshortValue) ; 
                } 
            
            __context__.SourceCodeLine = 1070;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Same range rule as recall: 0 to 253 stores a preset, using preset? for REST and PRESETSET for
/// serial.
/// </summary>
private object SAVEPRESET_OnChange_9 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1076;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( SAVEPRESET  .UshortValue >= 0 ) ) && Functions.TestForTrue( Functions.BoolToInt( SAVEPRESET  .UshortValue < 254 ) ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 1078;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1080;
                MakeString ( STEMPCOMMAND , "preset?preset={0:d}", (short)SAVEPRESET  .UshortValue) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1084;
                MakeString ( STEMPCOMMAND , "PRESETSET {0:d}\r\n", (short)SAVEPRESET  .UshortValue) ; 
                } 
            
            __context__.SourceCodeLine = 1086;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// The rising edge starts moving left with -1 and the falling edge sends 0 to stop. Both edges go
/// through the queue, so while the link is busy the stop waits its turn rather than being dropped.
/// </summary>
private object PANLEFT_OnChange_10 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1091;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( PANLEFT  .Value == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 1093;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1095;
                SENDSTORECOMMAND (  __context__ , "pan?pan=-1") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1099;
                SENDSTORECOMMAND (  __context__ , "PAN -1\r\n") ; 
                } 
            
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1104;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1106;
                SENDSTORECOMMAND (  __context__ , "pan?pan=0") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1110;
                SENDSTORECOMMAND (  __context__ , "PAN 0\r\n") ; 
                } 
            
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// The rising edge pans right with 1 and the falling edge sends the same stop as PANLEFT.
/// </summary>
private object PANRIGHT_OnChange_11 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1116;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( PANRIGHT  .Value == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 1118;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1120;
                SENDSTORECOMMAND (  __context__ , "pan?pan=1") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1124;
                SENDSTORECOMMAND (  __context__ , "PAN 1\r\n") ; 
                } 
            
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1129;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1131;
                SENDSTORECOMMAND (  __context__ , "pan?pan=0") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1135;
                SENDSTORECOMMAND (  __context__ , "PAN 0\r\n") ; 
                } 
            
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Tilt up uses 1 and tilt down uses -1; the falling edge sends 0.
/// </summary>
private object TILTUP_OnChange_12 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1141;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TILTUP  .Value == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 1143;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1145;
                SENDSTORECOMMAND (  __context__ , "tilt?tilt=1") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1149;
                SENDSTORECOMMAND (  __context__ , "TILT 1\r\n") ; 
                } 
            
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1154;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1156;
                SENDSTORECOMMAND (  __context__ , "tilt?tilt=0") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1160;
                SENDSTORECOMMAND (  __context__ , "TILT 0\r\n") ; 
                } 
            
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// The rising edge tilts down with -1 and the falling edge stops with 0.
/// </summary>
private object TILTDOWN_OnChange_13 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1166;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TILTDOWN  .Value == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 1168;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1170;
                SENDSTORECOMMAND (  __context__ , "tilt?tilt=-1") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1174;
                SENDSTORECOMMAND (  __context__ , "TILT -1\r\n") ; 
                } 
            
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1179;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1181;
                SENDSTORECOMMAND (  __context__ , "tilt?tilt=0") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1185;
                SENDSTORECOMMAND (  __context__ , "TILT 0\r\n") ; 
                } 
            
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Zoom in uses 1 and the falling edge sends 0. A non-zero zoom reply keeps polling blocked in
/// STATUSPARSER until the stop is acknowledged.
/// </summary>
private object ZOOMIN_OnChange_14 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1191;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ZOOMIN  .Value == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 1193;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1195;
                SENDSTORECOMMAND (  __context__ , "zoom?zoom=1") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1199;
                SENDSTORECOMMAND (  __context__ , "ZOOM 1\r\n") ; 
                } 
            
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1204;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1206;
                SENDSTORECOMMAND (  __context__ , "zoom?zoom=0") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1210;
                SENDSTORECOMMAND (  __context__ , "ZOOM 0\r\n") ; 
                } 
            
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// The rising edge zooms out with -1 and the falling edge stops with 0.
/// </summary>
private object ZOOMOUT_OnChange_15 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1216;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ZOOMOUT  .Value == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 1218;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1220;
                SENDSTORECOMMAND (  __context__ , "zoom?zoom=-1") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1224;
                SENDSTORECOMMAND (  __context__ , "ZOOM -1\r\n") ; 
                } 
            
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1229;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
                { 
                __context__.SourceCodeLine = 1231;
                SENDSTORECOMMAND (  __context__ , "zoom?zoom=0") ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1235;
                SENDSTORECOMMAND (  __context__ , "ZOOM 0\r\n") ; 
                } 
            
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Either edge drops connected feedback and resets both queue indices to 1, discarding anything
/// queued. Enabling frees the link, opens polling and allows sending. Disabling sets IREADY and
/// MODULEENABLEDLY to 0, so later commands are dropped.
/// </summary>
private object MODULEENABLE_OnChange_16 ( Object __EventInfo__ )
    {
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 1241;
        DEVICECONNECTEDFB  .Value = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 1243;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( MODULEENABLE  .Value == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 1245;
            IREADY = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 1246;
            INEXTSEND = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 1247;
            INEXTSTORE = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 1248;
            READYTOPOLL = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 1249;
            MODULEENABLEDLY = (ushort) ( 1 ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 1253;
            IREADY = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 1254;
            INEXTSEND = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 1255;
            INEXTSTORE = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 1256;
            READYTOPOLL = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 1257;
            MODULEENABLEDLY = (ushort) ( 0 ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Called by the HTTPS client for each response piece. The reply timeout is cancelled before the
/// piece is handed on.
/// </summary>
public void SIMPLHTTPSCLIENTRESPONSEHANDLER ( ushort STATUSCODE , SimplSharpString RESPONSEURL , SimplSharpString MESSAGEBODY , int CONTENTLENGTH ) 
    { 
    try 
    {
    SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
    
    
    
    
    
    
    __context__.SourceCodeLine = 1268;
    CancelWait ( "WTIMEOUT" ) ; 
    __context__.SourceCodeLine = 1269;
    // CONTENTLENGTH is cut to its low 16 bits; a length of 70000 would arrive as 4464.
    STATUSPARSERHTTP (  __context__ , STATUSCODE, MESSAGEBODY . ToString() , (ushort)( Functions.LowWord( (uint)( CONTENTLENGTH ) ) )) ; 
    }
        finally { ObjectFinallyHandler(); }
}

/// <summary>
/// Startup, run after all signals are initialised. The link is marked idle and the queue emptied.
/// MODULEENABLEDLY and READYTOPOLL stay 0, so nothing is sent or polled until MODULEENABLE goes
/// high.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
    SplusExecutionContext __context__ = SplusFunctionMainStartCode();
    
        
        __context__.SourceCodeLine = 1277;
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 1279;
        DEVICECONNECTEDFB  .Value = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 1281;
        IREADY = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 1282;
        INEXTSEND = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 1283;
        INEXTSTORE = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 1285;
        Functions.SetArray( SQUEUE , "") ; 
        __context__.SourceCodeLine = 1287;
        // The HTTPS delegate, base URL and bearer header are set up only in REST mode. IP and
        // APITOKEN are read once here, so later changes to them are not picked up.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  .Value == "REST API" ))  ) ) 
            { 
            __context__.SourceCodeLine = 1289;
            HTTPSOBJ.SimplHttpsClientResponse  = SIMPLHTTPSCLIENTRESPONSEHANDLER; 
            __context__.SourceCodeLine = 1290;
            _URL  .UpdateValue ( "https://" + IP  + "/api/v1/"  ) ; 
            __context__.SourceCodeLine = 1291;
            _HEADERS  .UpdateValue ( "Authorization: Bearer " + APITOKEN  ) ; 
            __context__.SourceCodeLine = 1292;
            RESPONSE_CONTENT  .UpdateValue ( ""  ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__; 
    }
    
/// <summary>
/// Allocates every string with a fixed capacity and registers each signal under its slot index.
/// Arrays get one extra entry so the code can index from 1.
/// </summary>
public override void LogosSplusInitialize()
    {
    _SplusNVRAM = new SplusNVRAM( this );
    
    // Eleven entries: camera IDs 0 to 10, of which 1 to 10 are published.
    CAMERAID  = new ushort[ 11 ];
    LASTCOMMAND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
    SLINES  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 500, this );
    STEMPCOMMAND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
    MCOMMAND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
    STEMPSEND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
    SFIRMVERSION  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
    SMAC  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 17, this );
    SIP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 15, this );
    SFIRMMEM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
    SSUBNETMEM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 15, this );
    SGATEWAYMEM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 15, this );
    SMAJOR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
    SMINOR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
    SBUILD  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 3, this );
    SSERIALLMEM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 25, this );
    SFRIENDLYNAMEMEM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 27, this );
    SUSBRESOLUTIONMEM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 25, this );
    SHDMIRESOLUTIONMEM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 25, this );
    SAUDIOSWITCHMODEMEM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 15, this );
    _URL  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
    _HEADERS  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
    _CONTENT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4096, this );
    RESPONSE_CONTENT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4096, this );
    // Twenty-one queue slots of 1024 characters each; slot 0 is unused.
    SQUEUE  = new CrestronString[ 21 ];
    for( uint i = 0; i < 21; i++ )
        SQUEUE [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
    GENERALINFO  = new CrestronString[ 14 ];
    for( uint i = 0; i < 14; i++ )
        GENERALINFO [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 25, this );
    CONFIGURATIONINFO  = new CrestronString[ 12 ];
    for( uint i = 0; i < 12; i++ )
        CONFIGURATIONINFO [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 25, this );
    VIDEOINFO  = new CrestronString[ 5 ];
    for( uint i = 0; i < 5; i++ )
        VIDEOINFO [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 500, this );
    GENERALTOKEN  = new CrestronString[ 14 ];
    for( uint i = 0; i < 14; i++ )
        GENERALTOKEN [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 25, this );
    CONFIGURATIONTOKEN  = new CrestronString[ 12 ];
    for( uint i = 0; i < 12; i++ )
        CONFIGURATIONTOKEN [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 25, this );
    VIDEOTOKEN  = new CrestronString[ 5 ];
    for( uint i = 0; i < 5; i++ )
        VIDEOTOKEN [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 25, this );
    TCPCLIENT = new SplusTcpClient( 4096, this );
    
    MODULEENABLE = new DigitalInput( MODULEENABLE__DigitalInput__, this );
    m_DigitalInputList.Add( MODULEENABLE__DigitalInput__, MODULEENABLE );
    
    PANLEFT = new DigitalInput( PANLEFT__DigitalInput__, this );
    m_DigitalInputList.Add( PANLEFT__DigitalInput__, PANLEFT );
    
    PANRIGHT = new DigitalInput( PANRIGHT__DigitalInput__, this );
    m_DigitalInputList.Add( PANRIGHT__DigitalInput__, PANRIGHT );
    
    TILTUP = new DigitalInput( TILTUP__DigitalInput__, this );
    m_DigitalInputList.Add( TILTUP__DigitalInput__, TILTUP );
    
    TILTDOWN = new DigitalInput( TILTDOWN__DigitalInput__, this );
    m_DigitalInputList.Add( TILTDOWN__DigitalInput__, TILTDOWN );
    
    ZOOMIN = new DigitalInput( ZOOMIN__DigitalInput__, this );
    m_DigitalInputList.Add( ZOOMIN__DigitalInput__, ZOOMIN );
    
    ZOOMOUT = new DigitalInput( ZOOMOUT__DigitalInput__, this );
    m_DigitalInputList.Add( ZOOMOUT__DigitalInput__, ZOOMOUT );
    
    FACTORYRESET = new DigitalInput( FACTORYRESET__DigitalInput__, this );
    m_DigitalInputList.Add( FACTORYRESET__DigitalInput__, FACTORYRESET );
    
    REBOOT = new DigitalInput( REBOOT__DigitalInput__, this );
    m_DigitalInputList.Add( REBOOT__DigitalInput__, REBOOT );
    
    GETVERSION = new DigitalInput( GETVERSION__DigitalInput__, this );
    m_DigitalInputList.Add( GETVERSION__DigitalInput__, GETVERSION );
    
    GETSTATUS = new DigitalInput( GETSTATUS__DigitalInput__, this );
    m_DigitalInputList.Add( GETSTATUS__DigitalInput__, GETSTATUS );
    
    POLLINGENABLE = new DigitalInput( POLLINGENABLE__DigitalInput__, this );
    m_DigitalInputList.Add( POLLINGENABLE__DigitalInput__, POLLINGENABLE );
    
    DEBUGENABLE = new DigitalInput( DEBUGENABLE__DigitalInput__, this );
    m_DigitalInputList.Add( DEBUGENABLE__DigitalInput__, DEBUGENABLE );
    
    CAMERASELECT = new AnalogInput( CAMERASELECT__AnalogSerialInput__, this );
    m_AnalogInputList.Add( CAMERASELECT__AnalogSerialInput__, CAMERASELECT );
    
    AUDIOMODE = new AnalogInput( AUDIOMODE__AnalogSerialInput__, this );
    m_AnalogInputList.Add( AUDIOMODE__AnalogSerialInput__, AUDIOMODE );
    
    RECALLPRESET = new AnalogInput( RECALLPRESET__AnalogSerialInput__, this );
    m_AnalogInputList.Add( RECALLPRESET__AnalogSerialInput__, RECALLPRESET );
    
    SAVEPRESET = new AnalogInput( SAVEPRESET__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SAVEPRESET__AnalogSerialInput__, SAVEPRESET );
    
    DEVICECONNECTEDFB = new DigitalOutput( DEVICECONNECTEDFB__DigitalOutput__, this );
    m_DigitalOutputList.Add( DEVICECONNECTEDFB__DigitalOutput__, DEVICECONNECTEDFB );
    
    ALLOWSTANDBYMODEFB = new DigitalOutput( ALLOWSTANDBYMODEFB__DigitalOutput__, this );
    m_DigitalOutputList.Add( ALLOWSTANDBYMODEFB__DigitalOutput__, ALLOWSTANDBYMODEFB );
    
    ENABLEAECINTERFACEFB = new DigitalOutput( ENABLEAECINTERFACEFB__DigitalOutput__, this );
    m_DigitalOutputList.Add( ENABLEAECINTERFACEFB__DigitalOutput__, ENABLEAECINTERFACEFB );
    
    ENABLECDCNCMFB = new DigitalOutput( ENABLECDCNCMFB__DigitalOutput__, this );
    m_DigitalOutputList.Add( ENABLECDCNCMFB__DigitalOutput__, ENABLECDCNCMFB );
    
    ENABLEUACINFB = new DigitalOutput( ENABLEUACINFB__DigitalOutput__, this );
    m_DigitalOutputList.Add( ENABLEUACINFB__DigitalOutput__, ENABLEUACINFB );
    
    ENABLEUACOUTFB = new DigitalOutput( ENABLEUACOUTFB__DigitalOutput__, this );
    m_DigitalOutputList.Add( ENABLEUACOUTFB__DigitalOutput__, ENABLEUACOUTFB );
    
    // The InOutArray is filled at 1 to 10 to match the camera ID loops, with signal indices
    // counting from the base constant.
    CONFIGUREDCAMERAIDFB = new InOutArray<DigitalOutput>( 10, this );
    for( uint i = 0; i < 10; i++ )
    {
        CONFIGUREDCAMERAIDFB[i+1] = new DigitalOutput( CONFIGUREDCAMERAIDFB__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( CONFIGUREDCAMERAIDFB__DigitalOutput__ + i, CONFIGUREDCAMERAIDFB[i+1] );
    }
    
    CAMERASELECTFB = new AnalogOutput( CAMERASELECTFB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( CAMERASELECTFB__AnalogSerialOutput__, CAMERASELECTFB );
    
    DEVICETEMPERATUREFB = new AnalogOutput( DEVICETEMPERATUREFB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( DEVICETEMPERATUREFB__AnalogSerialOutput__, DEVICETEMPERATUREFB );
    
    FIRMWAREVERSION = new StringOutput( FIRMWAREVERSION__AnalogSerialOutput__, this );
    m_StringOutputList.Add( FIRMWAREVERSION__AnalogSerialOutput__, FIRMWAREVERSION );
    
    SERIALNUMBERFB = new StringOutput( SERIALNUMBERFB__AnalogSerialOutput__, this );
    m_StringOutputList.Add( SERIALNUMBERFB__AnalogSerialOutput__, SERIALNUMBERFB );
    
    IPADDRESS = new StringOutput( IPADDRESS__AnalogSerialOutput__, this );
    m_StringOutputList.Add( IPADDRESS__AnalogSerialOutput__, IPADDRESS );
    
    IPSUBNETMASK = new StringOutput( IPSUBNETMASK__AnalogSerialOutput__, this );
    m_StringOutputList.Add( IPSUBNETMASK__AnalogSerialOutput__, IPSUBNETMASK );
    
    IPGATEWAY = new StringOutput( IPGATEWAY__AnalogSerialOutput__, this );
    m_StringOutputList.Add( IPGATEWAY__AnalogSerialOutput__, IPGATEWAY );
    
    MACADDRESS = new StringOutput( MACADDRESS__AnalogSerialOutput__, this );
    m_StringOutputList.Add( MACADDRESS__AnalogSerialOutput__, MACADDRESS );
    
    FRIENDLYNAME = new StringOutput( FRIENDLYNAME__AnalogSerialOutput__, this );
    m_StringOutputList.Add( FRIENDLYNAME__AnalogSerialOutput__, FRIENDLYNAME );
    
    AUDIOMODEFB = new StringOutput( AUDIOMODEFB__AnalogSerialOutput__, this );
    m_StringOutputList.Add( AUDIOMODEFB__AnalogSerialOutput__, AUDIOMODEFB );
    
    HDMIOUTRESOLUTIONFB = new StringOutput( HDMIOUTRESOLUTIONFB__AnalogSerialOutput__, this );
    m_StringOutputList.Add( HDMIOUTRESOLUTIONFB__AnalogSerialOutput__, HDMIOUTRESOLUTIONFB );
    
    USBRESOLUTIONFB = new StringOutput( USBRESOLUTIONFB__AnalogSerialOutput__, this );
    m_StringOutputList.Add( USBRESOLUTIONFB__AnalogSerialOutput__, USBRESOLUTIONFB );
    
    TXOUT__DOLLAR__ = new StringOutput( TXOUT__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( TXOUT__DOLLAR____AnalogSerialOutput__, TXOUT__DOLLAR__ );
    
    // Receive buffer of 65534 characters that RXIN__DOLLAR___OnChange_0 drains line by line.
    RXIN__DOLLAR__ = new BufferInput( RXIN__DOLLAR____AnalogSerialInput__, 65534, this );
    m_StringInputList.Add( RXIN__DOLLAR____AnalogSerialInput__, RXIN__DOLLAR__ );
    
    COMMMODE = new StringParameter( COMMMODE__Parameter__, this );
    m_ParameterList.Add( COMMMODE__Parameter__, COMMMODE );
    
    IP = new StringParameter( IP__Parameter__, this );
    m_ParameterList.Add( IP__Parameter__, IP );
    
    APITOKEN = new StringParameter( APITOKEN__Parameter__, this );
    m_ParameterList.Add( APITOKEN__Parameter__, APITOKEN );
    
    // The wait callbacks are bound here. CreateWait looks them up by the name passed alongside, so
    // names and delegates must stay paired.
    WTIMEOUT_Callback = new WaitFunction( WTIMEOUT_CallbackFn );
    POLLDELAY_Callback = new WaitFunction( POLLDELAY_CallbackFn );
    __SPLS_TMPVAR__WAITLABEL_0___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_0___CallbackFn );
    
    // OnDigitalPush handlers run on rising edges only. The motion inputs and MODULEENABLE use
    // OnDigitalChange, so they also see the release or disable edge.
    RXIN__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RXIN__DOLLAR___OnChange_0, false ) );
    POLLINGENABLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLLINGENABLE_OnPush_1, false ) );
    REBOOT.OnDigitalPush.Add( new InputChangeHandlerWrapper( REBOOT_OnPush_2, false ) );
    FACTORYRESET.OnDigitalPush.Add( new InputChangeHandlerWrapper( FACTORYRESET_OnPush_3, false ) );
    GETVERSION.OnDigitalPush.Add( new InputChangeHandlerWrapper( GETVERSION_OnPush_4, false ) );
    GETSTATUS.OnDigitalPush.Add( new InputChangeHandlerWrapper( GETSTATUS_OnPush_5, false ) );
    CAMERASELECT.OnAnalogChange.Add( new InputChangeHandlerWrapper( CAMERASELECT_OnChange_6, false ) );
    AUDIOMODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( AUDIOMODE_OnChange_7, false ) );
    RECALLPRESET.OnAnalogChange.Add( new InputChangeHandlerWrapper( RECALLPRESET_OnChange_8, false ) );
    SAVEPRESET.OnAnalogChange.Add( new InputChangeHandlerWrapper( SAVEPRESET_OnChange_9, false ) );
    PANLEFT.OnDigitalChange.Add( new InputChangeHandlerWrapper( PANLEFT_OnChange_10, false ) );
    PANRIGHT.OnDigitalChange.Add( new InputChangeHandlerWrapper( PANRIGHT_OnChange_11, false ) );
    TILTUP.OnDigitalChange.Add( new InputChangeHandlerWrapper( TILTUP_OnChange_12, false ) );
    TILTDOWN.OnDigitalChange.Add( new InputChangeHandlerWrapper( TILTDOWN_OnChange_13, false ) );
    ZOOMIN.OnDigitalChange.Add( new InputChangeHandlerWrapper( ZOOMIN_OnChange_14, false ) );
    ZOOMOUT.OnDigitalChange.Add( new InputChangeHandlerWrapper( ZOOMOUT_OnChange_15, false ) );
    MODULEENABLE.OnDigitalChange.Add( new InputChangeHandlerWrapper( MODULEENABLE_OnChange_16, false ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
    }
    
    /// <summary>
    /// Creates the HTTPS client whose response delegate FunctionMain attaches in REST mode.
    /// </summary>
    public override void LogosSimplSharpInitialize()
        {
        HTTPSOBJ  = new HttpsUtility . Symbols . SimplHttpsClient ( ) ; 
        
        }
        
    public UserModuleClass_MELROVIA ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise.
    /// </summary>
    public int IsNull(object obj){ if (obj == null) return 1; else return 0; }
    
    
    /// <summary>
    /// Declares no fields, so the module keeps nothing in non-volatile memory and every cache
    /// starts empty when the program starts.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Wraps CEvent so Reset, Set and Wait report their results as 1 or 0 instead of bool.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Wraps CMutex the same way: WaitForMutex reports 1 or 0.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}

}
}
