// Stand-in for the Everyplay video-recording plug-in: no recorder here; it keeps the recording state and the
// video's metadata, and the sharing screen prints.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Everyplay
{
	static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();
	static bool recording, recorded, singleCoreOff, lowMemory; // the device settings kept; no recorder reads them here

	public static bool IsSupported() => true;
	public static bool IsRecordingSupported() => true;
	public static void SetDisableSingleCoreDevices(bool value) => singleCoreOff = value;
	public static void SetLowMemoryDevice(bool value) => lowMemory = value;
	public static bool IsRecording() => recording;

	public static void StartRecording()
	{
		metadata.Clear();
		recording = true;
	}

	public static void StopRecording()
	{
		recorded |= recording;
		recording = false;
	}

	public static void SetMetadata(string key, object value) => metadata[key] = value;

	public static void ShowSharingModal() => Engine.Output(recorded
		? "Everyplay: share video " + string.Join(", ", metadata.Select(kv => kv.Key + "=" + kv.Value))
		: "Everyplay: no video recorded");
}
