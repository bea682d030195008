using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and empty PlayerPrefs.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
	}

	protected static string Printed(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}
