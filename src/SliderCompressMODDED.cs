/*
 * Drives a piston's ConfigurableJoint target each frame from its block settings: key1 either must
 * be held or toggles extension on and off, the extended target is minus the slider value, and two
 * exact slider values select fixed travel instead. Joint and block info are fetched once in Awake
 * and reused by Update.
 */
using UnityEngine;
using spaar.ModLoader;

namespace PistonOptions
{
    public class SliderCompressMODDED : MonoBehaviour
    {
        public ConfigurableJoint Joint;
        public MyBlockInfo BlockInfo;
        private float posToBe = 0f;
        public bool Toogled = false;
        public float posToBeFinal = 0f;
        public bool UsingToogle = false;

        public void Awake()
        {
            Joint = GetComponent<ConfigurableJoint>();
            BlockInfo = GetComponent<MyBlockInfo>();
            // Overwrites the slider label to describe the special values handled in Update.
            BlockInfo.sliderName = "Normal(1.00) + Inverted(1.01) + Lenght";
            // Read only once, so changing toggle mode after Awake has no effect on this component.
            UsingToogle = BlockInfo.toggleModeEnabled;
        }
        public void Update()
        {
            if (UsingToogle && Input.GetKeyDown(BlockInfo.key1))
            {
                if(Toogled)
                {
                    Toogled = false;
                }
                else
                {
                    Toogled = true;
                }
            }

            if (!UsingToogle)
            {
                if (!Input.GetKey(BlockInfo.key1))
                {
                    posToBe = 0f;
                }
                else
                {
                    posToBe = -BlockInfo.sliderValue;
                }
            }
            else
            {
                if (Toogled)
                {
                    posToBe = -BlockInfo.sliderValue;
                }
                else
                {
                    posToBe = 0f;
                }
            }

            if (BlockInfo.sliderValue == 1f)
            {
                if (posToBe == 0f)
                {
                    posToBeFinal = posToBe;
                }
                else
                {
                    posToBeFinal = -1.1f;
                }
            }
            else
            {
                posToBeFinal = posToBe;
            }

            // Checked after the branch above, so for 1.01 this overrides it and inverts: released
            // gives -1.1, held or toggled on gives 0.
            if (BlockInfo.sliderValue == 1.01f)
            {
                if (posToBe == 0f)
                {
                    posToBeFinal = -1.1f;
                }
                else
                {
                    posToBeFinal = 0f;
                }
            }

            Joint.targetPosition = new Vector3(posToBeFinal, 0f, 0f);
        }
    }
}
