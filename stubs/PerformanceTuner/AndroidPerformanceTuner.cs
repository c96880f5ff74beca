// Stand-in for the Android Performance Tuner plug-in. Its native library and telemetry server
// are not rebuilt: Start reports the tuner running, and the fidelity parameters are serialised
// with protobuf as the native library would receive them and kept. Nothing is uploaded, so
// onReceiveUploadLog is never called.
using System;
using Google.Protobuf;

namespace Google.Android.PerformanceTuner
{
    public enum ErrorCode { Ok }

    public class UploadRequest
    {
        public string name;
    }

    public class AndroidPerformanceTuner<TFidelity, TAnnotation>
        where TFidelity : class, IMessage<TFidelity>, new()
        where TAnnotation : class, IMessage<TAnnotation>, new()
    {
        public Action<UploadRequest> onReceiveUploadLog;
        public bool Started { get; private set; }
        /// <summary>The serialised fidelity parameters last given.</summary>
        public byte[] FidelityParameters { get; private set; }

        public ErrorCode Start()
        {
            Started = true;
            return ErrorCode.Ok;
        }

        public ErrorCode SetFidelityParameters(TFidelity fidelityParameters)
        {
            FidelityParameters = fidelityParameters.ToByteArray();
            return ErrorCode.Ok;
        }
    }
}
