// Stand-in for the phone's runtime: namespaces that the game's files import but take nothing from.
// WindowsPhone.targets compiles this file into the app, since an empty namespace does not cross assemblies.
namespace System.Windows.Documents { }
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
namespace System.Windows.Threading { }
namespace Microsoft.Xna.Framework.GamerServices { }
namespace Microsoft.Xna.Framework.Media { }
