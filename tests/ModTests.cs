/*
 * Checks the mod against the static stub world. Loading puts a loader component on a holder object
 * found by name, and unloading takes it away. After some seconds of clock the stock piston part is
 * swapped for the modded one. The key then drives the joint's target.
 */
using System.Linq;
using PistonOptions;
using UnityEngine;
using Xunit;

// One class, so its tests never run side by side in the one static world.
public class ModTests
{
    private readonly YourMod Mod = new YourMod();

    public ModTests()
    {
        // xUnit builds a new instance for each test, so every test starts with an empty world, a
        // zero clock and no held keys. Without this, objects left by one test would be found by
        // the next.
        Engine.Reset();
    }

    private static GameObject Piston(float sliderValue, bool toggle)
    {
        GameObject piston = new GameObject();
        piston.AddComponent<ConfigurableJoint>();
        MyBlockInfo info = piston.AddComponent<MyBlockInfo>();
        info.sliderValue = sliderValue;
        info.toggleModeEnabled = toggle;
        info.key1 = KeyCode.Space;
        piston.AddComponent<SliderCompress>();
        return piston;
    }

    [Fact]
    public void LoadPutsTheLoaderOnTheHolderAndReusesAnExistingOne()
    {
        Mod.OnLoad();
        Assert.NotNull(GameObject.Find("Bravatra's Mods").GetComponent<PistonOptionsLoader>());

        Engine.Reset();
        GameObject holder = new GameObject();
        holder.transform.name = "Bravatra's Mods";
        Mod.OnLoad();
        Assert.Same(holder, ((Component)Assert.Single(GameObject.FindObjectsOfType(typeof(PistonOptionsLoader)))).gameObject);
    }

    [Fact]
    public void UnloadLeavesTheHolderWithoutTheLoader()
    {
        Mod.OnLoad();
        Mod.OnUnload();
        GameObject piston = Piston(0.5f, false);
        // Six seconds of clock in all, past the four at which the swap test sees the stock part
        // replaced.
        Engine.Frame(1f);
        Engine.Frame(5f);

        Assert.Null(GameObject.Find("Bravatra's Mods").GetComponent<PistonOptionsLoader>());
        Assert.NotNull(piston.GetComponent<SliderCompress>());
    }

    [Fact]
    public void SwapReplacesTheStockPistonAfterTheInterval()
    {
        Mod.OnLoad();
        GameObject piston = Piston(0.5f, false);
        GameObject modded = Piston(0.5f, false);
        modded.AddComponent<SliderCompressMODDED>();

        Engine.Frame(1f);
        Engine.Frame(2.5f);
        Assert.NotNull(piston.GetComponent<SliderCompress>());
        // The clock moves from 3.5 to 4.0 seconds, so the swap comes after 3.5 and by 4.0.
        Engine.Frame(0.5f);

        Assert.Null(piston.GetComponent<SliderCompress>());
        Assert.NotNull(piston.GetComponent<SliderCompressMODDED>());
        Assert.Equal("Normal(1.00) + Inverted(1.01) + Lenght", piston.GetComponent<MyBlockInfo>().sliderName);
        // The piston that already had the modded part still holds exactly one.
        Assert.Single(GameObject.FindObjectsOfType(typeof(SliderCompressMODDED)), c => ((Component)c).gameObject == modded);
    }

    /// <summary>
    /// At 0.5 the held key gives -0.5 and release gives 0. In toggle mode a press keeps -0.5 until
    /// the next press. At 1 the target is -1.1. At 1.01 it inverts, resting at -1.1 and going to 0
    /// while held.
    /// </summary>
    [Theory]
    [InlineData(0.5f, false, "0110", new[] { 0f, -0.5f, -0.5f, 0f })]
    [InlineData(0.5f, true, "0110100", new[] { 0f, -0.5f, -0.5f, -0.5f, 0f, 0f, 0f })]
    [InlineData(1f, false, "0110", new[] { 0f, -1.1f, -1.1f, 0f })]
    [InlineData(1.01f, false, "0110", new[] { -1.1f, 0f, 0f, -1.1f })]
    public void ControlDrivesTheJointFromTheKey(float sliderValue, bool toggle, string keys, float[] targets)
    {
        Mod.OnLoad();
        GameObject piston = Piston(sliderValue, toggle);
        Engine.Frame(1f);
        Engine.Frame(3f);

        float[] seen = keys.Select(key =>
        {
            Engine.Frame(0.1f, key == '1' ? KeyCode.Space : KeyCode.None);
            return piston.GetComponent<ConfigurableJoint>().targetPosition.x;
        }).ToArray();
        Assert.Equal(targets, seen);
    }
}
