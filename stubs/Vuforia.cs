// Stand-in for Vuforia, the AR camera, which does not run here. src/monitorEventos.cs only says
// `using Vuforia;` and calls nothing of it; src/Jogos.csproj compiles this file with the games,
// since an empty namespace is only seen in the same compilation.
namespace Vuforia
{
}
