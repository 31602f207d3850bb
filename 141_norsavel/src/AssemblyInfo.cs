using System.Reflection;

[assembly: AssemblyVersion("0.0.0.0")]
[assembly: AssemblyTitle("norsavel.big_two.specs.generators")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
