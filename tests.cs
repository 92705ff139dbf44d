/*
 * Each case runs the plugin through Awake, OnEnable and OnDisable around one spoken line and
 * compares all console text with the expected string, which holds a sound event named after the
 * token only for BROTHER with an active server and a body.
 */
#:package xunit.v3@3.2.2
#:project src/TalviLin.csproj
using System;
using System.IO;
using RoR2;
using RoR2.CharacterSpeech;
using TalviLin;
using UnityEngine.Networking;
using Xunit;

public class TalviLinPluginTests {
  private readonly StringWriter output = new StringWriter();

  /// <summary>
  /// xUnit builds a new instance for each case, so each case gets its own writer.
  /// </summary>
  public TalviLinPluginTests() { Console.SetOut(this.output); }

  [Theory]
  [InlineData("BROTHER", true, true, "Say BROTHER\nPostEvent BROTHER on CharacterBody\n")]
  [InlineData("BROTHER", false, true, "Say BROTHER\n")]
  [InlineData("BROTHER", true, false, "Say BROTHER\n")]
  [InlineData("HERETIC", true, true, "Say HERETIC\n")]
  public void SpeechIsBroadcast(string token, bool server, bool body, string expected) {
    var plugin = new TalviLinPlugin();
    plugin.Awake();
    plugin.OnEnable();
    NetworkServer.active = server;
    var speaker = new CharacterSpeechController { currentCharacterBody = body ? new CharacterBody() : null };
    var info = new CharacterSpeechController.SpeechInfo { token = token };
    speaker.SpeakNow(ref info);
    plugin.OnDisable();
    Assert.Equal(expected, this.output.ToString());
  }
}
