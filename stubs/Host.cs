// Stand-ins for the game, Unity, UNET, Wwise, BepInEx and R2API that host the plugin.
using System;
using R2API.Networking.Interfaces;
using UnityEngine;
using UnityEngine.Networking;
using Hooks = On.RoR2.CharacterSpeech.CharacterSpeechController;
using Speech = RoR2.CharacterSpeech.CharacterSpeechController;

namespace UnityEngine {
  /// <summary>
  /// Only a null reference converts to false here, unlike Unity, whose Object also converts to
  /// false once it has been destroyed.
  /// </summary>
  public class Object { public static implicit operator bool(Object exists) => exists != null; }
  public class GameObject : Object { public string name; }
  public class MonoBehaviour : Object {
    public GameObject gameObject;
    public MonoBehaviour() { this.gameObject = new GameObject { name = this.GetType().Name }; }
  }
  public static class Debug { public static void LogError(object message) => Console.WriteLine(message); }
}
namespace UnityEngine.Networking {
  public static class NetworkServer { public static bool active; }
  // A read out of order fails its cast.
  public class NetworkReader : System.Collections.Generic.Queue<object> {
    public string ReadString() => (string)this.Dequeue();
    public GameObject ReadGameObject() => (GameObject)this.Dequeue();
  }
  public class NetworkWriter : NetworkReader { public void Write(object value) => this.Enqueue(value); }
}
public static class AkSoundEngine {
  /// <summary>
  /// Posting prints the event and object name and returns nothing, unlike Wwise, which plays the
  /// event and returns a playing ID.
  /// </summary>
  public static void PostEvent(string eventName, GameObject gameObject) =>
      Console.WriteLine($"PostEvent {eventName} on {gameObject.name}");
}
namespace BepInEx {
  public class BaseUnityPlugin : MonoBehaviour {}
  public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) {} }
  public class BepInDependency : Attribute {
    public enum DependencyFlags { HardDependency }
    public BepInDependency(string guid, DependencyFlags flags) {}
  }
}
namespace R2API { public static class SoundAPI {} }
namespace R2API.Utils {
  public class R2APISubmoduleDependency : Attribute { public R2APISubmoduleDependency(params string[] submodules) {} }
}
namespace R2API.Networking.Interfaces {
  public interface ISerializableObject {
    void Serialize(NetworkWriter writer);
    void Deserialize(NetworkReader reader);
  }
  public interface INetMessage : ISerializableObject { void OnReceived(); }
}
namespace R2API.Networking {
  public enum NetworkDestination { Clients }
  public static class NetworkingAPI {
    // Send makes each message from its own type.
    public static void RegisterMessageType<T>() where T : INetMessage, new() {}
    // This host is its own client.
    public static void Send(this INetMessage message, NetworkDestination destination) {
      var writer = new NetworkWriter();
      message.Serialize(writer);
      var received = (INetMessage)Activator.CreateInstance(message.GetType());
      received.Deserialize(writer);
      received.OnReceived();
    }
  }
}
namespace RoR2 { public class CharacterBody : MonoBehaviour {} }
namespace RoR2.CharacterSpeech {
  public class CharacterSpeechController : MonoBehaviour {
    public CharacterBody currentCharacterBody;
    public struct SpeechInfo { public string token; }
    // A set hook gets the original as orig.
    public void SpeakNow(ref SpeechInfo info) {
      if (Hooks.SpeakNow != null) Hooks.SpeakNow(Say, this, ref info);
      else Say(this, ref info);
    }
    static void Say(Speech self, ref SpeechInfo info) => Console.WriteLine($"Say {info.token}");
  }
}
namespace On.RoR2.CharacterSpeech {
  public static class CharacterSpeechController {
    public delegate void orig_SpeakNow(Speech self, ref Speech.SpeechInfo info);
    public delegate void hook_SpeakNow(orig_SpeakNow orig, Speech self, ref Speech.SpeechInfo info);
    public static hook_SpeakNow SpeakNow;
  }
}
