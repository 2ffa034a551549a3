using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One launch of the game through the example's scene, in a folder of its own. The statics of the
/// scripts and of the stand-ins start anew, as in a new process.
/// </summary>
public sealed class Launch : IDisposable
{
	public readonly string Dir = Directory.CreateTempSubdirectory("game").FullName;
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// The statics as they stand before any launch; a launch puts them back, with new objects of
	/// the same kind in place of the lists and tables.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> start = typeof(playlist).Assembly.GetTypes()
		.Concat(typeof(GameObject).Assembly.GetTypes())
		.Where(t => !t.IsGenericTypeDefinition && !t.IsDefined(typeof(CompilerGeneratedAttribute)))
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	public Launch(string save = null, string setting = null, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		foreach (KeyValuePair<FieldInfo, object> f in start)
			f.Key.SetValue(null, f.Value == null || f.Value is string || f.Key.FieldType.IsValueType ? f.Value : Activator.CreateInstance(f.Value.GetType(), true));
		string repo = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(repo, "Assets")))
			repo = Path.GetDirectoryName(repo);
		Directory.CreateDirectory(Data);
		foreach (string png in Directory.GetFiles(Path.Combine(repo, "Assets", "Resources"), "*.png"))
			File.Copy(png, Path.Combine(Dir, "Resources", Path.GetFileName(png)));
		if (save != null)
			File.WriteAllText(Data + "MyText.txt", save);
		if (setting != null)
			File.WriteAllText(Data + "Setting.txt", setting);
		Application.dataPath = Dir;
		Application.persistentDataPath = platform == RuntimePlatform.IPhonePlayer ? Directory.CreateDirectory(Dir + "/Documents").FullName : Dir;
		Application.platform = platform;
		Console.SetOut(output);
		Example.Boot();
	}

	public string Data => Dir + "/Resources/GameData/";
	public string Save => File.ReadAllText(Data + "MyText.txt").Trim();
	public string Setting => File.ReadAllText(Data + "Setting.txt").Trim();
	public string Log => output.ToString();

	/// <summary>
	/// Each command as typed into the example, each followed by one frame.
	/// </summary>
	public void Send(params string[] commands)
	{
		foreach (string command in commands)
			Example.Run(command);
	}

	public void Wait(float seconds) => Engine.Run(seconds);
	public bool Shown(string name) => GameObject.Find(name) != null;
	public string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	public string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite?.name;
	public string Texture(int button) => GameObject.Find("p" + button + "button").GetComponent<EasyButton>().NormalTexture.name;

	/// <summary>
	/// Starts the game and waits until input opens; the notes are those that the debug label shows.
	/// </summary>
	public string[] Start()
	{
		Send("Canvas.RunStartButton");
		string[] notes = Text("debug").Split('-');
		Wait(notes.Length * 0.5f + 3);
		return notes;
	}

	public void Tap(string note) => Send("Main Camera." + note);
	public static string Other(string note) => note == "Do" ? "Ri" : "Do";
	public static string[] Sounds(string log) => log.Split('\n').Where(l => l.StartsWith("Sound: ")).Select(l => l.Substring(7)).ToArray();

	public void Dispose()
	{
		Console.SetOut(console);
		foreach (string setting in new[] { "ADS_RESULT", "VUNGLE_AVAILABLE", "GAMECENTER_PLAYER", "WECHAT_ACCOUNT" })
			Environment.SetEnvironmentVariable(setting, null);
		Directory.Delete(Dir, true);
	}
}
