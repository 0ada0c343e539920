/*
 * Drives the VALMERA module through the stub runtime's signal lists, as a SIMPL program would, and
 * checks each frame it sends on output 0. Each test gets a fresh module that has already been
 * started, so every expected list begins with the startup settings frame.
 */
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using UserModule_VALMERA;
using Xunit;

namespace VALMERATests
{
    public class VALMERATests
    {
        private const string Settings = "RS232para3[9600,8,N,1]\r";
        private readonly List<string> sent = new List<string>();
        private readonly UserModuleClass_VALMERA module = new UserModuleClass_VALMERA("VALMERA", "1", CrestronStringEncoding.eEncodingASCII);

        // Joins the module as the host does, by its signal numbers, and starts it with zone 3, 9600, 8, N, 1.
        public VALMERATests()
        {
            // Registers the signals under their numbers, so this must come before any list lookup
            // below.
            module.LogosSplusInitialize();
            ((UShortParameter)module.m_ParameterList[10]).Value = 3;
            ((StringParameter)module.m_ParameterList[11]).Value = "9600";
            ((StringParameter)module.m_ParameterList[12]).Value = "8";
            ((StringParameter)module.m_ParameterList[13]).Value = "N";
            ((StringParameter)module.m_ParameterList[14]).Value = "1";
            module.m_StringOutputList[0].Sent += sent.Add;
            // Runs after the parameters are set and the handler is hooked, so the startup frame
            // carries zone 3 and lands in sent.
            module.FunctionMain(null);
        }

        private ushort Enable
        {
            set { module.m_DigitalInputList[0].Value = value; }
        }

        private void Tx(string text)
        {
            module.m_StringInputList[0].Receive(text);
        }

        [Fact]
        public void StartupSendsTheSettingsFrameOnce()
        {
            Assert.Equal(new[] { Settings }, sent);
        }

        [Fact]
        public void EachRisingEdgeOfEnableSendsTheSettingsAgainAndReleaseSendsNothing()
        {
            Enable = 1;
            Enable = 0;
            Enable = 1;
            // Only the two rises from 0 send a frame, so there are three frames counting startup.
            Assert.Equal(new[] { Settings, Settings, Settings }, sent);
        }

        [Fact]
        public void TextWhileEnabledIsForwardedOnceInAZoneFrame()
        {
            Enable = 1;
            Tx("PWR ON");
            Tx("x");
            // Receive appends to any text still held, so the lone x shows the buffer was emptied
            // after PWR ON.
            Assert.Equal(new[] { Settings, Settings, "RS232zone3[PWR ON]\r", "RS232zone3[x]\r" }, sent);
        }

        [Fact]
        public void TextWhileDisabledIsDroppedAndNeverSentLater()
        {
            Tx("lost");
            Enable = 1;
            Tx("x");
            // Expecting x rather than lostx shows the text sent while disabled was not kept.
            Assert.Equal(new[] { Settings, Settings, "RS232zone3[x]\r" }, sent);
        }
    }
}
