using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The real scene from player/, built afresh with PlayerPrefs cleared and a fixed seed, driven
/// through the stand-in's typed commands as a player would.
/// </summary>
public sealed class Game : IDisposable
{
	public readonly StringWriter Output = new StringWriter();

	public Game()
	{
		Player.Reset();
		PlayerPrefs.DeleteAll();
		ExternalInterfaceHandler.Instance.AnswerVideos(false);
		Player.BuildScene(Scene.Build);
		Player.Frame();
	}

	/// <summary>
	/// Runs the typed commands in order and returns what `show` prints afterwards.
	/// </summary>
	public string Do(params string[] pLines)
	{
		foreach (string tLine in pLines)
		{
			Player.Execute(tLine, Output);
		}
		return Player.Show();
	}

	public void Dispose()
	{
		Assert.Empty(Player.Exceptions);
	}
}
