using System.Collections.Generic;
using UnityEngine;

/// <summary>The level picker. (Being written.)</summary>
public class ChooseLevelScene : ExampleScene
{
	public ChooseLevelController controller;

	public override string Name { get { return SceneManager.chooseLevel; } }

	public override MonoBehaviour Script { get { return controller; } }

	public override IEnumerable<MonoBehaviour> Buttons { get { return new MonoBehaviour[] { controller }; } }

	public override void Build()
	{
		GameObject scene = root(Name);
		controller = add<ChooseLevelController>(scene.transform, "ChooseLevelController");
		wire(controller);
		activate(scene);
	}
}
