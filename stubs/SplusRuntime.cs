// A plain stand-in for the control system's SIMPL+ runtime, which is part of the control processor
// and is served by no registry here. It is written from the module's own calls and holds only what
// they use. The host side (a SIMPL program, here the example or a test) reaches the module's signals
// by the numbers under which LogosSplusInitialize registers them in the four signal lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly ManualResetEvent handle = new ManualResetEvent(false);

        public void Close()
        {
            handle.Close();
        }

        public bool Reset()
        {
            return handle.Reset();
        }

        public bool Set()
        {
            return handle.Set();
        }

        public bool Wait(int timeOutInMs)
        {
            return handle.WaitOne(timeOutInMs);
        }
    }

    public class CMutex
    {
        private readonly Mutex mutex = new Mutex();

        public void Close()
        {
            mutex.Close();
        }

        public void ReleaseMutex()
        {
            mutex.ReleaseMutex();
        }

        public bool WaitForMutex()
        {
            return mutex.WaitOne();
        }
    }
}

namespace Crestron.Logos.SplusLibrary
{
    using Crestron.Logos.SplusObjects;

    public static class Functions
    {
        public static void ClearBuffer(BufferInput buffer)
        {
            buffer.Text = "";
        }

        public static bool TestForTrue(int value)
        {
            return value != 0;
        }
    }
}

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    public class SignalEventArgs
    {
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> handler;

        // The flag is taken as the module passes it; nothing here depends on it.
        public InputChangeHandlerWrapper(Func<object, object> handler, bool flag)
        {
            this.handler = handler;
        }

        internal void Invoke()
        {
            handler(new SignalEventArgs());
        }
    }

    public class DigitalInput
    {
        private ushort level;
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint number, SplusObject owner)
        {
        }

        // Set by the host; a rising edge (0 to non-zero) runs the push handlers.
        public ushort Value
        {
            get { return level; }
            set
            {
                bool rising = level == 0 && value != 0;
                level = value;
                if (rising)
                {
                    OnDigitalPush.ForEach(handler => handler.Invoke());
                }
            }
        }
    }

    public class BufferInput
    {
        private readonly int length;
        internal string Text = "";
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public BufferInput(uint number, int length, SplusObject owner)
        {
            this.length = length;
        }

        // Text from the host is appended up to the buffer's length, then the change handlers run.
        public void Receive(string text)
        {
            Text = (Text + text).Substring(0, Math.Min(Text.Length + text.Length, length));
            OnSerialChange.ForEach(handler => handler.Invoke());
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class StringOutput
    {
        // The host hooks this to receive each string the module sends.
        public event Action<string> Sent;

        public StringOutput(uint number, SplusObject owner)
        {
        }

        internal void Send(string text)
        {
            Sent?.Invoke(text);
        }
    }

    public class CrestronString
    {
        private readonly int length;
        private string text = "";

        public CrestronString(CrestronStringEncoding encoding, int length, SplusObject owner)
        {
            this.length = length;
        }

        internal void Store(string value)
        {
            text = value.Substring(0, Math.Min(value.Length, length));
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class UShortParameter
    {
        public ushort Value;

        public UShortParameter(uint number, SplusObject owner)
        {
        }
    }

    public class StringParameter
    {
        public string Value = "";

        public StringParameter(uint number, SplusObject owner)
        {
        }

        public override string ToString()
        {
            return Value;
        }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int index, bool first, bool second)
        {
        }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject owner)
        {
        }

        // The module keeps nothing in non-volatile memory, so there is nothing to list.
        public void PopulateCustomAttributeList(bool value)
        {
        }
    }

    public class SocketInfo
    {
        public bool ResolveHostName;

        public SocketInfo(int count, SplusObject owner)
        {
        }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }

    public abstract class SplusObject
    {
        public readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public readonly Dictionary<uint, BufferInput> m_StringInputList = new Dictionary<uint, BufferInput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public readonly Dictionary<uint, object> m_ParameterList = new Dictionary<uint, object>();
        public SplusStructureBase NVRAM;

        public SplusObject(string instanceName, string referenceID, CrestronStringEncoding encoding)
        {
        }

        public abstract object FunctionMain(object obj);

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs e)
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return new SplusExecutionContext();
        }

        // The host runs FunctionMain only after it has given the parameters, so there is no wait.
        protected void WaitForInitializationComplete()
        {
        }

        protected void ObjectCatchHandler(Exception e)
        {
            Console.Error.WriteLine(e);
        }

        protected void ObjectFinallyHandler(SignalEventArgs e)
        {
        }

        protected void ObjectFinallyHandler()
        {
        }

        protected void MakeString(StringOutput output, string format, params object[] args)
        {
            output.Send(string.Format(CultureInfo.InvariantCulture, format, args));
        }

        protected void MakeString(CrestronString destination, string format, params object[] args)
        {
            destination.Store(string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
