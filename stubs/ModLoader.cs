// Stand-in for the game's mod loader: only the Mod class that a mod overrides.
namespace spaar.ModLoader
{
    public abstract class Mod
    {
        public abstract string Name { get; }
        public abstract string DisplayName { get; }
        public abstract string Author { get; }
        public abstract System.Version Version { get; }
        public abstract string VersionExtra { get; }
        public abstract string BesiegeVersion { get; }
        public abstract bool CanBeUnloaded { get; }
        public abstract bool Preload { get; }

        public abstract void OnLoad();
        public abstract void OnUnload();
    }
}
