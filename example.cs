#:project src/TalviLin.csproj
// The host's part: load the plugin on a server where one speaker with a body says each argument.
using RoR2;
using RoR2.CharacterSpeech;
using TalviLin;
using UnityEngine.Networking;

var plugin = new TalviLinPlugin();
plugin.Awake();
plugin.OnEnable();
NetworkServer.active = true;
var speaker = new CharacterSpeechController { currentCharacterBody = new CharacterBody() };
foreach (var token in args) {
  var info = new CharacterSpeechController.SpeechInfo { token = token };
  speaker.SpeakNow(ref info);
}
plugin.OnDisable();
