/*
 * Registers the mod and, on load, attaches a PistonOptionsLoader to a holder GameObject found by
 * name or newly created, keeping that holder across scene loads; unloading removes only the
 * loader.
 */
using UnityEngine;
using spaar.ModLoader;

namespace PistonOptions

{
	public class YourMod : Mod
	{
        // Gameobject that will hold your mod
        public GameObject BModFolder;
		public override string Name { get; } = "pistonoptions";
		public override string DisplayName { get; } = "Piston Options";
		public override string Author { get; } = "Bravatra";
		public override System.Version Version { get; } = new System.Version(1, 0, 4);
		public override string VersionExtra { get; } = "";
		public override string BesiegeVersion { get; } = "v0.23";
		public override bool CanBeUnloaded { get; } = false;
		public override bool Preload { get; } = false;


		// Will be called when your mod is loaded
		public override void OnLoad()
		{
            // Looks up the holder by name first so repeated loads reuse it; a new one gets that
            // name so later lookups find it.
            BModFolder = GameObject.Find("Bravatra's Mods");
            if (BModFolder == null)
            {
                BModFolder = new GameObject();
                BModFolder.transform.name = "Bravatra's Mods";
            }


            BModFolder.AddComponent<PistonOptionsLoader>();

            UnityEngine.Object.DontDestroyOnLoad(BModFolder);


        }

		// Will be called when your mod is unloaded
		public override void OnUnload()
		{
            // The holder object itself stays alive after this.
            UnityEngine.Object.Destroy(BModFolder.GetComponent<PistonOptionsLoader>());
		}
	}
}
