/*
 * Sends text from the TX$ input to the TO_SWT_MOD$ output, framed with a zone number. While ENABLE
 * is high, each change on TX$ is wrapped as RS232zone<zone>[text] plus a carriage return and sent.
 * TX$ is emptied after every change, whether or not the text was sent. The port settings line
 * RS232para<zone>[baud,data,parity,stop] is sent once from FunctionMain and again on each rising
 * edge of ENABLE. LogosSplusInitialize must run first, because it creates every signal and
 * parameter, registers them under their index constants and attaches both handlers.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_VALMERA
{
    /// <summary>
    /// All work happens in the two event handlers and in FunctionMain. Each wraps its body so that
    /// exceptions go to ObjectCatchHandler and ObjectFinallyHandler runs afterwards.
    /// </summary>
    public class UserModuleClass_VALMERA : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        private const uint ENABLE__DigitalInput__ = 0;
        DigitalInput ENABLE;
        private const uint TX__DOLLAR____AnalogSerialInput__ = 0;
        private const uint TO_SWT_MOD___DOLLAR____AnalogSerialOutput__ = 0;
        StringOutput TO_SWT_MOD___DOLLAR__;
        
        /// <summary>
        /// Parameter indexes run from 10 to 14. The three signals all use index 0, each in its own
        /// list.
        /// </summary>
        private const uint ZONE__Parameter__ = 10;
        private const uint BAUDRATE__Parameter__ = 11;
        private const uint DATABITS__Parameter__ = 12;
        private const uint PARITY__Parameter__ = 13;
        private const uint STOPBITS__Parameter__ = 14;
        UShortParameter ZONE;
        StringParameter BAUDRATE;
        StringParameter DATABITS;
        StringParameter PARITY;
        StringParameter STOPBITS;
        CrestronString SLAST__DOLLAR__;
        CrestronString SJUNK__DOLLAR__;
        BufferInput TX__DOLLAR__;
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Runs on each rising edge of ENABLE. It first drops any text left in TX$, then resends
        /// the port settings.
        /// </summary>
        object ENABLE_OnPush_0(Object __EventInfo__)
        
            { 
            SignalEventArgs e = (SignalEventArgs)__EventInfo__;
            
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(e);
                __context__.SourceCodeLine = 71;
                Functions.ClearBuffer ( TX__DOLLAR__ ) ; 
                __context__.SourceCodeLine = 72;
                // Example: ZONE 3, BAUDRATE 9600, DATABITS 8, PARITY N and STOPBITS 1 give
                // RS232para3[9600,8,N,1] followed by a carriage return. ZONE is cast to short, so
                // values above 32767 print as negative numbers; for example, 40000 becomes -25536.
                MakeString ( TO_SWT_MOD___DOLLAR__ , "RS232para{0:d}[{1},{2},{3},{4}]\r", (short)( ZONE  .Value ), BAUDRATE, DATABITS, PARITY, STOPBITS) ; 
                
            }
            catch(Exception ex) { ObjectCatchHandler(ex); }
            finally { ObjectFinallyHandler( e ); }
            return this;
            
        }
        
        /// <summary>
        /// Runs whenever TX$ receives text, and treats the whole buffer as one message.
        /// </summary>
        object TX__DOLLAR___OnChange_1(Object __EventInfo__)
        
            { 
            SignalEventArgs e = (SignalEventArgs)__EventInfo__;
            
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(e);
                __context__.SourceCodeLine = 77;
                if ( Functions.TestForTrue  ( ( ENABLE  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 79;
                    // SLAST$ keeps a copy of the framed message ending in \r\r\n, held to 256
                    // characters.
                    MakeString ( SLAST__DOLLAR__ , "RS232zone{0:d}[{1}]\r\r\n", (short)( ZONE  .Value ), TX__DOLLAR__) ; 
                    __context__.SourceCodeLine = 80;
                    // Example: ZONE 3 with TX$ holding PWR ON sends RS232zone3[PWR ON] with a
                    // single carriage return.
                    MakeString ( TO_SWT_MOD___DOLLAR__ , "RS232zone{0:d}[{1}]\r", (short)( ZONE  .Value ), TX__DOLLAR__) ; 
                    __context__.SourceCodeLine = 81;
                    // Clearing after sending keeps the next change from sending this text again.
                    Functions.ClearBuffer ( TX__DOLLAR__ ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 84;
                    // Text received while ENABLE is low is thrown away, not held until ENABLE
                    // rises.
                    Functions.ClearBuffer ( TX__DOLLAR__ ) ; 
                    } 
                
                
            }
            catch(Exception ex) { ObjectCatchHandler(ex); }
            finally { ObjectFinallyHandler( e ); }
            return this;
            
        }
        
    public override Object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            __context__.SourceCodeLine = 90;
            // Waits for initialization to complete before the parameters are read for the settings
            // line.
            WaitForInitializationComplete ( ) ; 
            __context__.SourceCodeLine = 91;
            MakeString ( TO_SWT_MOD___DOLLAR__ , "RS232para{0:d}[{1},{2},{3},{4}]\r", (short)( ZONE  .Value ), BAUDRATE, DATABITS, PARITY, STOPBITS) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
    }
    
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, as an integer flag rather than a bool.
    /// </summary>
    public int IsNull ( object obj )
        { 
        return (obj == null) ? 1 : 0;
        }
    
    /// <summary>
    /// Turns the bool results of the platform event into 1 or 0. The mutex wrapper below does the
    /// same.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
     }
     
     /// <summary>
     /// The non-volatile structure declares no fields.
     /// </summary>
     [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ){}
        
    }
    
    /// <summary>
    /// Creates each signal and parameter and adds it to its list under its index constant. The
    /// handlers are attached only after ENABLE and TX$ exist.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        
        _SplusNVRAM = new SplusNVRAM( this );
        
        SLAST__DOLLAR__  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
        SJUNK__DOLLAR__  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
        ENABLE = new Crestron.Logos.SplusObjects.DigitalInput( ENABLE__DigitalInput__, this );
        m_DigitalInputList.Add( ENABLE__DigitalInput__, ENABLE );
        
        TO_SWT_MOD___DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( TO_SWT_MOD___DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TO_SWT_MOD___DOLLAR____AnalogSerialOutput__, TO_SWT_MOD___DOLLAR__ );
        
        // TX$ buffers up to 256 characters between changes.
        TX__DOLLAR__ = new Crestron.Logos.SplusObjects.BufferInput( TX__DOLLAR____AnalogSerialInput__, 256, this );
        m_StringInputList.Add( TX__DOLLAR____AnalogSerialInput__, TX__DOLLAR__ );
        
        ZONE = new Crestron.Logos.SplusObjects.UShortParameter( ZONE__Parameter__, this );
        m_ParameterList.Add( ZONE__Parameter__, ZONE );
        
        BAUDRATE = new Crestron.Logos.SplusObjects.StringParameter( BAUDRATE__Parameter__, this );
        m_ParameterList.Add( BAUDRATE__Parameter__, BAUDRATE );
        
        DATABITS = new Crestron.Logos.SplusObjects.StringParameter( DATABITS__Parameter__, this );
        m_ParameterList.Add( DATABITS__Parameter__, DATABITS );
        
        PARITY = new Crestron.Logos.SplusObjects.StringParameter( PARITY__Parameter__, this );
        m_ParameterList.Add( PARITY__Parameter__, PARITY );
        
        STOPBITS = new Crestron.Logos.SplusObjects.StringParameter( STOPBITS__Parameter__, this );
        m_ParameterList.Add( STOPBITS__Parameter__, STOPBITS );
        
        
        ENABLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( ENABLE_OnPush_0, false ) );
        TX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( TX__DOLLAR___OnChange_1, false ) ); 
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // Hands the NVRAM structure to the base class.
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and encoding unchanged to the base SplusObject.
    /// </summary>
    public UserModuleClass_VALMERA ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    
}
}
