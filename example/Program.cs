// Plays the host's part: the mod loader loads the mod, the game places one piston and plays frames.
// Arguments: the slider value, hold or toggle, and the key string (1 held, 0 not, a frame each).
using System;
using PistonOptions;
using UnityEngine;

YourMod mod = new YourMod();
Console.WriteLine(mod.DisplayName + " " + mod.Version + " by " + mod.Author);
mod.OnLoad();

GameObject piston = new GameObject();
ConfigurableJoint joint = piston.AddComponent<ConfigurableJoint>();
MyBlockInfo info = piston.AddComponent<MyBlockInfo>();
info.sliderValue = float.Parse(args[0]);
info.toggleModeEnabled = args[1] == "toggle";
info.key1 = KeyCode.Space;
piston.AddComponent<SliderCompress>();

while (piston.GetComponent<SliderCompress>() != null)
{
    Engine.Frame(0.1f);
}
Console.WriteLine(info.sliderName);

foreach (char key in args[2])
{
    Engine.Frame(0.1f, key == '1' ? info.key1 : KeyCode.None);
    Console.WriteLine(joint.targetPosition.x);
}
