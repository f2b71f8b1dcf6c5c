using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using GarreLor.Classes;
using Xunit;
using NotifyID = GarreLor.Forms.Step06Configurazione.NotifyIDEnum;

namespace GarreLor.Tests
{
    /// <summary>
    /// The LORRATIX2 plugin (plugins/SyraVio.dll) loaded and driven through PluginManager and IPlugin as
    /// the configuration step does, against the device stand-in on a pseudo-terminal.
    /// </summary>
    public class PluginTests : IDisposable
    {
        readonly string dir = TestPaths.NewTempDir();
        readonly string tty;
        readonly List<Process> simulatori = new List<Process>();
        readonly BlockingCollection<PluginManager.Notify> notifiche = new BlockingCollection<PluginManager.Notify>();
        PluginManager.PluginInfo plugin;

        public PluginTests()
        {
            tty = Simulatore("tty");
            Carica();
        }

        public void Dispose()
        {
            Scarica();
            foreach (Process simulatore in simulatori)
                if (!simulatore.HasExited)
                    simulatore.Kill();
        }

        /// <summary>A device stand-in on a new pty (with its serial number, if given); returns the pty's path.</summary>
        string Simulatore(string nome, string numeroSerie = "")
        {
            string pty = Path.Combine(dir, nome);
            simulatori.Add(TestPaths.StartDevice(pty, numeroSerie));
            return pty;
        }

        /// <summary>As Step06's Plugins_Initialize.</summary>
        void Carica()
        {
            PluginManager.Initialize();
            PluginManager.PluginNotify += Notificato;
            PluginManager.LoadPlugins(Path.Combine(TestPaths.Build, "GarreLor", "plugins"), new List<PluginManager.PluginTypeEnum> { PluginManager.PluginTypeEnum.LORRATIX2CommManager });
            plugin = PluginManager.GetPluginByType(PluginManager.PluginTypeEnum.LORRATIX2CommManager);
            Assert.NotNull(plugin);
            PluginManager.InitializePlugin(plugin.ID, true);
        }

        /// <summary>As Step06's Plugins_Deinitialize.</summary>
        void Scarica()
        {
            PluginManager.DeinitializePlugins();
            PluginManager.UnloadPlugins();
            PluginManager.PluginNotify -= Notificato;
            PluginManager.Deinitialize();
        }

        void Notificato(PluginManager.Notify notify)
        {
            notifiche.Add(notify);
        }

        void Esegui(int comando, params object[] parametri)
        {
            object[] uscita;
            plugin.Interface.Execute(comando, parametri, out uscita);
        }

        /// <summary>The next notify among the given ones; the others on the way are passed over.</summary>
        PluginManager.Notify Attendi(int secondi, params NotifyID[] attese)
        {
            var limite = DateTime.Now.AddSeconds(secondi);
            PluginManager.Notify notify;
            while (notifiche.TryTake(out notify, Math.Max(0, (int)(limite - DateTime.Now).TotalMilliseconds)))
                if (Array.IndexOf(attese, (NotifyID)notify.NotifyID) >= 0)
                    return notify;
            throw new TimeoutException("none of " + string.Join(", ", attese));
        }

        [Fact]
        public void Connect_ThenDeviceInfo_GivesSerialNumberFirmwareAndAccelerometer()
        {
            Assert.Equal(PluginManager.PluginTypeEnum.LORRATIX2CommManager, plugin.Type);
            Assert.Equal("SyraVio.dll", plugin.FileName);

            Esegui(1, tty);
            Assert.Equal(NotifyID.ConnectToDeviceFinishedSuccessfully, (NotifyID)Attendi(20, NotifyID.ConnectToDeviceFinishedSuccessfully, NotifyID.ConnectToDeviceFinishedWithErrors).NotifyID);

            Esegui(2);
            var info = Attendi(20, NotifyID.GetDeviceInfoFinishedSuccessfully, NotifyID.GetDeviceInfoFinishedWithErrors);
            Assert.Equal(NotifyID.GetDeviceInfoFinishedSuccessfully, (NotifyID)info.NotifyID);
            Assert.Equal(new object[] { "LX2A00123", "2.0.01.08", "LORRATIX2-OS", 0.02f, -0.01f, 0.98f, 3 }, info.InputParameters);
        }

        /// <summary>
        /// The unit on the bench is not the job's: Step06 compares the serial number of the device info
        /// with the job's and stops. The installer connects the job's unit and starts again, the plugins
        /// unloaded and loaded anew: the device info is then the new unit's.
        /// </summary>
        [Fact]
        public void SerialNumberMismatch_TheUnitConnectedNext_IsTheOneReported()
        {
            Esegui(1, tty);
            Attendi(20, NotifyID.ConnectToDeviceFinishedSuccessfully);
            Esegui(2);
            Assert.Equal("LX2A00123", Attendi(20, NotifyID.GetDeviceInfoFinishedSuccessfully).InputParameters[0]);
            Scarica();

            string altro = Simulatore("altro", "LX2A99999");
            Carica();
            Esegui(1, altro);
            Assert.Equal(NotifyID.ConnectToDeviceFinishedSuccessfully, (NotifyID)Attendi(20, NotifyID.ConnectToDeviceFinishedSuccessfully, NotifyID.ConnectToDeviceFinishedWithErrors).NotifyID);
            Esegui(2);
            Assert.Equal("LX2A99999", Attendi(20, NotifyID.GetDeviceInfoFinishedSuccessfully).InputParameters[0]);
        }

        /// <summary>
        /// The steps Step06 goes through once the device info matches the job, with job 1002 of the server
        /// stand-in's data set (its LORRATIX2 on the device stand-in, its TMDnano and systems to diagnose,
        /// its external kits, its template), from the connection to the reboot.
        /// </summary>
        [Fact]
        public void FullProcedure_FromConnectToReboot_EndsSuccessfully()
        {
            XNamespace ws = "http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/", p = "http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/",
                s = "http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/";
            string dati = Path.Combine(TestPaths.Root, "stubs", "GarreLorWS", "data");
            XElement server = XElement.Load(Path.Combine(dati, "GarreLorWS.xml"));
            XElement pratica = server.Descendants(ws + "Pratica").Single(e => (int)e.Element(p + "ID") == 1002);
            // the job's articles by family (IDFamiglieArticoliEnum)
            ILookup<int, XElement> articoli = pratica.Descendants(p + "ArticoliPratiche").ToLookup(a => (int)server.Element(ws + "Articoli").Elements()
                .Single(x => (int)x.Element(ws + "ID") == (int)a.Element(p + "IDArticolo")).Element(ws + "IDFamigliaArticoli"));
            Func<int, string> serie = famiglia => (string)articoli[famiglia].Single().Element(p + "NSerie");

            Esegui(1, Simulatore("unita", serie((int)Database.IDFamiglieArticoliEnum.LORRATIX2)));
            Attendi(20, NotifyID.ConnectToDeviceFinishedSuccessfully);
            Esegui(2);
            Assert.Equal(serie((int)Database.IDFamiglieArticoliEnum.LORRATIX2), Attendi(20, NotifyID.GetDeviceInfoFinishedSuccessfully).InputParameters[0]);

            // Step07 polls the accelerometer, then the chosen orientation goes to the device
            Esegui((int)Interfaces.IPlugin.ExecuteEnum.GetAccelerometerInfoRequest);
            Assert.Equal(new object[] { 0.02f, -0.01f, 0.98f, 3 }, Attendi(10, NotifyID.GetAccelerometerInfoFinishedSuccessfully).InputParameters);
            Esegui(13, 2, 1, 3);
            Assert.Equal(NotifyID.SetDeviceOrientationFinishedSuccessfully, (NotifyID)Attendi(10, NotifyID.SetDeviceOrientationFinishedSuccessfully, NotifyID.SetDeviceOrientationFinishedWithErrors).NotifyID);

            Esegui(15, 30, 15, 20, false);
            Assert.Equal(NotifyID.FactoryDefaultFinishedSuccessfully, (NotifyID)Attendi(60, NotifyID.FactoryDefaultFinishedSuccessfully, NotifyID.FactoryDefaultFinishedWithErrors).NotifyID);

            // diagnosis of the job's systems, as DiagConfiguration_Prepare gives them: their files go to the
            // device, the nano maps each, the MAP files come back
            XElement nano = articoli[(int)Database.IDFamiglieArticoliEnum.LORRATIX2nano24v].Single();
            var diagnosi = new DiagManager.DiagConfigurationHelper { HasDiagnosisEnabled = true, TMDnanoSN = (string)nano.Element(p + "NSerie"), TMDnanoBTAddress = (string)nano.Element(p + "MACAddress") };
            foreach (XElement riga in pratica.Descendants(p + "SistemiPratiche"))
            {
                Func<string, string> campo = nome => (string)riga.Element(p + nome);
                var sistema = new DiagManager.SistemaHelper
                {
                    Sistema = campo("Sistema"), Impianto = campo("Impianto"), Variante = campo("Variante"), CP5 = campo("CP5"), CfgErrori = campo("CFG_Errori"),
                    CfgTiming = campo("CFG_Timing"), Delay = campo("Delay"), Batch = campo("Batch"), DiaTiming = campo("DIA_Timing"), FlagInit = campo("FLAG_INIT"),
                    LocalFileName = Path.Combine(dati, "sistemi", "DIAG", campo("VersioneDiagnosi"), campo("Sistema")), FTPFileName = "DIAG/" + campo("Sistema"), MD5 = "0"
                };
                foreach (XElement voce in riga.Element(p + "StatiParametri").Elements())
                    if ((int)voce.Element(s + "Tipo") == (int)Database.IDTipoStatoParametroEnum.Parametro)
                        sistema.Parametri.Add(new DiagManager.ParametroHelper((int)voce.Element(s + "ID"), (int)voce.Element(s + "IDVoce"), (string)voce.Element(s + "Low"), (string)voce.Element(s + "Hi")));
                    else
                        sistema.Stati.Add(new DiagManager.StatoHelper((int)voce.Element(s + "ID"), (int)voce.Element(s + "IDVoce")));
                diagnosi.Sistemi.Add(sistema);
            }
            Esegui(11, diagnosi, 30, 15, 180, 350, "1.0", false);
            Attendi(60, NotifyID.LORRATIXNanoUserConfirmStarted);
            Esegui(12, true);
            Assert.Equal(NotifyID.DiagnosisFinishedSuccessfully, (NotifyID)Attendi(120, NotifyID.DiagnosisFinishedSuccessfully, NotifyID.DiagnosisFinishedWithErrors).NotifyID);
            Assert.Equal(2, diagnosi.Sistemi.Count);
            Assert.All(diagnosi.Sistemi, sistema => Assert.NotNull(sistema.MAP));
            Assert.Equal(DiagManager.MAPResultEnum.Complete, diagnosi.MAPResult);

            // GPS and GPRS: the user answers the antenna prompts
            Esegui(5, 10, 120, 180, "W");
            for (PluginManager.Notify n; (NotifyID)(n = Attendi(120, NotifyID.RequestUserInput, NotifyID.TestFinishedSuccessfully, NotifyID.TestFinishedWithErrors)).NotifyID == NotifyID.RequestUserInput; )
                Esegui(100, Forms.CustomMessageBox.DialogResultEnum.FirstButton, n.InputParameters[8]);

            // the job's external kits (TRFID reader, TTK, temperature sensor), with no minimum firmware:
            // each serial number read on the bus is checked against the job's
            var kit = new Dictionary<int, string> { { 1, serie((int)Database.IDFamiglieArticoliEnum.Kit_TRFID) }, { 4, serie((int)Database.IDFamiglieArticoliEnum.TTK) }, { 3, serie((int)Database.IDFamiglieArticoliEnum.Kit_SensoreTemperatura) } };
            Esegui(16, new object[] { new object[] { 1, kit[1], null }, new object[] { 4, kit[4], null },
                                      new object[] { 3, new object[] { new object[] { kit[3], null } } }, null }, 30, 15, null);
            PluginManager.Notify esito;
            while ((NotifyID)(esito = Attendi(120, NotifyID.TestExternalKitsValidateSNRequest, NotifyID.TestExternalKitsFinishedSuccessfully, NotifyID.TestExternalKitsFinishedWithErrors)).NotifyID == NotifyID.TestExternalKitsValidateSNRequest)
                Esegui((int)Interfaces.IPlugin.ExecuteEnum.GetExtKitValidateSNResponse, kit[(int)esito.InputParameters[0]] == (string)esito.InputParameters[1] ? 0 : 2, esito.InputParameters[2]);
            Assert.Equal(NotifyID.TestExternalKitsFinishedSuccessfully, (NotifyID)esito.NotifyID);

            Esegui(14, System.Text.Encoding.ASCII.GetBytes((string)pratica.Element(p + "TemplateConfigurazioneParziale")), 30, 15);
            Assert.Equal(NotifyID.LoadTemplateConfigurationFinishedSuccessfully, (NotifyID)Attendi(60, NotifyID.LoadTemplateConfigurationFinishedSuccessfully, NotifyID.LoadTemplateConfigurationFinishedWithErrors).NotifyID);

            Esegui(17);
            Assert.Equal(NotifyID.RebootDeviceFinishedSuccessfully, (NotifyID)Attendi(30, NotifyID.RebootDeviceFinishedSuccessfully, NotifyID.RebootDeviceFinishedWithErrors).NotifyID);
        }
    }
}
