using System.Collections.Generic;
using UnityEngine;

/// <summary>A level. (Being written.)</summary>
public class LevelScene : ExampleScene
{
	private readonly string name;

	public GameflowControllersBase gameflow;

	public LevelScene(string name)
	{
		this.name = name;
	}

	public override string Name { get { return name; } }

	public override MonoBehaviour Script { get { return gameflow; } }

	public override IEnumerable<MonoBehaviour> Buttons { get { return new MonoBehaviour[] { gameflow }; } }

	public override void Build()
	{
		GameObject scene = root(Name);
		gameflow = add<GameflowControllersBase>(scene.transform, "GameflowController");
		activate(scene);
	}
}
