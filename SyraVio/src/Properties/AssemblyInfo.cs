using System.Reflection;
using System.Runtime.InteropServices;

// Title, description, file version and company are what the plugin's GetPluginInfo reports to
// the host (name, description, version, publisher).
[assembly: AssemblyTitle("SyraVio")]
[assembly: AssemblyDescription("Comunicazione con il dispositivo LORRATIX2: configurazione e collaudo")]
[assembly: AssemblyCompany("Jalvefen S.p.A.")]
[assembly: AssemblyProduct("GarreLor")]
[assembly: AssemblyCopyright("Jalvefen S.p.A.")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.1.4.0")]
[assembly: AssemblyFileVersion("1.1.4.0")]
