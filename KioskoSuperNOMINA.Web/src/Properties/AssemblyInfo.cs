using System.Reflection;

// The description names the program: it is the root of its assemblies (KioskoSuperNOMINA.Core, .Data)
// and of the NHibernate mappings; the version is the one the database is brought to.
[assembly: AssemblyTitle("KioskoSuperNOMINA.Web")]
[assembly: AssemblyDescription("KioskoSuperNOMINA")]
[assembly: AssemblyProduct("KioskoSuperNOMINA")]
[assembly: AssemblyVersion("1.0.0.0")]
