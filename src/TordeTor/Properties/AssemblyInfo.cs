using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("ColorCode 3-D Player")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("ColorCode 3-D Player")]
[assembly: ComVisible(false)]

// SoftwareUpdate compares the update server's version with this one.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
