// The engine's and assets' namespaces that the scripts name in using directives but take nothing
// from. An empty namespace is not carried in an assembly, so src/Game.csproj compiles this file.
namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.SocialPlatforms
{
}

namespace UnityEngine.EventSystems
{
}

namespace kawaii.Drag
{
}

namespace UnityStandardAssets.Assets.ParticleSystems.Scripts
{
}
