/// <summary>
/// The way a door leads (Door.doorTo) and the camera slides.
/// </summary>
public enum MOVEMENTDIRECTION { UP, DOWN, LEFT, RIGHT }

// Knight, Necro and Reaper say "using AssemblyCSharp;" (MonoDevelop's default namespace); nothing lives in it.
namespace AssemblyCSharp {}
