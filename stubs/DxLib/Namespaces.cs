// Stand-in for DxLib: a namespace that FUNC.cs imports and takes nothing from. The game's project
// compiles this file, since an empty namespace does not cross assemblies.
namespace DxLibDotNet { }
