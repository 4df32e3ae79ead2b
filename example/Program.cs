// The host's part, as the engine and a loaded scene do it: builds a small scene from the project's
// own components through the stand-in engine in stubs/, steps it frame by frame and prints it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var battleBox = new GameObject("BattleBox");
var assets = new GameObject("Assets");
assets.SetActive(false);
var scorch = new GameObject("Scorch");
scorch.transform.parent = assets.transform;

// Objects wake once their fields are set, as after scene loading.
var typer = new GameObject("Typer");
typer.SetActive(false);
var text = typer.AddComponent<Text>();
var autoTyper = typer.AddComponent<AutoTyper>();
autoTyper.textBox = text;
autoTyper.word = "Incoming!";
autoTyper.startDelay = 0.1f;
autoTyper.letterPause = 0.05f;
typer.SetActive(true);

var bolt = new GameObject("Bolt");
bolt.SetActive(false);
var boltControl = bolt.AddComponent<BoltControl>();
boltControl.startPos = new Vector3(-2, 0, 0);
boltControl.targetPos = new Vector3(2, 0, 0);
boltControl.Movement = BoltControl.MovementType.SlerpControl;
boltControl.arc = 0.5f;
boltControl.go = true;
var scorcher = bolt.AddComponent<ScorchController>();
scorcher.scorch = scorch;
scorcher.scorch_min = 2;
scorcher.scorch_max = 3;
bolt.SetActive(true);

for (int frame = 1; frame <= 125; frame++)
{
	Scene.Step(0.02f);
	if (frame % 10 == 0)
		Console.WriteLine("t=" + Time.time.ToString("0.00") + " s  text: \"" + text.text + "\"  bolt: "
			+ (bolt ? bolt.transform.position.ToString() : "gone") + "  scorches: " + battleBox.transform.Cast<Transform>().Count());
}
