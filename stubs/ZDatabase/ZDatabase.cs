// Stand-in for the ZDatabase save plug-in (ZDatabase, ZMonoSingleton<T>): typed values kept in memory and written,
// as JSON, to ZDatabase.json in ZDatabase.Folder; read back on first use. Plain classes: nothing to do per frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public class ZMonoSingleton<T> where T : ZMonoSingleton<T>, new()
{
	static T made;
	public static T instance => made ??= new T();
	protected static void Forget() => made = null;
}

public class ZDatabase : ZMonoSingleton<ZDatabase>
{
	public static string Folder = Environment.GetEnvironmentVariable("POOPRIDE_SAVE") ?? "save";
	readonly Dictionary<string, object> fields = new Dictionary<string, object>();
	static string FilePath => Path.Combine(Folder, "ZDatabase.json");

	public ZDatabase()
	{
		if (!File.Exists(FilePath)) return;
		foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
			fields[kv.Key] = kv.Value.ValueKind switch
			{
				JsonValueKind.String => kv.Value.GetString(),
				JsonValueKind.Number => kv.Value.GetInt32(),
				_ => (object)kv.Value.GetBoolean(),
			};
	}

	// the next use reads the store again, from the folder set now (tests switch folders with it)
	public static void Reload() => Forget();

	public void WriteEnc(string key, int value) => Write(key, value);
	public void WriteEnc(string key, bool value) => Write(key, value);
	public void WriteEnc(string key, string value) => Write(key, value);
	public int ReadEncInt(string key, int defaultValue) => fields.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
	public bool ReadEncBool(string key, bool defaultValue) => fields.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
	public string ReadEncString(string key, string defaultValue = "") => fields.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

	public void RemoveAllFields()
	{
		fields.Clear();
		Save();
	}

	void Write(string key, object value)
	{
		fields[key] = value;
		Save();
	}

	void Save()
	{
		Directory.CreateDirectory(Folder);
		File.WriteAllText(FilePath, JsonSerializer.Serialize(fields, new JsonSerializerOptions { WriteIndented = true }));
	}
}
