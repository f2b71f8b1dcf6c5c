/*
 * Loads, repairs and saves the application's XML settings file, and keeps per-user preferences in
 * the registry, exposing both through two static helper objects. ReadSettings calls Load, which
 * writes a default file first when none exists, then walks each expected element with
 * SelectOrCreateNode, copying values into ApplicationSettings and inserting missing elements.
 * Inserting an element, or changing message-box confirmations outside of loading, sets the shared
 * SettingsChanged flag. SaveSettings writes the log level, serial-port values and confirmations
 * back only while that flag is set. ReadSettings must run before SaveSettings, because both work
 * on the same static XmlDocument, while UserSettings reads and writes the registry on its own.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using System.Collections.Generic;

namespace GarreLor.Classes
{
    internal static class SettingsManager
    {
        #region variabili private

        /// <summary>
        /// Full path of the XML settings file, set once by the static constructor and used by the
        /// existence check, Load and Save.
        /// </summary>
        private static string fileName = null;
        /// <summary>
        /// The parsed settings shared by every XML method. It is null until Load runs, null again
        /// after CreateDefault or Unload, and must hold the loaded file before SaveSettings or the
        /// node helpers touch it.
        /// </summary>
        private static XmlDocument xmlDocument = null;

        //usati da tutta l'applicazione per accedere alle impostazioni
        public static ApplicationSettingsHelper ApplicationSettings = new ApplicationSettingsHelper();
        /// <summary>
        /// Registry-backed per-user values, loaded and saved through its own methods and unrelated
        /// to the XML file.
        /// </summary>
        public static UserSettingsHelper UserSettings = new UserSettingsHelper();

        #endregion //variabili private
        #region Tipi


        /// <summary>
        /// ReadSettings produces Unknown for unrecognized type text and then replaces it with Auto.
        /// </summary>
        public enum PortTypeEnum
        {
            Unknown,
            Manual,
            Auto
        }

        #endregion //Tipi

        #region costruttori

        /// <summary>
        /// Static field initializers, including ApplicationSettings, have already run when this
        /// body executes, so CreateDefault can later read the helpers' default values.
        /// </summary>
        static SettingsManager()
        {
            //ricavo nome completo del file di impostazioni
            fileName = Path.Combine(Common.Folders.ApplicationData, GarreLor.Properties.Settings.Default.APPSETTINGS_XML);
            
        }

        #endregion //costruttori

        #region funzioni private

        /// <summary>
        /// Builds a complete default settings document as one XML string, writes it to fileName
        /// through Save and returns Save's result. Values that have code defaults are taken from
        /// the ApplicationSettings helpers, so for example the serial port type becomes "auto", the
        /// port name "auto" and the log level LogLevel2String(Critical), which is "1". Fixed
        /// placeholders such as "default" are resolved later by the property setters that receive
        /// them when ReadSettings runs.
        /// </summary>
        private static bool CreateDefault()
        {
            bool retValue = true;

            LogManager.Log(LogManager.GetCurrentMethodName(), "settings xml not found, creating a default new one", LogManager.LogTypeEnum.Warning);
            xmlDocument = new XmlDocument();

            // Assigning InnerXml parses this string, so ampersands must stay escaped as &amp; and
            // interpolated values must not contain markup characters.
            xmlDocument.InnerXml =
@"<?xml version=""1.0"" encoding=""UTF-8""?><settings>" +
@"  <version>1.0</version>" +
@"  <log>" +
$@"    <level>{LogLevel2String(LogManager.LogLevelEnum.Critical)}</level>" +
@"  </log>" +
//inserisco i default per la lingua
@"  <culture>it-IT</culture>" +
//inserisco i default per le porte seriali
@"  <serialport>" +
$@"    <type>{PortType2String(ApplicationSettings.SerialPortSettings.Type)}</type>" +
$@"    <name>{ApplicationSettings.SerialPortSettings.Name}</name>" +
@"    <usb_vids_pids>" +
@"      <usb_vid_pid>VID_0403&amp;PID_8AF2</usb_vid_pid>" +
@"    </usb_vids_pids>" +
@"  </serialport>" +
//default impostazioni database
@"  <database>" +
@"    <fullname>default</fullname>" +
@"  </database>" +
//default per la rete
@"  <network>" +
@"    <webservices>" +
@"      <syncronization>" +
@"        <address>default</address>" +
@"      </syncronization>"+
@"      <authentication>" +
@"        <address>default</address>" +
$@"        <retrydelay1>{ApplicationSettings.NetworkSettings.WebServices.Authentication.RetryDelay1.ToString()}</retrydelay1>" +
$@"        <retrydelay2>{ApplicationSettings.NetworkSettings.WebServices.Authentication.RetryDelay2.ToString()}</retrydelay2>" +
@"      </authentication>" +
@"    </webservices>" +
@"    <links>" +
@"      <onlineresources>default</onlineresources>" +
@"    </links>" +
@"    <proxy>" +
@"      <useproxy>0</useproxy>" +
@"      <address/>" +
@"      <port/>" +
@"      <user/>" +
@"      <password/>" +
@"      <domain/>" +
@"    </proxy>" +
@"  </network>" +
@"  <plugins>" +
@"    <lorratix2.comm.manager>" +
@"      <timeouts>" +
$@"        <startdiagnosis>{ApplicationSettings.LORRATIX2CommManagerSettings.StartDiagnosisTimeout.ToString()}</startdiagnosis>" +
$@"        <stopdiagnosis>{ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout.ToString()}</stopdiagnosis>" +
$@"        <formatfilesystem>{ApplicationSettings.LORRATIX2CommManagerSettings.FormatFileSystem.ToString()}</formatfilesystem>" +
$@"        <loadcfg>{ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout.ToString()}</loadcfg>" +
$@"        <connecttotmdnano>{ApplicationSettings.LORRATIX2CommManagerSettings.ConnectToLORRATIXNanoTimeout.ToString()}</connecttotmdnano>" +
$@"        <createmapfile>{ApplicationSettings.LORRATIX2CommManagerSettings.CreateMAPFileTimeout.ToString()}</createmapfile>" +
$@"        <gpsantenna>{ApplicationSettings.LORRATIX2CommManagerSettings.GPSAntennaTimeout.ToString()}</gpsantenna>" +
$@"        <gpsmodule>{ApplicationSettings.LORRATIX2CommManagerSettings.GPSModuleTimeout.ToString()}</gpsmodule>" +
$@"        <gprsmodule>{ApplicationSettings.LORRATIX2CommManagerSettings.GPRSModuleTimeout.ToString()}</gprsmodule>" +
@"      </timeouts>" +
@"    </lorratix2.comm.manager>" +
@"  </plugins>" +
//default per le resources
@"  <resources>" +
@"    <reporttemplates>" +
$@"      <passengerscar>{ApplicationSettings.Resources.ReportTemplates.PassengersCar.PatternName}</passengerscar>" +
$@"      <lighttruck>{ApplicationSettings.Resources.ReportTemplates.LightTruck.PatternName}</lighttruck>" +
$@"      <truck>{ApplicationSettings.Resources.ReportTemplates.Truck.PatternName}</truck>" +
@"    </reporttemplates>" +
@"    <installationguides>" +
$@"      <module_lorratix2>{ApplicationSettings.Resources.GenericInstallationGuides.ModuleLORRATIX2.PatternName}</module_lorratix2>" +
$@"      <module_tmdnano_12v>{ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano12v.PatternName}</module_tmdnano_12v>" +
$@"      <module_tmdnano_24v>{ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano24v.PatternName}</module_tmdnano_24v>" +
$@"      <external_kits>{ApplicationSettings.Resources.GenericInstallationGuides.ExternalKits.PatternName}</external_kits>" +
@"    </installationguides>" +
@"  </resources>" +
//default per i messaggi
@"  <mboxconfirmations>" +
@"    <mbox id=""1"" value=""0""/>" +
@"  </mboxconfirmations>" +
@"</settings>";
            
            // Save writes the shared xmlDocument, so the document must be assigned before this
            // call; a failed write is logged inside Save and comes back as false.
            retValue = Save();

            // The document is dropped after writing, so Load parses the file from disk instead of
            // reusing this in-memory copy; if the write failed, Load finds no file and reports
            // failure.
            xmlDocument = null;

            return retValue;
        }
        
        /// <summary>
        /// Reads fileName into a new xmlDocument, creating a default file first when none exists.
        /// Returns false, after logging, when the file cannot be opened or parsed; otherwise
        /// returns true. ReadSettings stops at a false result, so it does not go on to read from a
        /// document that failed to load.
        /// </summary>
        private static bool Load()
        {
            string versionNumber = null;
            bool retValue = false;
            XmlNodeList nodes = null;

            // CreateDefault's own result is not checked here; the load below decides success,
            // because it fails when no file was written.
            if (!File.Exists(fileName))
            {
                CreateDefault();
            }

            //leggo il file di impostazioni
            try
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "loading settings from xml..");

                // A fresh document is assigned before parsing, so after a failed parse xmlDocument
                // is an empty document rather than a previously loaded one.
                xmlDocument = new XmlDocument();
                xmlDocument.Load(fileName);

                retValue = true;
                LogManager.Log(LogManager.GetCurrentMethodName(), "settings loaded succesfully");
            }
            catch(Exception ex)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "error loading settings. " + ex.Message, LogManager.LogTypeEnum.Critical);
                return retValue;
            }

            //controllo se ho gia un versionnumber al suo interno
            nodes = xmlDocument.GetElementsByTagName("version");
            if (nodes.Count >= 1)
            {
                versionNumber = nodes.Item(0).InnerText;
            }

            if (versionNumber == null)
            {
                //la versione non esiste, prosegui
                return retValue;
            }

            retValue = true;
            return retValue;
        }

        /// <summary>
        /// Drops the parsed document. The node helpers and SaveSettings dereference xmlDocument, so
        /// after this they need another ReadSettings before they can be used.
        /// </summary>
        private static bool Unload()
        {
            xmlDocument = null;
            return true;
        }
        
        /// <summary>
        /// Writes the whole current xmlDocument over fileName. Any exception, including one caused
        /// by a null document, is caught and logged, so callers see false rather than an exception.
        /// </summary>
        private static bool Save()
        {
            bool retValue = false;

            try
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "saving settings to xml file..");
                xmlDocument.Save(fileName);
                LogManager.Log(LogManager.GetCurrentMethodName(), "settings saved successfully");
                retValue = true;
            }
            catch
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "error saving settings to xml", LogManager.LogTypeEnum.Critical);
            }

            return retValue;
        }

        #endregion //funzioni private
        
        #region funzioni pubbliche

        #region lettura e scrittura impostazioni

        /// <summary>
        /// Loads the file and copies every known setting into ApplicationSettings, section by
        /// section. Missing elements are inserted with SelectOrCreateNode so that the next
        /// SaveSettings can write a completed file; values that fail validation leave the helper's
        /// default in place. Returns false when Load fails and true once the remaining sections
        /// have been read, whatever individual values contained.
        /// </summary>
        public static bool ReadSettings()
        {
            XmlNode settingsNode = null;
            XmlNode logNode = null;
            XmlNode dbNode = null;
            XmlNode netNode = null;
            XmlNode pluginsNode = null;
            XmlNode serialportNode = null;
            XmlNode mboxconfirmationsNode = null;
            XmlNode resourceNode = null;
            XmlNode reporttemplateNode = null;
            XmlNode installationguideNode = null;
            XmlNode paramNode = null;
            bool retValue = false;

            //Carica le impostazioni dal file
            retValue = Load();
            if (!retValue)
            {
                return retValue;
            }
            
            // Passing no parent means that, if the root is missing, its fragment is appended to
            // the document itself.
            settingsNode = SelectOrCreateNode("/settings", null, "<settings/>");
            
            //log
            logNode = SelectOrCreateNode("/settings/log", settingsNode, "<log/>");

            // A missing level element is inserted with the text 2. The number is cast straight to
            // LogLevelEnum without going through String2LogLevel, and SaveSettings writes the same
            // integer cast back; text that Common.IsInt16 rejects leaves LogManager.Level
            // unchanged.
            paramNode = SelectOrCreateNode("/settings/log/level", logNode, "<level>2</level>");
            if (paramNode != null)
            {
                if (Common.IsInt16(paramNode.InnerText))
                {
                    LogManager.Level = (LogManager.LogLevelEnum)Int16.Parse(paramNode.InnerText);
                }
            }
            // Clamps the level whatever its source, so no number in the file can leave
            // LogManager.Level above Debug.
            if (LogManager.Level > LogManager.LogLevelEnum.Debug)
            {
                LogManager.Level = LogManager.LogLevelEnum.Debug;
            }
            
            //porta seriale
            serialportNode = SelectOrCreateNode("/settings/serialport", settingsNode, "<serialport/>");
            
            //type
            paramNode = SelectOrCreateNode("/settings/serialport/type", serialportNode, "<type/>");
            if (paramNode != null)
            {
                // Matching is case-insensitive; empty or unrecognized text becomes Unknown, which
                // the normalization below turns into Auto.
                ApplicationSettings.SerialPortSettings.Type = String2PortType(paramNode.InnerText);
            }

            //name
            paramNode = SelectOrCreateNode("/settings/serialport/name", serialportNode, "<name/>");
            if (paramNode != null)
            {
                // The name is kept exactly as written; the only check made on it is the emptiness
                // test below.
                ApplicationSettings.SerialPortSettings.Name = paramNode.InnerText;
            }

            //usb vids and pids
            paramNode = SelectOrCreateNode("/settings/serialport/usb_vids_pids", serialportNode, "<usb_vids_pids/>");
            if (paramNode != null && paramNode.HasChildNodes)
            {
                // Entries are appended to the existing list, which is not cleared here, so reading
                // settings twice repeats them. Values are lowercased: the default
                // VID_0403&amp;PID_8AF2 in the file reads back as vid_0403&pid_8af2.
                foreach (XmlNode vidpidNode in paramNode.ChildNodes)
                {
                    ApplicationSettings.SerialPortSettings.USB_Vids_Pids.Add(vidpidNode.InnerText.ToLowerInvariant());
                }
            }

            // Normalizes the port choice: Manual without a port name, or Unknown, both become Auto
            // with an empty name. Example: a type of "MANUAL" with an empty name element reads as
            // Manual and Name "", so it is switched to Auto and logged.
            if ((ApplicationSettings.SerialPortSettings.Type == PortTypeEnum.Manual) &&
               (ApplicationSettings.SerialPortSettings.Name == string.Empty))
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), " manual COM port type defined, but no COM port name specified, assuming AUTO port type", LogManager.LogTypeEnum.Critical);
                ApplicationSettings.SerialPortSettings.Type = PortTypeEnum.Auto;
                ApplicationSettings.SerialPortSettings.Name = string.Empty;
            }
            else if (ApplicationSettings.SerialPortSettings.Type == PortTypeEnum.Unknown)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), " no COM port type defined, assuming AUTO port type", LogManager.LogTypeEnum.Critical);
                ApplicationSettings.SerialPortSettings.Type = PortTypeEnum.Auto;
                ApplicationSettings.SerialPortSettings.Name = string.Empty;
            }

            //database
            dbNode = SelectOrCreateNode("/settings/database", settingsNode, "<database/>");

            // The FullName setter replaces the text "default", in any letter case, with
            // Common.Folders.DatabaseFullName; any other text is stored as given.
            paramNode = SelectOrCreateNode("/settings/database/fullname", dbNode, "<fullname/>");
            if (paramNode != null)
            {
                ApplicationSettings.DatabaseSettings.FullName = paramNode.InnerText;
            }

            //rete
            netNode = SelectOrCreateNode("/settings/network", settingsNode, "<network/>");
            
            //webservices
            { 
                // The braces only scope the local wsNode; each service value below follows the
                // same select, check and copy pattern as the other sections.
                XmlNode wsNode = SelectOrCreateNode("/settings/network/webservices", netNode, "<webservices/>");

                    //syncronization
                paramNode = SelectOrCreateNode("/settings/network/webservices/syncronization/address", wsNode, "<address/>");
                if (paramNode != null)
                {
                        // Assigning through WebServiceHelper.Address means the text "default"
                        // restores the endpoint the service was constructed with.
                        ApplicationSettings.NetworkSettings.WebServices.Syncronization.Address = paramNode.InnerText;
                }

                    //authentication
                    paramNode = SelectOrCreateNode("/settings/network/webservices/authentication/address", wsNode, "<address/>");
                if (paramNode != null)
                {
                        ApplicationSettings.NetworkSettings.WebServices.Authentication.Address = paramNode.InnerText;
                }
                    //authentication reconnection timeouts
                    //1
                    paramNode = SelectOrCreateNode("/settings/network/webservices/authentication/retrydelay1", wsNode, "<retrydelay1/>");
                // The retry delays keep the values given to the authentication service's
                // constructor, 10 and 30, when the element is empty or rejected by Common.IsInt16.
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                            ApplicationSettings.NetworkSettings.WebServices.Authentication.RetryDelay1 = Int16.Parse(paramNode.InnerText);
                    }
                }
                    //2
                    paramNode = SelectOrCreateNode("/settings/network/webservices/authentication/retrydelay2", wsNode, "<retrydelay2/>");
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                            ApplicationSettings.NetworkSettings.WebServices.Authentication.RetryDelay2 = Int16.Parse(paramNode.InnerText);
                    }
                }

            }

            //links
            {
                XmlNode linksNode = SelectOrCreateNode("/settings/network/links", netNode, "<links/>");

                    //onlineresources
                    paramNode = SelectOrCreateNode("/settings/network/links/onlineresources", linksNode, "<onlineresources/>");
                if (paramNode != null)
                {
                        // LinkHelper.Address applies the same rule, so "default" in the file
                        // restores the built-in online resources address.
                        ApplicationSettings.NetworkSettings.Links.OnLineResources.Address = paramNode.InnerText;
                }
            }

            //proxy
            {
                XmlNode proxyNode = SelectOrCreateNode("/settings/network/proxy", netNode, "<proxy/>");

                //uso proxy
                paramNode = SelectOrCreateNode("/settings/network/proxy/useproxy", proxyNode, "<useproxy/>");
                if (paramNode.InnerText != null)
                {
                        // Only the exact text "1" turns the proxy on; "0", empty text, "true" or
                        // anything else leaves it off.
                        ApplicationSettings.NetworkSettings.Proxy.UseProxy = (paramNode.InnerText == "1");
                }
                //proxy address
                paramNode = SelectOrCreateNode("/settings/network/proxy/address", proxyNode, "<address/>");
                if (paramNode != null)
                {
                        ApplicationSettings.NetworkSettings.Proxy.Address = paramNode.InnerText;
                }
                //proxy port
                paramNode = SelectOrCreateNode("/settings/network/proxy/port", proxyNode, "<port/>");
                // Port keeps its current value, initially 0, when the text is rejected by
                // Common.IsInt16.
                if (paramNode != null)
                {
                        if (Common.IsInt16(paramNode.InnerText))
                        {
                            ApplicationSettings.NetworkSettings.Proxy.Port = Int16.Parse(paramNode.InnerText);
                        }
                }
                //proxy username
                paramNode = SelectOrCreateNode("/settings/network/proxy/user", proxyNode, "<user/>");
                if (paramNode != null)
                {
                        ApplicationSettings.NetworkSettings.Proxy.Username = paramNode.InnerText;
                }
                //proxy password
                paramNode = SelectOrCreateNode("/settings/network/proxy/password", proxyNode, "<password/>");
                if (paramNode != null)
                {
                        ApplicationSettings.NetworkSettings.Proxy.Password = paramNode.InnerText;
                }
                //proxy domain
                paramNode = SelectOrCreateNode("/settings/network/proxy/domain", proxyNode, "<domain/>");
                if (paramNode != null)
                {
                        ApplicationSettings.NetworkSettings.Proxy.Domain = paramNode.InnerText;
                }
                    // Hands the NetworkSettings.Proxy instance itself to both web services, so
                    // they share it and see later edits to it; without this call they keep the
                    // separate ProxyHelper created by WebServicesHelper's constructor.
                    ApplicationSettings.NetworkSettings.WebServices.UpdateProxy(ApplicationSettings.NetworkSettings.Proxy);
            }

            //plugins
            pluginsNode = SelectOrCreateNode("/settings/plugins", settingsNode, "<plugins/>");
            
            //plugin lorratix2.comm.manager
            {
                // Every timeout below is written into LORRATIX2CommManagerSettings, whose field
                // initializers supply both the values CreateDefault puts in a new file and the
                // fallback when a file value is rejected.
                XmlNode commManagerNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager", pluginsNode, "<lorratix2.comm.manager/>");
                
                //timeout start diagnosis                
                paramNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager/timeouts/startdiagnosis", commManagerNode, "<startdiagnosis/>");
                // Every timeout below follows the same rule: text that Common.IsInt16 rejects
                // keeps the default from LORRATIX2CommManagerSettingsHelper.
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                        ApplicationSettings.LORRATIX2CommManagerSettings.StartDiagnosisTimeout = Int16.Parse(paramNode.InnerText);
                    }
                }
                //timeout stop diagnosis                
                paramNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager/timeouts/stopdiagnosis", commManagerNode, "<stopdiagnosis/>");
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                        ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout = Int16.Parse(paramNode.InnerText);
                    }
                }
                //timeout loadcfg                
                paramNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager/timeouts/loadcfg", commManagerNode, "<loadcfg/>");
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                        ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout = Int16.Parse(paramNode.InnerText);
                    }
                }
                //timeout connect to tmdnano
                paramNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager/timeouts/connecttotmdnano", commManagerNode, "<connecttotmdnano/>");
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                        ApplicationSettings.LORRATIX2CommManagerSettings.ConnectToLORRATIXNanoTimeout = Int16.Parse(paramNode.InnerText);
                    }
                }
                //timeout create map file
                paramNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager/timeouts/createmapfile", commManagerNode, "<createmapfile/>");
                if (paramNode != null)
                {
                    // Unlike the other timeouts, this one can only be raised: a parsed value is
                    // taken only when it exceeds the current CreateMAPFileTimeout. With the
                    // default of 350, a file value of 200 is ignored and 400 is used.
                    if ((Common.IsInt16(paramNode.InnerText) && (Int16.Parse(paramNode.InnerText) > ApplicationSettings.LORRATIX2CommManagerSettings.CreateMAPFileTimeout)))
                    {
                        ApplicationSettings.LORRATIX2CommManagerSettings.CreateMAPFileTimeout = Int16.Parse(paramNode.InnerText);
                    }
                }
                //timeout create map file (check gps antenna)
                paramNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager/timeouts/gpsantenna", commManagerNode, "<gpsantenna/>");
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                        ApplicationSettings.LORRATIX2CommManagerSettings.GPSAntennaTimeout = Int16.Parse(paramNode.InnerText);
                    }
                }
                //timeout create map file (check gps module)
                paramNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager/timeouts/gpsmodule", commManagerNode, "<gpsmodule/>");
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                        ApplicationSettings.LORRATIX2CommManagerSettings.GPSModuleTimeout = Int16.Parse(paramNode.InnerText);
                    }
                }
                //timeout create map file (check gprs module)
                paramNode = SelectOrCreateNode("/settings/plugins/lorratix2.comm.manager/timeouts/gprsmodule", commManagerNode, "<gprsmodule/>");
                if (paramNode != null)
                {
                    if (Common.IsInt16(paramNode.InnerText))
                    {
                        ApplicationSettings.LORRATIX2CommManagerSettings.GPRSModuleTimeout = Int16.Parse(paramNode.InnerText);
                    }
                }
            }

            //resources
            resourceNode = SelectOrCreateNode("/settings/resources", settingsNode, "<resources/>");
                        
            //report templates info
            reporttemplateNode = SelectOrCreateNode("/settings/resources/reporttemplates", resourceNode, "<reporttemplates/>");

            //template vetture
            paramNode = SelectOrCreateNode("/settings/resources/reporttemplates/passengerscar", reporttemplateNode, $"<passengerscar>{ApplicationSettings.Resources.ReportTemplates.PassengersCar.PatternName}</passengerscar>");
            // For the resource patterns the inserted fragment carries the current pattern name, so
            // a missing element is recreated holding the built-in default and reading it back
            // leaves the pattern unchanged.
            if (paramNode != null)
            {
                // Text from the file replaces the pattern outright;
                // MultilanguageDocumentHelper.FullName fills its {0} placeholder, so a pattern
                // without one yields the same file name for both the localized and the neutral
                // lookup.
                ApplicationSettings.Resources.ReportTemplates.PassengersCar.PatternName = paramNode.InnerText;
            }
            //template veicoli commerciali leggeri
            paramNode = SelectOrCreateNode("/settings/resources/reporttemplates/lighttruck", reporttemplateNode, $"<lighttruck>{ApplicationSettings.Resources.ReportTemplates.LightTruck.PatternName}</lighttruck>");
            if (paramNode != null)
            {
                ApplicationSettings.Resources.ReportTemplates.LightTruck.PatternName = paramNode.InnerText;
            }
            //template camion
            paramNode = SelectOrCreateNode("/settings/resources/reporttemplates/truck", reporttemplateNode, $"<truck>{ApplicationSettings.Resources.ReportTemplates.Truck.PatternName}</truck>");
            if (paramNode != null)
            {
                ApplicationSettings.Resources.ReportTemplates.Truck.PatternName = paramNode.InnerText;
            }

            //installation guides info
            installationguideNode = SelectOrCreateNode("/settings/resources/installationguides", resourceNode, "<installationguides/>");
            //installazione kit lorratix2
            paramNode = SelectOrCreateNode("/settings/resources/installationguides/module_lorratix2", installationguideNode, $"<module_lorratix2>{ApplicationSettings.Resources.GenericInstallationGuides.ModuleLORRATIX2.PatternName}</module_lorratix2>");
            if (paramNode != null)
            {
                ApplicationSettings.Resources.GenericInstallationGuides.ModuleLORRATIX2.PatternName = paramNode.InnerText;
            }
            //installazione kit tmdnano 12v
            paramNode = SelectOrCreateNode("/settings/resources/installationguides/module_tmdnano_12v", installationguideNode, $"<module_tmdnano_12v>{ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano12v.PatternName}</module_tmdnano_12v>");
            if (paramNode != null)
            {
                ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano12v.PatternName = paramNode.InnerText;
            }
            //installazione kit tmdnano 24v
            paramNode = SelectOrCreateNode("/settings/resources/installationguides/module_tmdnano_24v", installationguideNode, $"<module_tmdnano_24v>{ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano24v.PatternName}</module_tmdnano_24v>");
            if (paramNode != null)
            {
                ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano24v.PatternName = paramNode.InnerText;
            }
            //installazione kit opzionali
            paramNode = SelectOrCreateNode("/settings/resources/installationguides/external_kits", installationguideNode, $"<external_kits>{ApplicationSettings.Resources.GenericInstallationGuides.ExternalKits.PatternName}</external_kits>");
            if (paramNode != null)
            {
                ApplicationSettings.Resources.GenericInstallationGuides.ExternalKits.PatternName = paramNode.InnerText;
            }

            //abilitazione messaggi di conferma
            mboxconfirmationsNode = SelectOrCreateNode("/settings/mboxconfirmations", settingsNode, "<mboxconfirmations/>");

            // Each child's first two attributes are taken by position, as id and value, in the
            // order CreateDefault and UpdateMboxConfirmationsNode write them; attribute names are
            // not checked. The default <mbox id="1" value="0"/> becomes AddItem(1, 0, true), and
            // passing true leaves SettingsChanged untouched. AddItem uses Dictionary.Add, so an ID
            // already in the collection throws.
            foreach (XmlNode mboxNode in mboxconfirmationsNode.ChildNodes)
            {
                    ApplicationSettings.MessageBoxConfirmations.AddItem(Common.String2Int(mboxNode.Attributes[0].Value), Common.String2Int(mboxNode.Attributes[1].Value), true);
            }

            return true;
        }

        /// <summary>
        /// Writes in-memory settings back to the document and then to disk, but only when
        /// SettingsChanged is set. Only the log level, the serial port type and name, and the
        /// message-box confirmations are copied into the document; everything else is saved as it
        /// currently stands in xmlDocument, including elements ReadSettings inserted. It needs
        /// xmlDocument from a prior successful ReadSettings.
        /// </summary>
        public static bool SaveSettings()
        {
            bool retValue = false;
            

            // Returning true here reports success without touching the file, so a session with no
            // changes never rewrites it.
            if (!ApplicationSettings.SettingsChanged)
            {
                return true;
            }

            //LOG Level
            retValue = UpdateNode("/settings/log/level", ((int)LogManager.Level).ToString());
            //Serial Port settings
            retValue = UpdateNode("/settings/serialport/type", PortType2String(ApplicationSettings.SerialPortSettings.Type));
            // UpdateNode only changes existing elements; for an absent element it returns false
            // and adds nothing.
            retValue = UpdateNode("/settings/serialport/name", ApplicationSettings.SerialPortSettings.Name);
            
            foreach (KeyValuePair<int, int> confirmation in ApplicationSettings.MessageBoxConfirmations.Items)
            {
                // Builds an XPath such as /settings/mboxconfirmations/mbox[@id='3'] for key 3; an
                // existing mbox has its value attribute replaced, otherwise a new element is
                // appended under the mboxconfirmations node.
                retValue = UpdateMboxConfirmationsNode("/settings/mboxconfirmations/mbox", $"[@id='{confirmation.Key.ToString()}']", xmlDocument.SelectSingleNode("/settings/mboxconfirmations"), confirmation.Key.ToString(), confirmation.Value.ToString());
            }

            // Every earlier assignment to retValue is overwritten here, so the method's result
            // reflects only whether the file write succeeded.
            retValue = Save();

            if (retValue)
            {
                // The flag is cleared only after a successful write, so a failed save leaves it
                // set and a later SaveSettings call writes again.
                ApplicationSettings.SettingsChanged = false;
            }
            
            return retValue;
        }

        /// <summary>
        /// Returns the node at the XPath Node or, when none matches, appends the UseIfNodeNotFound
        /// fragment to ParentNode (or to the document when ParentNode is null), marks the settings
        /// changed and searches again. The result is whatever the second search finds, so it can be
        /// null when the fragment does not produce a node at that path; callers test for null
        /// before reading. Example: with no log element, "/settings/log", the settings node and
        /// "&lt;log/&gt;" append an empty log element under settings and return it.
        /// </summary>
        private static XmlNode SelectOrCreateNode(string Node, XmlNode ParentNode, string UseIfNodeNotFound)
        {
            XmlNode retNode = null;

            //cerco il nodo specificato
            retNode = xmlDocument.SelectSingleNode(Node);

            //se il nodo non e stato trovato
            if (retNode == null)
            {
                //se non ho specificato ParentNode assumo che Node e' un nodo root
                if (ParentNode == null)
                {
                    // Appending to the document's markup only works while it has no root element,
                    // since XML allows a single root; this is the case for a missing settings
                    // element.
                    xmlDocument.InnerXml += UseIfNodeNotFound;
                }
                else //inline del nodeToAdd
                {
                    // Appending through InnerXml reparses the target's whole content, so all its
                    // children become new node objects; nodes fetched earlier from inside that
                    // parent no longer belong to the document, which is why the node is looked up
                    // again by XPath afterwards.
                    ParentNode.InnerXml += UseIfNodeNotFound;
                }
                
                // Any insertion marks the settings dirty so that SaveSettings will write the
                // completed file.
                ApplicationSettings.SettingsChanged = true;
                //provo nuovamente a cercare il nodo dopo l'operazione di creazione
                retNode = xmlDocument.SelectSingleNode(Node);
            }

            return retNode;
        }

        /// <summary>
        /// Sets the text of the first node matching the XPath and returns true, or returns false
        /// and changes nothing when no node matches. Setting InnerText replaces all of that node's
        /// children with a single text node.
        /// </summary>
        private static bool UpdateNode(string Node, string Value)
        {
            bool retValue = false;

            XmlNode aNode = null;
            
            //cerco il nodo specificato
            aNode = xmlDocument.SelectSingleNode(Node);

            //se il nodo e stato trovato
            if (aNode != null)
            {
                //aggiorno il valore del nodo
                aNode.InnerText = Value;
                retValue = true;
            }

            return retValue;
        }

        /// <summary>
        /// Updates or adds the mbox element for one confirmation; Node and SearchXPathCriteria are
        /// concatenated into one XPath. A found element must already carry a value attribute,
        /// because that attribute is indexed by name.
        /// </summary>
        private static bool UpdateMboxConfirmationsNode(string Node, string SearchXPathCriteria, XmlNode ParentNode, string ID, string Value)
        {
            bool retValue = false;

            XmlNode aNode = null;

            //cerco il nodo specificato - quello aggiornato
            aNode = xmlDocument.SelectSingleNode(Node + SearchXPathCriteria);

            //se il nodo e stato trovato
            if (aNode != null)
            {
                //aggiorno il valore del nodo
                aNode.Attributes["value"].Value = Value;
                retValue = true;
            }
            else //se il nodo non esiste lo creo nel nodo padre passato come parametro
            {
                // Example: ID "5" and Value "1" append <mbox id="5" value="1"/> to the parent,
                // with id first so that ReadSettings, which reads attributes by position, gets
                // them in the right order.
                ParentNode.InnerXml += $@"<mbox id=""{ID}"" value=""{Value}""/>";
                retValue = true;
            }

            return retValue;
        }
        
        /// <summary>
        /// Case-insensitive parse of the serial port type; anything other than manual or auto,
        /// including empty text, gives Unknown. The argument is lowercased, so it must not be null.
        /// </summary>
        private static PortTypeEnum String2PortType(string type)
        {
            PortTypeEnum retValue = PortTypeEnum.Unknown;

            switch (type.ToLowerInvariant())
            {
                case "manual":
                    retValue = PortTypeEnum.Manual;
                    break;

                case "auto":
                    retValue = PortTypeEnum.Auto;
                    break;

                default:
                    retValue = PortTypeEnum.Unknown;
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Inverse of String2PortType, producing the lowercase words String2PortType accepts, so a
        /// saved type reads back as the same value.
        /// </summary>
        private static string PortType2String(PortTypeEnum type)
        {
            string retValue = "unknown";

            switch (type)
            {
                case PortTypeEnum.Manual:
                    retValue = "manual";
                    break;

                case PortTypeEnum.Auto:
                    retValue = "auto";
                    break;

                case PortTypeEnum.Unknown:
                    retValue = "unknown";
                    break;
            }


            return retValue;
        }

        /// <summary>
        /// Maps the one-digit codes that LogLevel2String writes back to log levels; any other text,
        /// for example "0" or "5", gives None.
        /// </summary>
        private static LogManager.LogLevelEnum String2LogLevel(string type)
        {
            LogManager.LogLevelEnum retValue = LogManager.LogLevelEnum.None;

            switch (type.ToLowerInvariant())
            {
                case "1":
                    retValue = LogManager.LogLevelEnum.Critical;
                    break;

                case "2":
                    retValue = LogManager.LogLevelEnum.Warning;
                    break;

                case "3":
                    retValue = LogManager.LogLevelEnum.Information;
                    break;

                case "4":
                    retValue = LogManager.LogLevelEnum.Debug;
                    break;

                default:
                    retValue = LogManager.LogLevelEnum.None;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Produces the code CreateDefault puts in the level element: Critical gives "1" up to
        /// Debug giving "4", and every other level "0".
        /// </summary>
        private static string LogLevel2String(LogManager.LogLevelEnum level)
        {
            string retValue = "0";

            switch (level)
            {
                case LogManager.LogLevelEnum.Critical:
                    retValue = "1";
                    break;
                case LogManager.LogLevelEnum.Warning:
                    retValue = "2";
                    break;
                case LogManager.LogLevelEnum.Information:
                    retValue = "3";
                    break;
                case LogManager.LogLevelEnum.Debug:
                    retValue = "4";
                    break;
                default:
                    retValue = "0";
                    break;
            }

            return retValue;
        }

        #endregion //lettura e scrittura impostazioni

        #endregion //funzioni pubbliche
        #region Types

        /// <summary>
        /// Groups all file-backed settings. One instance lives in
        /// SettingsManager.ApplicationSettings; its nested helpers are created with their defaults
        /// here, before any file is read, and ReadSettings overwrites them field by field.
        /// </summary>
        public class ApplicationSettingsHelper
        {
            /// <summary>
            /// Dirty flag for the XML file: set by SelectOrCreateNode and by
            /// MessageBoxConfirmationsHelper changes, cleared by SaveSettings after a successful
            /// write. Assigning the plain fields of the nested helpers does not set it.
            /// </summary>
            public bool SettingsChanged = false;

            public SerialPortSettingsHelper SerialPortSettings = new SerialPortSettingsHelper();
            public DatabaseSettingsHelper DatabaseSettings = new DatabaseSettingsHelper();
            public NetworkSettingsHelper NetworkSettings = new NetworkSettingsHelper();
            public MessageBoxConfirmationsHelper MessageBoxConfirmations = new MessageBoxConfirmationsHelper();
            public LORRATIX2CommManagerSettingsHelper LORRATIX2CommManagerSettings = new LORRATIX2CommManagerSettingsHelper();
            public ResourcesHelper Resources = new ResourcesHelper();

            #region serial port settings

            /// <summary>
            /// The list starts empty; ReadSettings appends the lowercased identifiers found in the
            /// file.
            /// </summary>
            public class SerialPortSettingsHelper
            {
                /// <summary>
                /// Type Auto and Name "auto" are the values CreateDefault writes when it builds a
                /// new file.
                /// </summary>
                public PortTypeEnum Type = PortTypeEnum.Auto;
                public string Name = "auto";
                public List<string> USB_Vids_Pids;

                public SerialPortSettingsHelper()
                {
                    USB_Vids_Pids = new List<string>();
                }
                
            }

            #endregion //serial port settings
            
            #region database settings
            
            public class DatabaseSettingsHelper
            {
                private string fullName;
                
                public DatabaseSettingsHelper() { }

                public string FullName
                {
                    get { return this.fullName; }
                    // The value is lowercased for the comparison, so it must not be null. Example:
                    // "DEFAULT" stores Common.Folders.DatabaseFullName, while any other path is
                    // kept as given.
                    set
                    {
                        this.fullName = value;
                        if (fullName.ToLower() == "default")
                        {
                            this.fullName = Common.Folders.DatabaseFullName;
                        }
                    }
                }
            }

            #endregion //database settings
            #region network settings

            public class NetworkSettingsHelper
            {
                public WebServicesHelper WebServices;
                public LinksHelper Links;
                public ProxyHelper Proxy;

                public NetworkSettingsHelper()
                {
                    WebServices = new WebServicesHelper();
                    Links = new LinksHelper();
                    Proxy = new ProxyHelper();
                }

                #region services

                /// <summary>
                /// Holds the synchronization and authentication endpoints. Both start with the same
                /// built-in address and share one ProxyHelper, which UpdateProxy swaps for an
                /// external instance.
                /// </summary>
                public class WebServicesHelper
                {
                    private WebServiceHelper syncronizationWS;
                    private WebServiceHelper authenticationWS;
                    private ProxyHelper proxy;

                    public WebServicesHelper()
                    {
                        proxy = new ProxyHelper();
                        syncronizationWS = new WebServiceHelper("http://garrelor.example/GarreLorWS/GarreLorWS.asmx", proxy);
                        authenticationWS = new WebServiceHelper("http://garrelor.example/GarreLorWS/GarreLorWS.asmx", proxy, 10, 30);
                    }

                    /// <summary>
                    /// Replaces the proxy on this object and on both services with the caller's
                    /// instance; the reference is shared, so later edits to that object reach both
                    /// services.
                    /// </summary>
                    public void UpdateProxy(ProxyHelper Proxy)
                    {
                        proxy = Proxy;
                        syncronizationWS.Proxy = proxy;
                        authenticationWS.Proxy = proxy;
                    }

                    public WebServiceHelper Syncronization
                    {
                        get
                        {
                            return syncronizationWS;
                        }
                    }
                    public WebServiceHelper Authentication
                    {
                        get
                        {
                            return authenticationWS;
                        }
                    }
                }

                /// <summary>
                /// One service endpoint. The address given to the constructor is remembered as
                /// defaultAddress so that "default" can be resolved later, and each retry delay
                /// stays 0 unless a constructor or setter provides it.
                /// </summary>
                public class WebServiceHelper
                {
                    private string defaultAddress;
                    private string address;
                    private Int32 retryDelay1;
                    private Int32 retryDelay2;
                    private ProxyHelper proxy;

                    public WebServiceHelper(string Address)
                    {
                        address = Address;
                        defaultAddress = Address;
                        proxy = new ProxyHelper();
                    }

                    public WebServiceHelper(string Address, ProxyHelper Proxy)
                    {
                        address = Address;
                        defaultAddress = Address;
                        proxy = Proxy;
                    }

                    public WebServiceHelper(string Address, ProxyHelper Proxy, int RetryDelay1)
                    {
                        address = Address;
                        defaultAddress = Address;
                        proxy = Proxy;
                        retryDelay1 = RetryDelay1;
                    }

                    public WebServiceHelper(string Address, ProxyHelper Proxy, int RetryDelay1, int RetryDelay2)
                    {
                        address = Address;
                        defaultAddress = Address;
                        proxy = Proxy;
                        retryDelay1 = RetryDelay1;
                        retryDelay2 = RetryDelay2;
                    }

                    /// <summary>
                    /// The new value is lowercased for the comparison, so null cannot be assigned.
                    /// Example: reading "Default" from the file restores the constructor's address,
                    /// while any other text replaces it.
                    /// </summary>
                    public string Address
                    {
                        get { return this.address; }
                        set
                        {
                            this.address = value;
                            if (this.address.ToLower() == "default")
                            {
                                this.address = defaultAddress;
                            }
                        }
                    }

                    public ProxyHelper Proxy
                    {
                        get { return this.proxy; }
                        set { this.proxy = value; }
                    }

                    public Int32 RetryDelay1
                    {
                        get { return this.retryDelay1; }
                        set { this.retryDelay1 = value; }
                    }

                    public Int32 RetryDelay2
                    {
                        get { return this.retryDelay2; }
                        set { this.retryDelay2 = value; }
                    }
                }

                #endregion //services

                #region links

                /// <summary>
                /// Holds the external links; the online resources link starts from a built-in
                /// address that "default" in the file restores.
                /// </summary>
                public class LinksHelper
                {
                    private LinkHelper linkOnLineResources;

                    public LinksHelper()
                    {
                        linkOnLineResources = new LinkHelper("http://onlineresources.example");
                    }

                    public LinkHelper OnLineResources
                    {
                        get
                        {
                            return linkOnLineResources;
                        }
                    }
                }

                public class LinkHelper
                {
                    private string defaultAddress;
                    private string address;

                    public LinkHelper(string Address)
                    {
                        address = Address;
                        defaultAddress = Address;
                    }

                    /// <summary>
                    /// Same rule as WebServiceHelper.Address: "default" in any letter case restores
                    /// the constructor's address, and the value must not be null.
                    /// </summary>
                    public string Address
                    {
                        get { return this.address; }
                        set
                        {
                            this.address = value;
                            if (this.address.ToLower() == "default")
                            {
                                this.address = defaultAddress;
                            }
                        }
                    }
                }
                #endregion //links

                #region proxy

                /// <summary>
                /// Plain holder for proxy values; the parameterless constructor leaves UseProxy
                /// false, Port 0 and the strings null until ReadSettings fills them.
                /// </summary>
                public class ProxyHelper
                {
                    private bool useProxy;
                    private string address;
                    private int port;
                    private string username;
                    private string password;
                    private string domain;

                    public ProxyHelper()
                    {
                    }

                    public ProxyHelper(bool UseProxy, string Address, int Port, string Username, string Password, string Domain)
                    {
                        useProxy = UseProxy;
                        address = Address;
                        port = Port;
                        username = Username;
                        password = Password;
                        domain = Domain;
                    }

                    public bool UseProxy
                    {
                        get { return useProxy; }
                        set { useProxy = value; }
                    }

                    public string Address
                    {
                        get { return address; }
                        set { address = value; }
                    }

                    public int Port
                    {
                        get { return port; }
                        set { port = value; }
                    }

                    public string Username
                    {
                        get { return username; }
                        set { username = value; }
                    }

                    public string Password
                    {
                        get { return password; }
                        set { password = value; }
                    }

                    public string Domain
                    {
                        get { return domain; }
                        set { domain = value; }
                    }
                }

                #endregion //proxy
            }

            #endregion //network settings
            #region messagebox confirmations

            /// <summary>
            /// Keeps confirmation choices keyed by message box ID; SaveSettings writes every entry
            /// back as an mbox element.
            /// </summary>
            public class MessageBoxConfirmationsHelper
            {
                private Dictionary<int, int> messageBoxConfirmations = new Dictionary<int, int>();

                public void AddItem(int MessageBoxID, int Value)
                {
                    AddItem(MessageBoxID, Value, false);
                }

                /// <summary>
                /// Uses Dictionary.Add, so an ID that is already present throws; SetValue accepts
                /// both new and existing IDs. ReadSettings passes FromXML as true so that values
                /// coming from the file do not mark the settings changed.
                /// </summary>
                public void AddItem(int MessageBoxID, int Value, bool FromXML)
                {
                    messageBoxConfirmations.Add(MessageBoxID, Value);
                    if (!FromXML)
                    {
                        SettingsManager.ApplicationSettings.SettingsChanged = true;
                    }
                }

                public int GetValue(int MessageBoxID)
                {
                    int retValue = int.MinValue;
                    messageBoxConfirmations.TryGetValue(MessageBoxID, out retValue);
                    return retValue;
                }

                /// <summary>
                /// SettingsChanged is set only when the ID is new or its stored value differs;
                /// storing the same value again leaves the flag as it was.
                /// </summary>
                public void SetValue(int MessageBoxID, int Value)
                {
                    if (messageBoxConfirmations.ContainsKey(MessageBoxID))
                    {
                        if (messageBoxConfirmations[MessageBoxID] != Value)
                        {
                            messageBoxConfirmations[MessageBoxID] = Value;
                            SettingsManager.ApplicationSettings.SettingsChanged = true;
                        }
                    }
                    else
                    {
                        messageBoxConfirmations.Add(MessageBoxID, Value);
                        SettingsManager.ApplicationSettings.SettingsChanged = true;
                    }
                }

                /// <summary>
                /// Returns the live dictionary itself, so callers that change it directly do not
                /// set SettingsChanged.
                /// </summary>
                public Dictionary<int, int> Items
                {
                    get
                    {
                        return messageBoxConfirmations;
                    }
                }
            }

            #endregion //messagebox confirmations
            #region LORRATIX2CommManager settings

            /// <summary>
            /// Timeout defaults for the communication plugin, written into a new settings file by
            /// CreateDefault and kept whenever ReadSettings rejects a value from the file.
            /// </summary>
            public class LORRATIX2CommManagerSettingsHelper
            {
                public int ConnectToLORRATIXNanoTimeout = 180;
                public int StartDiagnosisTimeout = 30;
                public int StopDiagnosisTimeout = 30;
                public int LoadCFGTimeout = 15;
                public int FormatFileSystem = 20;
                public int CreateMAPFileTimeout = 350;
                public int GPSAntennaTimeout = 10;
                public int GPSModuleTimeout = 120;
                public int GPRSModuleTimeout = 180;

                public LORRATIX2CommManagerSettingsHelper()
                {

                }
            }

            #endregion //LORRATIX2CommManager settings
            #region resources settings

            public class ResourcesHelper
            {
                public ReportTemplatesHelper ReportTemplates = new ReportTemplatesHelper();
                public GenericInstallationGuidesHelper GenericInstallationGuides = new GenericInstallationGuidesHelper();

                /// <summary>
                /// Report PDF name patterns located in Common.Folders.ReportsTemplates; {0} is
                /// filled by MultilanguageDocumentHelper.FullName. Agri has no element in the
                /// settings file, so ReadSettings never changes its pattern.
                /// </summary>
                public class ReportTemplatesHelper
                {
                    public MultilanguageDocumentHelper PassengersCar;
                    public MultilanguageDocumentHelper Truck;
                    public MultilanguageDocumentHelper LightTruck;
                    public MultilanguageDocumentHelper Agri;

                    public ReportTemplatesHelper()
                    {
                        PassengersCar = new MultilanguageDocumentHelper("template_passengerscar{0}.pdf", Common.Folders.ReportsTemplates);
                        Truck = new MultilanguageDocumentHelper("template_truck{0}.pdf", Common.Folders.ReportsTemplates);
                        LightTruck = new MultilanguageDocumentHelper("template_lighttruck{0}.pdf", Common.Folders.ReportsTemplates);
                        Agri = new MultilanguageDocumentHelper("template_agri{0}.pdf", Common.Folders.ReportsTemplates);
                    }
                }

                /// <summary>
                /// Installation guide PDF patterns, resolved the same way under
                /// Common.Folders.GenericInstallationGuides and overridable from the
                /// installationguides section of the file.
                /// </summary>
                public class GenericInstallationGuidesHelper
                {
                    public enum GenericInstallationGuideEnum
                    {
                        LORRATIX2AndLORRATIXNano,
                        OptionalKits,
                        GPS,
                        GPRS
                    }

                    public MultilanguageDocumentHelper ModuleLORRATIX2;
                    public MultilanguageDocumentHelper ModuleTMDnano12v;
                    public MultilanguageDocumentHelper ModuleTMDnano24v;
                    public MultilanguageDocumentHelper ExternalKits;

                    public GenericInstallationGuidesHelper()
                    {
                        ModuleLORRATIX2 = new MultilanguageDocumentHelper("lorratix2_manual{0}.pdf", Common.Folders.GenericInstallationGuides);
                        ModuleTMDnano12v = new MultilanguageDocumentHelper("tmdnano_12v_manual{0}.pdf", Common.Folders.GenericInstallationGuides);
                        ModuleTMDnano24v = new MultilanguageDocumentHelper("tmdnano_24v_manual{0}.pdf", Common.Folders.GenericInstallationGuides);
                        ExternalKits = new MultilanguageDocumentHelper("external_kits_manual{0}.pdf", Common.Folders.GenericInstallationGuides);
                    }
                }

                /// <summary>
                /// Pairs a file name pattern with the folder holding its documents; PatternName can
                /// be replaced by the value read from settings, while documentRoot is fixed at
                /// construction.
                /// </summary>
                public class MultilanguageDocumentHelper
                {
                    private string patternName;
                    private string documentRoot;

                    public MultilanguageDocumentHelper(string PatternName, string DocumentRoot)
                    {
                        patternName = PatternName;
                        documentRoot = DocumentRoot;
                    }

                    public string PatternName
                    {
                        get { return this.patternName; }
                        set { this.patternName = value; }
                    }

                    /// <summary>
                    /// Looks for a language-specific file first, then a neutral one, and returns
                    /// null when neither exists on disk. Example: the pattern template_truck{0}.pdf
                    /// with an application culture LCID of 1040 tries template_truck_1040.pdf in
                    /// the root folder, then template_truck.pdf.
                    /// </summary>
                    public string FullName
                    {
                        get
                        {
                            string retValue = null;

                            //se esiste un documento per la lingua specificata use it
                            retValue = Path.Combine(documentRoot, String.Format(PatternName, "_" + GlobalizationManager.ApplicationCultureInfo.LCID.ToString()));
                            
                            if (!File.Exists(retValue))
                            {
                                //se non esiste il documento per la localizzazione corrente usa il documento senza localizzazione
                                retValue = Path.Combine(documentRoot, String.Format(PatternName, String.Empty));
                                //se non esiste nemmeno questo, ritorna null
                                if (!File.Exists(retValue))
                                {
                                    retValue = null;
                                }
                            }
                            
                            return retValue;
                        }
                    }

                }
            }

            #endregion //resources settings
        }

        /// <summary>
        /// Per-user preferences kept in the current user's registry hive; its ReadSettings and
        /// SaveSettings work independently of SettingsManager.ReadSettings and SaveSettings and of
        /// the XML file.
        /// </summary>
        public class UserSettingsHelper
        {
            /// valore della cultura corrente per l'applicazione
            public string Culture = "it-IT";
            /// info sull'ultimo utente loggato al servizio
            public LastLoggedUserHelper LastLoggedUser;
            /// momento dell'ultimo accesso col Login
            public DateTime LastAccess = DateTime.MinValue;
            /// momento dell'ultima sincronizzazione
            public DateTime LastSyncronization = DateTime.MinValue;

            /// <summary>
            /// Both flags are stored in the registry as a DWORD, 1 for true and 0 for false.
            /// </summary>
            public bool ExtendedFiltersExpanded = false;
            public bool LogListExpanded = false;

            public UserSettingsHelper()
            {
                this.LastLoggedUser = new LastLoggedUserHelper();
            }

            /// <summary>
            /// Reads the values from the application's key under HKEY_CURRENT_USER. Returns false,
            /// leaving every field as it was, when the key does not exist; also returns false when
            /// any read throws, in which case fields read before the failure keep their new values.
            /// </summary>
            public bool ReadSettings()
            {
                bool retValue = false;
                int intValue = 0;
                string stringValue = null;
                RegistryKey rg = null;

                rg = Registry.CurrentUser.OpenSubKey("Software\\Jalvefen S.p.A.\\GarreLor");

                if (rg != null)
                {
                    try
                    {
                        //last logged user
                        stringValue = (string)(rg.GetValue("LastLoggedUser", string.Empty));
                        LastLoggedUser.Username = stringValue;
                        //last logged password, protected for the current user (a value of an older version reads as none)
                        byte[] protectedPassword = rg.GetValue("LastLoggedPassword") as byte[];
                        // The password is stored encrypted with the Windows Data Protection API
                        // for the current user, so only that user's profile can decrypt it; a
                        // missing value, or one that is not binary, reads as an empty string.
                        // Unprotect throws when the data cannot be decrypted, which ends the read
                        // through the catch below.
                        LastLoggedUser.Password = (protectedPassword == null) ? string.Empty : Encoding.UTF8.GetString(ProtectedData.Unprotect(protectedPassword, null, DataProtectionScope.CurrentUser));

                        // Any stored number other than 1, including the 0 used when the value is
                        // missing, gives false.
                        intValue = Convert.ToInt32(rg.GetValue("ExtendedFiltersExpanded", 0));
                        if (intValue == 1)
                        {
                            this.ExtendedFiltersExpanded = true;
                        }
                        else
                        {
                            this.ExtendedFiltersExpanded = false;
                        }

                        intValue = Convert.ToInt32(rg.GetValue("LogListExpanded", 0));
                        if (intValue == 1)
                        {
                            this.LogListExpanded = true;
                        }
                        else
                        {
                            this.LogListExpanded = false;
                        }

                        //ultima sincronizzazione
                        stringValue = (string)rg.GetValue("LastSyncronizationDateTime", null);
                        if (stringValue != null)
                        {
                            // Parses the same format SaveSettings writes; when parsing fails,
                            // TryParseExact sets LastSyncronization to DateTime.MinValue.
                            DateTime.TryParseExact(stringValue, "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out this.LastSyncronization);
                        }

                        //language settings
                        stringValue = (string)rg.GetValue("Language", null);
                        if (stringValue != null)
                        {
                            Culture = stringValue;
                        }
                        
                        // Reached only when every read above succeeded.
                        retValue = true;
                    }
                    catch
                    {
                    }

                    // The key is closed whether or not a read threw, because the catch above
                    // swallows the exception.
                    rg.Close();
                    rg = null;
                }

                return retValue;
            }

            /// <summary>
            /// Opens the key for writing, creating it when absent, and writes every user value.
            /// Returns true only when all writes succeed; an exception is swallowed and yields
            /// false, possibly after some values were already written.
            /// </summary>
            public bool SaveSettings()
            {
                bool retValue = false;
                RegistryKey rg = null;

                // The second argument requests write access, which SetValue needs on this handle.
                rg = Registry.CurrentUser.OpenSubKey("Software\\Jalvefen S.p.A.\\GarreLor", true);
                if (rg == null)
                {
                    rg = Registry.CurrentUser.CreateSubKey("Software\\Jalvefen S.p.A.\\GarreLor");
                }

                if (rg != null)
                {
                    try
                    {
                        //last logged user
                        rg.SetValue("LastLoggedUser", LastLoggedUser.Username, RegistryValueKind.String);
                        //last logged password, protected for the current user
                        rg.SetValue("LastLoggedPassword", ProtectedData.Protect(Encoding.UTF8.GetBytes(LastLoggedUser.Password), null, DataProtectionScope.CurrentUser), RegistryValueKind.Binary);
                        //ExtendedFiltersExpanded
                        if (this.ExtendedFiltersExpanded)
                        {
                            // Booleans are saved as DWORD 1 or 0, matching the comparison with 1
                            // in ReadSettings.
                            rg.SetValue("ExtendedFiltersExpanded", 1, RegistryValueKind.DWord);
                        }
                        else
                        {
                            rg.SetValue("ExtendedFiltersExpanded", 0, RegistryValueKind.DWord);
                        }
                        //LogListExpanded
                        if (this.LogListExpanded)
                        {
                            rg.SetValue("LogListExpanded", 1, RegistryValueKind.DWord);
                        }
                        else
                        {
                            rg.SetValue("LogListExpanded", 0, RegistryValueKind.DWord);
                        }
                        //momento dell'ultimo accesso
                        rg.SetValue("LastAccess", this.LastAccess.ToString("yyyy-MM-dd HH:mm:ss"), RegistryValueKind.String);
                        //ultima sincronizzazione
                        rg.SetValue("LastSyncronizationDateTime", this.LastSyncronization.ToString("yyyy-MM-dd HH:mm:ss"), RegistryValueKind.String);
                        //lingua
                        rg.SetValue("Language", Culture, RegistryValueKind.String);
                        
                        retValue = true;
                    }
                    catch
                    {
                    }

                    rg.Close();
                    rg = null;
                }

                return retValue;
            }

            /// <summary>
            /// Both fields start empty, which also matches what ReadSettings stores when no
            /// username or password value exists in the registry.
            /// </summary>
            public class LastLoggedUserHelper
            {
                public string Username = string.Empty;
                public string Password = string.Empty;
                public LastLoggedUserHelper()
                {

                }
            }
            
        }
        #endregion //Types
    }
}
