/*
 * On the server, hooks character speech: after the normal speech runs, any token containing
 * "BROTHER" spoken by a controller with a live body is sent to clients together with that body's
 * GameObject. Clients then post the token as a sound event on that object. The message type is
 * registered in Awake, and the hook is added in OnEnable and removed in OnDisable.
 */
using BepInEx;
using R2API;
using R2API.Networking;
using R2API.Networking.Interfaces;
using R2API.Utils;
using RoR2.CharacterSpeech;
using UnityEngine;
using UnityEngine.Networking;

namespace TalviLin {
  /// <summary>
  /// Serialize and Deserialize must keep the same field order, target then tokenName, or the reader
  /// misreads the stream.
  /// </summary>
  public class TalviLinNetworkMessage : INetMessage, ISerializableObject {
    public string tokenName;

    public GameObject target;

    public void Deserialize(NetworkReader reader) {
      this.target = reader.ReadGameObject();
      this.tokenName = reader.ReadString();
    }

    public void OnReceived() {
      // The check uses Unity's object truthiness, which is false for a destroyed or
      // unresolved GameObject, not only null.
      if (this.target) {
        // The speech token itself is used as the sound event name.
        AkSoundEngine.PostEvent(this.tokenName, this.target);
      } else {
        UnityEngine.Debug.LogError("[TalviLinPlugin]: Could not locate target of NetworkMessage");
      }
    }

    public void Serialize(NetworkWriter writer) {
      writer.Write(this.target);
      writer.Write(this.tokenName);
    }
  }


  [
      BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency),

      BepInPlugin("lanveVio.TalviLin", "TalviLin", "1.0.1"),

      R2APISubmoduleDependency(nameof(SoundAPI), nameof(NetworkingAPI)),
  ]
  public class TalviLinPlugin : BaseUnityPlugin {
    public void Awake() {
      NetworkingAPI.RegisterMessageType<TalviLinNetworkMessage>();
    }

    public void OnEnable() {
      On.RoR2.CharacterSpeech.CharacterSpeechController.SpeakNow += this
                                            .CharacterSpeechControllerSpeakNow;
    }

    public void OnDisable() {
      On.RoR2.CharacterSpeech.CharacterSpeechController.SpeakNow -= this
                                            .CharacterSpeechControllerSpeakNow;
    }

    private void
    CharacterSpeechControllerSpeakNow(
        On.RoR2.CharacterSpeech.CharacterSpeechController.orig_SpeakNow orig,
        CharacterSpeechController self,
        ref CharacterSpeechController.SpeechInfo speechInfo) {
      // The original speech runs first, so this hook adds to it rather than replacing it.
      orig(self, ref speechInfo);

      // Only the server sends the message; clients return here after their own speech.
      if (!NetworkServer.active) {
        return;
      }

      if (!self.currentCharacterBody) {
        return;
      }

      // Contains is ordinal and case-sensitive, so a token containing "brother" in lower case is
      // skipped.
      if (!speechInfo.token.Contains("BROTHER")) {
        return;
      }

      new TalviLinNetworkMessage() {
        tokenName = speechInfo.token,
        target    = self.currentCharacterBody.gameObject,
      }.Send(NetworkDestination.Clients);
    }
  }
}
