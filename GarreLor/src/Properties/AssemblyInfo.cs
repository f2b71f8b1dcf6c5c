using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("GarreLor")]
[assembly: AssemblyDescription("Installazione e collaudo dei dispositivi LORRATIX2")]
[assembly: AssemblyCompany("Jalvefen S.p.A.")]
[assembly: AssemblyProduct("GarreLor")]
[assembly: AssemblyCopyright("Jalvefen S.p.A.")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.1.4.0")]
[assembly: AssemblyFileVersion("1.1.4.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GarreLor.Tests")]
