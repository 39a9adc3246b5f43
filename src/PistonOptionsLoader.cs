/*
 * Every Interval seconds of real time, finds all SliderCompress components in the scene and
 * replaces each with a SliderCompressMODDED on the same object, so pistons added later are
 * converted on the next scan.
 */
using UnityEngine;
using spaar.ModLoader;

namespace PistonOptions
{
    public class PistonOptionsLoader : MonoBehaviour
    {
        /////////////// Paramaters
        public float Interval = 3f;

        //////Script\\\\\\\
        public float NextTimeCheck = 0f;

        public void Start()
        {
            NextTimeCheck = Time.realtimeSinceStartup + Interval;
        }

        public void Update()
        {
            if (Time.realtimeSinceStartup >= NextTimeCheck)
            {
                SliderCompress[] sliders = GameObject.FindObjectsOfType(typeof(SliderCompress)) as SliderCompress[];
                foreach (SliderCompress slider in sliders)
                {
                    // The guard stops a second modded component being added while the stock one's
                    // Destroy is still pending.
                    if (slider.gameObject.GetComponent<SliderCompressMODDED>() == null)
                    {
                        slider.gameObject.AddComponent<SliderCompressMODDED>();

                        Destroy(slider.GetComponent<SliderCompress>());
                    }
                }

                NextTimeCheck = Time.realtimeSinceStartup + Interval;
            }
        }
    }
}
