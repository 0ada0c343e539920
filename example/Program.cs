using System;
using Crestron.Logos.SplusObjects;
using UserModule_VALMERA;

namespace VALMERAExample
{
    /// <summary>
    /// Plays the SIMPL program's part: gives the module its parameters, drives ENABLE and TX$ from typed
    /// lines and prints what the module sends on TO_SWT_MOD$.
    /// Run as: dotnet run --project example -- zone baudrate databits parity stopbits
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            UserModuleClass_VALMERA module = new UserModuleClass_VALMERA("VALMERA", "1", CrestronStringEncoding.eEncodingASCII);
            module.LogosSplusInitialize();
            module.LogosSimplSharpInitialize();
            ((UShortParameter)module.m_ParameterList[10]).Value = ushort.Parse(args[0]);
            for (uint i = 1; i <= 4; i++)
            {
                ((StringParameter)module.m_ParameterList[10 + i]).Value = args[i];
            }
            module.m_StringOutputList[0].Sent += text => Console.WriteLine("TO_SWT_MOD$ " + text.Replace("\r", "\\r").Replace("\n", "\\n"));
            module.FunctionMain(null);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line == "ENABLE 1" || line == "ENABLE 0")
                {
                    module.m_DigitalInputList[0].Value = (ushort)(line == "ENABLE 1" ? 1 : 0);
                }
                else if (line.StartsWith("TX$ "))
                {
                    module.m_StringInputList[0].Receive(line.Substring(4));
                }
                else
                {
                    Console.Error.WriteLine("skipped, not ENABLE 1, ENABLE 0 or TX$ <text>: " + line);
                }
            }
        }
    }
}
