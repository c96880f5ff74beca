/*
 * Declares the protobuf schema for a tuning profile in C#: three enums, an Annotation message with
 * two enum-valued fields, and a FidelityParams message with an int32 level and a Shadows enum.
 * DevTuningforkReflection builds one FileDescriptor from embedded Base64 descriptor bytes and
 * binds it to these CLR types. Each message's Descriptor property indexes into that shared
 * descriptor's MessageTypes. Both messages follow the same pattern: WriteTo and CalculateSize
 * handle only fields that are non-zero, MergeFrom reads tag by tag and skips unknown fields, and
 * Equals, GetHashCode and Clone work over exactly the two fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Android.PerformanceTuner {

  /// <summary>Holder for reflection information generated from dev_tuningfork.proto</summary>
  public static class DevTuningforkReflection {
    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of any static member of this class, so the Descriptor getter
    /// returns the built descriptor.
    /// </summary>
    static DevTuningforkReflection() {
      // string.Concat joins the Base64 pieces before decoding, so they must stay in order and
      // unaltered. The decoded bytes are the schema that the descriptor call below parses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRkZXZfdHVuaW5nZm9yay5wcm90byJQCgpBbm5vdGF0aW9uEiQKDWxvYWRp",
            "bmdfc3RhdGUYASABKA4yDS5Mb2FkaW5nU3RhdGUSHAoFc2NlbmUYAiABKA4y",
            "DS5Mb2FkaW5nU3RhdGUiOgoORmlkZWxpdHlQYXJhbXMSDQoFbGV2ZWwYASAB",
            "KAUSGQoHU2hhZG93cxgCIAEoDjIILlNoYWRvd3MqYAoMTG9hZGluZ1N0YXRl",
            "EhgKFExPQURJTkdTVEFURV9JTlZBTElEEAASHAoYTE9BRElOR1NUQVRFX05P",
            "VF9MT0FESU5HEAESGAoUTE9BRElOR1NUQVRFX0xPQURJTkcQAiqZAQoFU2Nl",
            "bmUSEQoNU0NFTkVfSU5WQUxJRBAAEh4KGlNDRU5FX0FTU0VUU19TQ0VORVNM",
            "T0FESU5HEAESHwobU0NFTkVfQVNTRVRTX1NDRU5FU1RVVE9SSUFMEAISGwoX",
            "U0NFTkVfQVNTRVRTX1NDRU5FU0dBTUUQAxIfChtTQ0VORV9BU1NFVFNfU0NF",
            "TkVTU05PV19NQVAQBCpWCgdTaGFkb3dzEhMKD1NIQURPV1NfSU5WQUxJRBAA",
            "Eg4KClNIQURPV1NfTk8QARIQCgxTSEFET1dTX0hBUkQQAhIUChBTSEFET1dT",
            "X0hBUkRTT0ZUEANCIqoCH0dvb2dsZS5BbmRyb2lkLlBlcmZvcm1hbmNlVHVu",
            "ZXJiBnByb3RvMw=="));
      // The empty array means the schema imports no other files. The first type array lists the
      // three enums. Each message entry pairs a class with its parser and with its CLR property
      // names in field order; the three nulls mean no oneofs, nested enums or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Google.Android.PerformanceTuner.LoadingState), typeof(global::Google.Android.PerformanceTuner.Scene), typeof(global::Google.Android.PerformanceTuner.Shadows), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Android.PerformanceTuner.Annotation), global::Google.Android.PerformanceTuner.Annotation.Parser, new[]{ "LoadingState", "Scene" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Android.PerformanceTuner.FidelityParams), global::Google.Android.PerformanceTuner.FidelityParams.Parser, new[]{ "Level", "Shadows" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Enums
  /// <summary>
  /// Zero is the proto3 default for each enum here, so Invalid is what an absent field reads as,
  /// and WriteTo never emits it. OriginalName keeps the schema name, which reflection and JSON
  /// formatting use.
  /// </summary>
  public enum LoadingState {
    [pbr::OriginalName("LOADINGSTATE_INVALID")] Invalid = 0,
    [pbr::OriginalName("LOADINGSTATE_NOT_LOADING")] NotLoading = 1,
    [pbr::OriginalName("LOADINGSTATE_LOADING")] Loading = 2,
  }

  public enum Scene {
    [pbr::OriginalName("SCENE_INVALID")] Invalid = 0,
    [pbr::OriginalName("SCENE_ASSETS_SCENESLOADING")] AssetsScenesloading = 1,
    [pbr::OriginalName("SCENE_ASSETS_SCENESTUTORIAL")] AssetsScenestutorial = 2,
    [pbr::OriginalName("SCENE_ASSETS_SCENESGAME")] AssetsScenesgame = 3,
    [pbr::OriginalName("SCENE_ASSETS_SCENESSNOW_MAP")] AssetsScenessnowMap = 4,
  }

  public enum Shadows {
    [pbr::OriginalName("SHADOWS_INVALID")] Invalid = 0,
    [pbr::OriginalName("SHADOWS_NO")] No = 1,
    [pbr::OriginalName("SHADOWS_HARD")] Hard = 2,
    [pbr::OriginalName("SHADOWS_HARDSOFT")] Hardsoft = 3,
  }

  #endregion

  #region Messages
  /// <summary>
  /// Holds two varint-encoded enum fields, numbered 1 and 2. Its whole state is the two private
  /// backing fields.
  /// </summary>
  public sealed class Annotation : pb::IMessage<Annotation> {
    private static readonly pb::MessageParser<Annotation> _parser = new pb::MessageParser<Annotation>(() => new Annotation());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Annotation> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Google.Android.PerformanceTuner.DevTuningforkReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Annotation() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Annotation(Annotation other) : this() {
      loadingState_ = other.loadingState_;
      scene_ = other.scene_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Annotation Clone() {
      return new Annotation(this);
    }

    /// <summary>Field number for the "loading_state" field.</summary>
    public const int LoadingStateFieldNumber = 1;
    private global::Google.Android.PerformanceTuner.LoadingState loadingState_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Android.PerformanceTuner.LoadingState LoadingState {
      get { return loadingState_; }
      set {
        loadingState_ = value;
      }
    }

    /// <summary>Field number for the "scene" field.</summary>
    public const int SceneFieldNumber = 2;
    private global::Google.Android.PerformanceTuner.LoadingState scene_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Android.PerformanceTuner.LoadingState Scene {
      get { return scene_; }
      set {
        scene_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Annotation);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Annotation other) {
      // After the null and same-reference checks, equality is field by field, so separately built
      // messages with equal values compare equal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LoadingState != other.LoadingState) return false;
      if (Scene != other.Scene) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-zero field, so a default message hashes to 1. A field at
      // 0 contributes nothing, just as it is not serialized.
      int hash = 1;
      if (LoadingState != 0) hash ^= LoadingState.GetHashCode();
      if (Scene != 0) hash ^= Scene.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Builds JSON text from the descriptor. Default-valued fields are left out, so an empty
      // message prints as an empty object.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 with wire type 0 (1 << 3 | 0), and tag 16 is field 2 with wire type 0.
      // Zero fields are skipped entirely, so an all-default message writes no bytes.
      if (LoadingState != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) LoadingState);
      }
      if (Scene != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Scene);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each present field costs one tag byte plus its varint; a value of 2 takes 1 + 1 = 2 bytes,
      // and a negative enum value takes 1 + 10. This must agree with WriteTo field for field,
      // since the library sizes output from it.
      if (LoadingState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LoadingState);
      }
      if (Scene != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Scene);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Annotation other) {
      // A null source is ignored. Only non-zero source fields overwrite, so a merge can set a
      // field but never clear it back to 0.
      if (other == null) {
        return;
      }
      if (other.LoadingState != 0) {
        LoadingState = other.LoadingState;
      }
      if (other.Scene != 0) {
        Scene = other.Scene;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. Any other tag, including field 1
      // or 2 sent with a different wire type, falls to default and is skipped, so extra fields do
      // not stop parsing.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // The cast keeps whatever int ReadEnum returns, even one matching no named member. If
            // a field repeats in the input, the last occurrence wins.
            loadingState_ = (global::Google.Android.PerformanceTuner.LoadingState) input.ReadEnum();
            break;
          }
          case 16: {
            scene_ = (global::Google.Android.PerformanceTuner.LoadingState) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Fidelity parameters that are downloaded from the server.
  /// </summary>
  public sealed class FidelityParams : pb::IMessage<FidelityParams> {
    /// <summary>
    /// Same layout as Annotation: field 1 is a plain int32 level and field 2 a Shadows enum, both
    /// varint-encoded. The shared parser creates an empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<FidelityParams> _parser = new pb::MessageParser<FidelityParams>(() => new FidelityParams());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FidelityParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Google.Android.PerformanceTuner.DevTuningforkReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FidelityParams() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FidelityParams(FidelityParams other) : this() {
      level_ = other.level_;
      shadows_ = other.shadows_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FidelityParams Clone() {
      return new FidelityParams(this);
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 1;
    private int level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "Shadows" field.</summary>
    public const int ShadowsFieldNumber = 2;
    private global::Google.Android.PerformanceTuner.Shadows shadows_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Android.PerformanceTuner.Shadows Shadows {
      get { return shadows_; }
      set {
        shadows_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FidelityParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FidelityParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Level != other.Level) return false;
      if (Shadows != other.Shadows) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Shadows != 0) hash ^= Shadows.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Level 5 writes tag byte 8, then 5, for two bytes. A negative level is sign-extended to a
      // ten-byte varint.
      if (Level != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Level);
      }
      if (Shadows != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Shadows);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Level != 0) {
        // Example: Level = 300 needs a two-byte varint, so 1 + 2 = 3 bytes. Shadows = Hardsoft (3)
        // adds 1 + 1, for a total of 5.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Shadows != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Shadows);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FidelityParams other) {
      if (other == null) {
        return;
      }
      // As in Annotation, zero in the source means not set, so a merge cannot lower Level to 0 or
      // reset Shadows to Invalid.
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Shadows != 0) {
        Shadows = other.Shadows;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Level = input.ReadInt32();
            break;
          }
          case 16: {
            shadows_ = (global::Google.Android.PerformanceTuner.Shadows) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
