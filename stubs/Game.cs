// Stand-in for the game's piston parts: the block's settings and the stock piston behaviour.
using UnityEngine;

public class MyBlockInfo : MonoBehaviour
{
    public string sliderName;
    public float sliderValue;
    public bool toggleModeEnabled;
    public KeyCode key1;
}

public class SliderCompress : MonoBehaviour
{
}
