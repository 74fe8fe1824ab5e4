/*
 * Builds a number from digit presses, one digit at a time, and publishes it both as text and as an
 * analog value. Each digit handler appends its character to the shared VALUE buffer and then calls
 * UPDATEVALUE. UPDATEVALUE pushes the whole buffer to the string output and its parsed integer to
 * the analog output. A rising edge on CLEAR or a falling edge on CLEAR_LOW empties the buffer and
 * republishes, so the analog output falls back to 999. LogosSplusInitialize must run before any of
 * this, because it creates the buffer, every signal and the handler bindings.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_KEYPADTOSTRING
{
    /// <summary>
    /// One module instance holds one entry buffer. Every handler reads and writes the same VALUE
    /// field, so the order in which pushes arrive is the order of the digits in the result.
    /// </summary>
    public class UserModuleClass_KEYPADTOSTRING : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Input indices run from 0 to 11. Each one is both the signal's constructor index and its
        /// key in m_DigitalInputList, so any change must be made to both uses in
        /// LogosSplusInitialize.
        /// </summary>
        const uint KEY1__DigitalInput__ = 0;
        const uint KEY2__DigitalInput__ = 1;
        const uint KEY3__DigitalInput__ = 2;
        const uint KEY4__DigitalInput__ = 3;
        const uint KEY5__DigitalInput__ = 4;
        const uint KEY6__DigitalInput__ = 5;
        const uint KEY7__DigitalInput__ = 6;
        const uint KEY8__DigitalInput__ = 7;
        const uint KEY9__DigitalInput__ = 8;
        const uint KEY0__DigitalInput__ = 9;
        const uint CLEAR__DigitalInput__ = 10;
        const uint CLEAR_LOW__DigitalInput__ = 11;
        /// <summary>
        /// Output indices are kept in separate lists by type. NUMBER is index 0 in
        /// m_AnalogOutputList and NUMBER$ is index 1 in m_StringOutputList.
        /// </summary>
        const uint NUMBER__AnalogSerialOutput__ = 0;
        const uint NUMBER__DOLLAR____AnalogSerialOutput__ = 1;
        
        DigitalInput KEY1;
        DigitalInput KEY2;
        DigitalInput KEY3;
        DigitalInput KEY4;
        DigitalInput KEY5;
        DigitalInput KEY6;
        DigitalInput KEY7;
        DigitalInput KEY8;
        DigitalInput KEY9;
        DigitalInput KEY0;
        DigitalInput CLEAR;
        DigitalInput CLEAR_LOW;
        AnalogOutput NUMBER;
        StringOutput NUMBER__DOLLAR__;
        
        /// <summary>
        /// Holds the digits typed so far, in press order, as ASCII text. It is created in
        /// LogosSplusInitialize with a capacity of 10 and is null until that method runs.
        /// </summary>
        private CrestronString VALUE;
        /// <summary>
        /// Every handler calls this right after changing VALUE, so both outputs always reflect the
        /// buffer as it stands after the latest press.
        /// </summary>
        private void UPDATEVALUE (  SplusExecutionContext __context__ ) 
            { 
            __context__.SourceCodeLine = 14;
            // The string goes out unchanged and keeps leading zeros. After pressing 0, 0 and 7 it
            // shows "007", while the analog value is 7.
            NUMBER__DOLLAR__  .UpdateValue ( VALUE  ) ; 
            __context__.SourceCodeLine = 15;
            // Atoi is reached only for a non-empty buffer. An empty one takes the else branch and
            // never gets parsed.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VALUE != "" ))  ) ) 
                { 
                __context__.SourceCodeLine = 16;
                // Worked example: pressing 1 then 2 makes VALUE "12", Atoi returns 12, and NUMBER
                // becomes 12. The cast to ushort means the analog output holds a value from 0 to
                // 65535.
                NUMBER  .Value = (ushort) ( Functions.Atoi( VALUE ) ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 18;
                // 999 marks an empty buffer. A typed 999 gives the same analog value, so only the
                // string output, empty versus "999", tells the two apart.
                NUMBER  .Value = (ushort) ( 999 ) ; 
                } 
            
            
            } 
            
        /// <summary>
        /// The digit handlers all follow one pattern: cast the event info, start an execution
        /// context, append the digit to VALUE, then publish through UPDATEVALUE. The append has to
        /// come first, or the outputs would show the previous entry.
        /// </summary>
        object KEY1_OnPush_0 ( Object __EventInfo__ )

            { 
            // Any exception is passed to ObjectCatchHandler instead of leaving the handler.
            // ObjectFinallyHandler then runs with the same event info, whether the handler
            // succeeded or failed.
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                // The SourceCodeLine assignments only record a position on the context. They don't
                // change VALUE or the outputs.
                __context__.SourceCodeLine = 24;
                // Digits are appended at the right end, so the first digit pressed becomes the
                // most significant: 1 then 2 gives "12", not "21".
                VALUE  .UpdateValue ( VALUE + "1"  ) ; 
                __context__.SourceCodeLine = 25;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            // The handler returns this module instance whatever happened inside the try block.
            return this;
            
            } 
            
        /// <summary>
        /// Works like KEY1_OnPush_0 but appends "2". Pressing KEY1 and then KEY2 gives 12 on the
        /// analog output.
        /// </summary>
        object KEY2_OnPush_1 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 29;
                VALUE  .UpdateValue ( VALUE + "2"  ) ; 
                __context__.SourceCodeLine = 30;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// Works like the other digit handlers and appends "3".
        /// </summary>
        object KEY3_OnPush_2 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 34;
                VALUE  .UpdateValue ( VALUE + "3"  ) ; 
                __context__.SourceCodeLine = 35;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// Works like the other digit handlers and appends "4".
        /// </summary>
        object KEY4_OnPush_3 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 39;
                VALUE  .UpdateValue ( VALUE + "4"  ) ; 
                __context__.SourceCodeLine = 40;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// Works like the other digit handlers and appends "5".
        /// </summary>
        object KEY5_OnPush_4 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 44;
                VALUE  .UpdateValue ( VALUE + "5"  ) ; 
                __context__.SourceCodeLine = 45;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// Works like the other digit handlers and appends "6".
        /// </summary>
        object KEY6_OnPush_5 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 49;
                VALUE  .UpdateValue ( VALUE + "6"  ) ; 
                __context__.SourceCodeLine = 50;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// Works like the other digit handlers and appends "7".
        /// </summary>
        object KEY7_OnPush_6 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 54;
                VALUE  .UpdateValue ( VALUE + "7"  ) ; 
                __context__.SourceCodeLine = 55;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// Works like the other digit handlers and appends "8".
        /// </summary>
        object KEY8_OnPush_7 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 59;
                VALUE  .UpdateValue ( VALUE + "8"  ) ; 
                __context__.SourceCodeLine = 60;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// Works like the other digit handlers and appends "9". Pressing it three times from empty
        /// gives 999, the same analog value an empty buffer produces.
        /// </summary>
        object KEY9_OnPush_8 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 64;
                VALUE  .UpdateValue ( VALUE + "9"  ) ; 
                __context__.SourceCodeLine = 65;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// KEY0 appends "0" like any other digit. A leading zero therefore stays in the string
        /// output but drops out of the analog value.
        /// </summary>
        object KEY0_OnPush_9 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 69;
                VALUE  .UpdateValue ( VALUE + "0"  ) ; 
                __context__.SourceCodeLine = 70;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// The rising-edge clear empties VALUE and then republishes, so the string output becomes
        /// empty and the analog output becomes 999.
        /// </summary>
        object CLEAR_OnPush_10 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 74;
                VALUE  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 75;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// Does the same clear as CLEAR_OnPush_10 but is bound to OnDigitalRelease, so it fires
        /// when CLEAR_LOW goes from high to low rather than when it is pushed.
        /// </summary>
        object CLEAR_LOW_OnRelease_11 ( Object __EventInfo__ )

            { 
            try
            {
                SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                __context__.SourceCodeLine = 79;
                VALUE  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 80;
                UPDATEVALUE (  __context__  ) ; 
                
            }
            catch(System.Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
            } 
            
        /// <summary>
        /// The order of steps here matters. Each signal is created before its handler is added,
        /// because a call such as KEY1.OnDigitalPush needs KEY1 to exist, and VALUE is created
        /// before any handler can append to it.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            // Creates an ASCII buffer with a capacity of 10. No UPDATEVALUE call follows, so the
            // outputs are not set here; they change only on the first digit or clear.
            VALUE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
            
            // Each input is created with its index and then registered in m_DigitalInputList under
            // that same index.
            KEY1 = new DigitalInput( KEY1__DigitalInput__, this );
            m_DigitalInputList.Add( KEY1__DigitalInput__, KEY1 );
            
            KEY2 = new DigitalInput( KEY2__DigitalInput__, this );
            m_DigitalInputList.Add( KEY2__DigitalInput__, KEY2 );
            
            KEY3 = new DigitalInput( KEY3__DigitalInput__, this );
            m_DigitalInputList.Add( KEY3__DigitalInput__, KEY3 );
            
            KEY4 = new DigitalInput( KEY4__DigitalInput__, this );
            m_DigitalInputList.Add( KEY4__DigitalInput__, KEY4 );
            
            KEY5 = new DigitalInput( KEY5__DigitalInput__, this );
            m_DigitalInputList.Add( KEY5__DigitalInput__, KEY5 );
            
            KEY6 = new DigitalInput( KEY6__DigitalInput__, this );
            m_DigitalInputList.Add( KEY6__DigitalInput__, KEY6 );
            
            KEY7 = new DigitalInput( KEY7__DigitalInput__, this );
            m_DigitalInputList.Add( KEY7__DigitalInput__, KEY7 );
            
            KEY8 = new DigitalInput( KEY8__DigitalInput__, this );
            m_DigitalInputList.Add( KEY8__DigitalInput__, KEY8 );
            
            KEY9 = new DigitalInput( KEY9__DigitalInput__, this );
            m_DigitalInputList.Add( KEY9__DigitalInput__, KEY9 );
            
            KEY0 = new DigitalInput( KEY0__DigitalInput__, this );
            m_DigitalInputList.Add( KEY0__DigitalInput__, KEY0 );
            
            CLEAR = new DigitalInput( CLEAR__DigitalInput__, this );
            m_DigitalInputList.Add( CLEAR__DigitalInput__, CLEAR );
            
            CLEAR_LOW = new DigitalInput( CLEAR_LOW__DigitalInput__, this );
            m_DigitalInputList.Add( CLEAR_LOW__DigitalInput__, CLEAR_LOW );
            
            // Each output goes into the list for its type: the analog output into
            // m_AnalogOutputList and the string output into m_StringOutputList.
            NUMBER = new AnalogOutput( NUMBER__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( NUMBER__AnalogSerialOutput__, NUMBER );
            
            NUMBER__DOLLAR__ = new StringOutput( NUMBER__DOLLAR____AnalogSerialOutput__, this );
            m_StringOutputList.Add( NUMBER__DOLLAR____AnalogSerialOutput__, NUMBER__DOLLAR__ );
            
            
            // The ten digit inputs and CLEAR react when pushed; CLEAR_LOW is the only input bound
            // to release.
            KEY1.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY1_OnPush_0, false ) );
            KEY2.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY2_OnPush_1, false ) );
            KEY3.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY3_OnPush_2, false ) );
            KEY4.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY4_OnPush_3, false ) );
            KEY5.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY5_OnPush_4, false ) );
            KEY6.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY6_OnPush_5, false ) );
            KEY7.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY7_OnPush_6, false ) );
            KEY8.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY8_OnPush_7, false ) );
            KEY9.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY9_OnPush_8, false ) );
            KEY0.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY0_OnPush_9, false ) );
            CLEAR.OnDigitalPush.Add( new InputChangeHandlerWrapper( CLEAR_OnPush_10, false ) );
            CLEAR_LOW.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CLEAR_LOW_OnRelease_11, false ) );
            
            // The NVRAM structure is populated and then published through NVRAM. SplusNVRAM
            // declares no fields, and VALUE is a plain field of the module rather than part of
            // that structure.
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
        }
        
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        /// <summary>
        /// Passes the instance name, reference ID and encoding to the base class. All signal setup
        /// is left to LogosSplusInitialize.
        /// </summary>
        public UserModuleClass_KEYPADTOSTRING ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        
        
        
        SplusNVRAM _SplusNVRAM = null;

/// <summary>
/// Returns 1 when obj is null and 0 otherwise, because Convert.ToInt32 maps true to 1 and false to
/// 0.
/// </summary>
public int IsNull( object obj )
{

	return (System.Convert.ToInt32(obj == null));

}


/// <summary>
/// An empty structure: it has only a constructor, which hands the owning module to the base.
/// </summary>
[Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    

    
    
    
    }
    

 /// <summary>
 /// Wraps CEvent so that Reset, Set and Wait report a true result as 1 and a false result as 0
 /// instead of a bool. Wait passes its timeout in milliseconds straight to the base.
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
       /// Applies the same bool-to-int wrapping to CMutex. WaitForMutex returns 1 when
       /// base.WaitForMutex returns true and 0 otherwise, while Close and ReleaseMutex simply
       /// forward to the base.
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
