using UnityEngine;
using Xunit;

// The scripts and the engine's stand-in keep static state, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a fresh scene through the example's host, as the start does, and types its commands.
public abstract class SceneTest
{
	protected Host host = new Host();

	protected sensorScript sensor { get { return host.sensor; } }

	protected void Load(string argument)
	{
		// A fresh start of the game begins with the partner standing.
		sensorScript.lovedOnePlace = 1;
		host.Load(argument);
	}

	protected string Run(params string[] lines)
	{
		string output = "";
		foreach (string line in lines)
			output = host.Run(line);
		return output;
	}

	protected static Transform Get(string name)
	{
		return GameObject.Find(name)?.transform;
	}
}
