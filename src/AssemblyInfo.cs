using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[assembly: AssemblyVersion("0.0.0.0")]
[assembly: TargetFrameworkAttribute(".NETFramework, Version=v4.5", FrameworkDisplayName = "")]
