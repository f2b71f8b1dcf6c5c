/*
 * Imports
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Text;

using GarreLor.Classes;
using static GarreLor.Classes.ProcedureResultHelper;
using GarreLor.Database;
using GarreLor.DiagManager;

namespace GarreLor.Forms
{
    public partial class Step06Configurazione : ChildTemplate
    {
        /*
         * Pratice data
         */
        private Boolean PraticeData_Prepare()
        {
            // Only a missing LORRATIX2 article or a missing partial template clears this flag. Missing
            // kits, sensors or a nano device never do, and processing goes on either way so every
            // other kit is still filled.
            Boolean ok = true;
            // currentSnToTest serves as the ref buffer for every debug input box. It is loaded
            // with the current value before each Show call. It is copied back into ProcedureResult
            // only when the first button is chosen.
            String currentSnToTest;
            String logText = null;
            // Every branch that reads ibRes assigns it from an input box first, so this starting
            // value never decides whether a value is changed.
            CustomInputBox.DialogResultEnum ibRes = CustomInputBox.DialogResultEnum.FirstButton;

            LogManager.Log(LogManager.GetCurrentMethodName(), "preparing pratice data for configuration and testing..", LogManager.LogTypeEnum.Information);

            // Just for readability
            Byte SelectedVersionSwID = WindowsManager.SelectedPratica.tblVersioniSW.ID;


            /*
             * Pratice data
             */
            GarreLor.Database.tblArticoliPratiche lorratix2ModuleArticle = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.LORRATIX2, WindowsManager.ArticoliPratica);

            // Both nano variants are looked up. Below, the 12v article wins when both are present,
            // because the 24v branch is only reached through else.
            GarreLor.Database.tblArticoliPratiche tmdnano12vModuleArticle = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.LORRATIX2nano12v, WindowsManager.ArticoliPratica);
            GarreLor.Database.tblArticoliPratiche tmdnano24vModuleArticle = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.LORRATIX2nano24v, WindowsManager.ArticoliPratica);

            // Each kit lookup yields null when the pratice has no such article. A null here means
            // that kit's fields in ProcedureResult.ExternalKits are not written by this method.
            GarreLor.Database.tblArticoliPratiche trfidModuleArticle = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_TRFID, WindowsManager.ArticoliPratica);
            GarreLor.Database.tblArticoliPratiche tnModuleArticle = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.TTK, WindowsManager.ArticoliPratica);
            GarreLor.Database.tblArticoliPratiche bmModuleArticle = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_BloccoMotore, WindowsManager.ArticoliPratica);
            // The third argument runs from 1 to 8, one call per temperature sensor slot of the
            // same category, so this method reads at most these eight slots.
            GarreLor.Database.tblArticoliPratiche tempModuleArticle_1 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 1);
            GarreLor.Database.tblArticoliPratiche tempModuleArticle_2 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 2);
            GarreLor.Database.tblArticoliPratiche tempModuleArticle_3 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 3);
            GarreLor.Database.tblArticoliPratiche tempModuleArticle_4 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 4);
            GarreLor.Database.tblArticoliPratiche tempModuleArticle_5 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 5);
            GarreLor.Database.tblArticoliPratiche tempModuleArticle_6 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 6);
            GarreLor.Database.tblArticoliPratiche tempModuleArticle_7 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 7);
            GarreLor.Database.tblArticoliPratiche tempModuleArticle_8 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 8);


            /*
             * LORRATIX2 Device
             */
            if (lorratix2ModuleArticle != null)
            {
                // Description is set before the debug prompt, because the prompt builds both its
                // title and its text from it.
                WindowsManager.ProcedureResult.LORRATIX2Module.Description = GlobalizationManager.GetString("IDS_RES01");
                WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber = lorratix2ModuleArticle.NSerie;
                // The firmware floor depends on both the article's catalogue ID and the SW version
                // chosen for the pratice. The same article can therefore carry a different
                // MinimumRequiredFWVersion under another selected version.
                WindowsManager.ProcedureResult.LORRATIX2Module.MinimumRequiredFWVersion = DataManager.Articoli.MinimumRequiredVersion(lorratix2ModuleArticle.tblArticoli.ID, SelectedVersionSwID);
                // Only at log level DebugJALVEFEN can the operator override the serial number
                // taken from the pratice article. At any other level the article's NSerie is used
                // as is.
                if (LogManager.Level == LogManager.LogLevelEnum.DebugJALVEFEN)
                {
                    currentSnToTest = WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber;
                    // The current serial is passed by ref, so the box opens pre-filled with it,
                    // and whatever the user types comes back in currentSnToTest.
                    ibRes = Common.InputBox.Show(GlobalizationManager.GetString("STP06_IBOX01_DESCRIPTION", WindowsManager.ProcedureResult.LORRATIX2Module.Description), GlobalizationManager.GetString("STP06_IBOX01_TITLE", WindowsManager.ProcedureResult.LORRATIX2Module.Description), ref currentSnToTest, CustomInputBox.IconEnum.Question, GlobalizationManager.GetString("MBOX_IDS_RES01"), GlobalizationManager.GetString("MBOX_IDS_RES02"), 10);
                    // Only the first button commits the edit. Any other result leaves
                    // PraticeSerialNumber as read from the article, even if the text in the box
                    // was changed.
                    if (ibRes == CustomInputBox.DialogResultEnum.FirstButton)
                    {
                        // This is logged before the assignment so the message still holds both the
                        // old and the new serial. It uses the Critical type so the manual change
                        // stands out in the log.
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("LORRATIX2 Serial Number changed by user from {0} to {1}", WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber, currentSnToTest), LogManager.LogTypeEnum.Critical);
                        WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber = currentSnToTest;
                    }
                }
                LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("LORRATIX2 device: S/N {0}", WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber), LogManager.LogTypeEnum.Debug);
            }
            else
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "no LORRATIX2 device expected by pratice", LogManager.LogTypeEnum.Information);
                ok = false;
            }


            /*
             * TMDnano device
             */
            if (tmdnano12vModuleArticle != null)
            {
                // The 12v and 24v variants get different descriptions. The debug prompts below use
                // the description to tell the user which device they are editing.
                WindowsManager.ProcedureResult.TMDnanoModule.Description = GlobalizationManager.GetString("IDS_RES02");
                // The nano serial and MAC come from the device the user selected, not from the
                // pratice article; only the minimum firmware version comes from the article.
                // LORRATIXNanoUserSelected must be set whenever either nano article exists.
                WindowsManager.ProcedureResult.TMDnanoModule.SerialNumber = WindowsManager.LORRATIXNanoUserSelected.NSerie;
                WindowsManager.ProcedureResult.TMDnanoModule.MACAddress = WindowsManager.LORRATIXNanoUserSelected.MACAddress;
                // Here the firmware floor comes from the 12v article's catalogue ID.
                WindowsManager.ProcedureResult.TMDnanoModule.MinimumRequiredFWVersion = DataManager.Articoli.MinimumRequiredVersion(tmdnano12vModuleArticle.tblArticoli.ID, SelectedVersionSwID);
            }
            else if (tmdnano24vModuleArticle != null)
            {
                // This branch is reached only when there is no 12v article. It fills the same
                // TMDnanoModule fields from the 24v article.
                WindowsManager.ProcedureResult.TMDnanoModule.Description = GlobalizationManager.GetString("IDS_RES03");
                WindowsManager.ProcedureResult.TMDnanoModule.SerialNumber = WindowsManager.LORRATIXNanoUserSelected.NSerie;
                WindowsManager.ProcedureResult.TMDnanoModule.MACAddress = WindowsManager.LORRATIXNanoUserSelected.MACAddress;
                WindowsManager.ProcedureResult.TMDnanoModule.MinimumRequiredFWVersion = DataManager.Articoli.MinimumRequiredVersion(tmdnano24vModuleArticle.tblArticoli.ID, SelectedVersionSwID);
            }
            else
            {
                // With neither nano article, TMDnanoModule keeps whatever values it already held.
                // DiagConfiguration_Prepare still reads its SerialNumber and MACAddress later.
                LogManager.Log(LogManager.GetCurrentMethodName(), "no TMDnano device expected by pratice", LogManager.LogTypeEnum.Debug);
            }
            // The debug override runs once, after the if/else chain, so the same pair of prompts
            // covers either nano variant.
            if (tmdnano12vModuleArticle != null || tmdnano24vModuleArticle != null)
            {
                if (LogManager.Level == LogManager.LogLevelEnum.DebugJALVEFEN)
                {
                    // The serial number and the MAC are asked in two separate boxes, so the user
                    // can change one and keep the other.
                    currentSnToTest = WindowsManager.ProcedureResult.TMDnanoModule.SerialNumber;
                    ibRes = Common.InputBox.Show(GlobalizationManager.GetString("STP06_IBOX01_DESCRIPTION", WindowsManager.ProcedureResult.TMDnanoModule.Description), GlobalizationManager.GetString("STP06_IBOX01_TITLE", WindowsManager.ProcedureResult.TMDnanoModule.Description), ref currentSnToTest, CustomInputBox.IconEnum.Question, GlobalizationManager.GetString("MBOX_IDS_RES01"), GlobalizationManager.GetString("MBOX_IDS_RES02"), 10);
                    if (ibRes == CustomInputBox.DialogResultEnum.FirstButton)
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("TMDnano Serial Number changed by user from {0} to {1}", WindowsManager.ProcedureResult.TMDnanoModule.SerialNumber, currentSnToTest), LogManager.LogTypeEnum.Critical);
                        WindowsManager.ProcedureResult.TMDnanoModule.SerialNumber = currentSnToTest;
                    }
                    // The buffer is reloaded with the MAC before the second box. Otherwise it
                    // would still hold the serial from the first prompt, and confirming would
                    // write a serial into MACAddress.
                    currentSnToTest = WindowsManager.ProcedureResult.TMDnanoModule.MACAddress;
                    ibRes = Common.InputBox.Show(GlobalizationManager.GetString("STP06_IBOX02_DESCRIPTION", WindowsManager.ProcedureResult.TMDnanoModule.Description), GlobalizationManager.GetString("STP06_IBOX02_TITLE", WindowsManager.ProcedureResult.TMDnanoModule.Description), ref currentSnToTest, CustomInputBox.IconEnum.Question, GlobalizationManager.GetString("MBOX_IDS_RES01"), GlobalizationManager.GetString("MBOX_IDS_RES02"), 10);
                    if (ibRes == CustomInputBox.DialogResultEnum.FirstButton)
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("TMDnano MAC Address changed by user from {0} to {1}", WindowsManager.ProcedureResult.TMDnanoModule.MACAddress, currentSnToTest), LogManager.LogTypeEnum.Critical);
                        WindowsManager.ProcedureResult.TMDnanoModule.MACAddress = currentSnToTest;
                    }
                }
                // This logs the final values after any override, so the log shows what the later
                // steps will actually use.
                LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("LORRATIXNano device: S/N {0}, MAC address {1}", WindowsManager.ProcedureResult.TMDnanoModule.SerialNumber, WindowsManager.ProcedureResult.TMDnanoModule.MACAddress), LogManager.LogTypeEnum.Debug);
            }


            /*
             * TMDnano - RFID kit reader
             */
            if (trfidModuleArticle != null)
            {
                // For each external kit the Expected flag is only ever set to true, and only when
                // the article exists. When the article is absent, the flag is not written here and
                // keeps its previous value.
                WindowsManager.ProcedureResult.ExternalKits.TRFID.Expected = true;
                WindowsManager.ProcedureResult.ExternalKits.TRFID.PraticeSerialNumber = trfidModuleArticle.NSerie;
                // Unlike the nano device, the external kits take their serial from the pratice
                // article itself rather than from a user-selected device.
                WindowsManager.ProcedureResult.ExternalKits.TRFID.MinimumRequiredFWVersion = DataManager.Articoli.MinimumRequiredVersion(trfidModuleArticle.tblArticoli.ID, SelectedVersionSwID);
            }


            /*
             * Touch numeric pad
             */
            if (tnModuleArticle != null)
            {
                // This follows the same pattern as the RFID kit: set the flag, take the serial
                // from the article, and get the firmware floor for the selected SW version.
                WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Expected = true;
                WindowsManager.ProcedureResult.ExternalKits.TastNumerico.PraticeSerialNumber = tnModuleArticle.NSerie;
                WindowsManager.ProcedureResult.ExternalKits.TastNumerico.MinimumRequiredFWVersion = DataManager.Articoli.MinimumRequiredVersion(tnModuleArticle.tblArticoli.ID, SelectedVersionSwID);
            }


            /*
             * Motion sensor
             */
            if (bmModuleArticle != null)
            {
                // This is the same pattern again, for the kit found under Kit_BloccoMotore.
                WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.Expected = true;
                WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.PraticeSerialNumber = bmModuleArticle.NSerie;
                WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.MinimumRequiredFWVersion = DataManager.Articoli.MinimumRequiredVersion(bmModuleArticle.tblArticoli.ID, SelectedVersionSwID);
            }


            /*
             * Temperature sensors
             */
            if (tempModuleArticle_1 != null)
            {
                // SensoreTemperatura.Expected is set only from slot 1. Slots 2 to 8 add items
                // without touching the flag, so a pratice whose slot 1 is empty gets items while
                // Expected keeps its previous value.
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Expected = true;
                // Items is appended to and not cleared in this method. Each entry holds the
                // serial, the firmware floor and the pratice article's own ID, which differs from
                // the catalogue ID tblArticoli.ID used for the version lookup.
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Add(
                    new ExternalKitSensoreTemperaturaHelper(
                        tempModuleArticle_1.NSerie,
                        DataManager.Articoli.MinimumRequiredVersion(tempModuleArticle_1.tblArticoli.ID, SelectedVersionSwID),
                        tempModuleArticle_1.ID
                    )
                );
            }
            // Slots are added in order from 1 to 8, so Items keeps slot order and holds only the
            // slots that exist. For example, slots 1 and 3 present give two entries with no gap
            // between them.
            if (tempModuleArticle_2 != null)
            {
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Add(
                    new ExternalKitSensoreTemperaturaHelper(
                        tempModuleArticle_2.NSerie,
                        DataManager.Articoli.MinimumRequiredVersion(tempModuleArticle_2.tblArticoli.ID, SelectedVersionSwID),
                        tempModuleArticle_2.ID
                    )
                );
            }
            if (tempModuleArticle_3 != null)
            {
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Add(
                    new ExternalKitSensoreTemperaturaHelper(
                        tempModuleArticle_3.NSerie,
                        DataManager.Articoli.MinimumRequiredVersion(tempModuleArticle_3.tblArticoli.ID, SelectedVersionSwID),
                        tempModuleArticle_3.ID
                    )
                );
            }
            if (tempModuleArticle_4 != null)
            {
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Add(
                    new ExternalKitSensoreTemperaturaHelper(
                        tempModuleArticle_4.NSerie,
                        DataManager.Articoli.MinimumRequiredVersion(tempModuleArticle_4.tblArticoli.ID, SelectedVersionSwID),
                        tempModuleArticle_4.ID
                    )
                );
            }
            if (tempModuleArticle_5 != null)
            {
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Add(
                    new ExternalKitSensoreTemperaturaHelper(
                        tempModuleArticle_5.NSerie,
                        DataManager.Articoli.MinimumRequiredVersion(tempModuleArticle_5.tblArticoli.ID, SelectedVersionSwID),
                        tempModuleArticle_5.ID
                    )
                );
            }
            if (tempModuleArticle_6 != null)
            {
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Add(
                    new ExternalKitSensoreTemperaturaHelper(
                        tempModuleArticle_6.NSerie,
                        DataManager.Articoli.MinimumRequiredVersion(tempModuleArticle_6.tblArticoli.ID, SelectedVersionSwID),
                        tempModuleArticle_6.ID
                    )
                );
            }
            if (tempModuleArticle_7 != null)
            {
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Add(
                    new ExternalKitSensoreTemperaturaHelper(
                        tempModuleArticle_7.NSerie,
                        DataManager.Articoli.MinimumRequiredVersion(tempModuleArticle_7.tblArticoli.ID, SelectedVersionSwID),
                        tempModuleArticle_7.ID
                    )
                );
            }
            // Slot 8 is the last slot read. Any further temperature articles in the pratice are
            // not turned into items by this method.
            if (tempModuleArticle_8 != null)
            {
                WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Add(
                    new ExternalKitSensoreTemperaturaHelper(
                        tempModuleArticle_8.NSerie,
                        DataManager.Articoli.MinimumRequiredVersion(tempModuleArticle_8.tblArticoli.ID, SelectedVersionSwID),
                        tempModuleArticle_8.ID
                    )
                );
            }


            /*
             * Configuration templates
             */
            WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfParziale = WindowsManager.SelectedPratica.TemplateConfigurazioneParziale;
            // The complete template is reset so that no value left in LORRATIX2Module from an earlier
            // run survives.
            WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfCompleto = null;
            // A pratice without a partial configuration template fails preparation, but the
            // remaining logging still runs before the method returns.
            if (WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfParziale == null)
            {
                ok = false;
            }


            /*
             * Logging
             */
            logText = "NULL";
            // Newlines become <LF> so the multi-line template fits on one log line. For example,
            // "a=1\nb=2" is logged as "a=1<LF>b=2". A null template is logged as the literal text
            // NULL instead of calling Replace on null.
            if (WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfParziale != null)
            {
                logText = WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfParziale.Replace("\n", "<LF>");
            }
            LogManager.Log(LogManager.GetCurrentMethodName(), "pratice partial configuration template: " + logText, LogManager.LogTypeEnum.Debug);


            /*
             * The End..
             */
            LogManager.Log(LogManager.GetCurrentMethodName(), "pratice data prepared successfully", LogManager.LogTypeEnum.Information);
            // Returns true only when both the LORRATIX2 article and the partial template were
            // found. The kits and the nano device do not affect the result.
            return ok;
        }


        /*
         * Diagnostic Configuration
         */
        private Boolean DiagConfiguration_Prepare()
        {
            // newSistemaHelper, sistemi, file and fName are reassigned on every pass of the
            // systems loop. Each pass builds its own helper object.
            SistemaHelper newSistemaHelper = null;
            Sistemi sistemi = null;
            FileInfo file = null;
            String fName = null;
            String logText = null;
            Boolean hasDiaNotExpectedMessage = false;
            Boolean hasDiaMissingMessage = false;
            Boolean hasDiaBlankMessage = false;
            // Both message strings start as null. In C#, += on a null string concatenates as if it
            // were empty, so the first append yields just the new text.
            String DiaMissingMessage = null;
            String DiaBlankMessage = null;

            LogManager.Log(LogManager.GetCurrentMethodName(), "preparing diagnostic configuration data..", LogManager.LogTypeEnum.Information);

            /*
             * Do not proceed if the selected pratice does not have diagnosis enabled.
             */
            WindowsManager.DiagConfiguration = new DiagConfigurationHelper();
            // A fresh DiagConfigurationHelper replaces the previous one before anything else.
            // Whether diagnosis is enabled is then decided from the pratice's articles.
            WindowsManager.DiagConfiguration.HasDiagnosisEnabled = DataManager.Pratiche.HasDiagnosisEnabled(
                WindowsManager.ArticoliPratica
            );
            LogManager.Log(LogManager.GetCurrentMethodName(), "pratice has diagnosis enabled: " + WindowsManager.DiagConfiguration.HasDiagnosisEnabled
                , LogManager.LogTypeEnum.Debug
            );
            // A pratice without diagnosis counts as success. True is returned before any system is
            // read or any message box is shown.
            if (!WindowsManager.DiagConfiguration.HasDiagnosisEnabled)
            {
                return true;
            }

            /*
             * Prepare pratica data
             */
            WindowsManager.DiagConfiguration.PathDiagRepository = Common.Folders.DiagRepository;
            // These fields read TMDnanoModule as left by PraticeData_Prepare, including any debug
            // override. That method must run first for the serial and MAC to be current.
            WindowsManager.DiagConfiguration.TMDnanoSN         = WindowsManager.ProcedureResult.TMDnanoModule.SerialNumber;
            // The MAC text stored on the nano module is converted with Common.String2MACAddress.
            // The log line below prints the converted value.
            WindowsManager.DiagConfiguration.TMDnanoBTAddress = Common.String2MACAddress(WindowsManager.ProcedureResult.TMDnanoModule.MACAddress);
            LogManager.Log(LogManager.GetCurrentMethodName(),
                string.Format("TMDnano device: S/N {0}, MAC address {1}", WindowsManager.DiagConfiguration.TMDnanoSN, WindowsManager.DiagConfiguration.TMDnanoBTAddress),
                LogManager.LogTypeEnum.Debug
            );
            // An empty SistemiPratica skips the loop entirely. No flag is set, so the method
            // returns true with no message box.
            if (WindowsManager.SistemiPratica.Count > 0)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "diagnostic systems expected for pratice: " + WindowsManager.SistemiPratica.Count, 
                    LogManager.LogTypeEnum.Debug
                );
                foreach (tblSistemi sPratica in WindowsManager.SistemiPratica)
                {
                    // Sistemi is built from the repository folder and the pratice row. It supplies
                    // the system file path, an existence flag, the folder, the local and FTP
                    // names, the MD5 and the diagnosis version used below.
                    sistemi = new Sistemi(Common.Folders.DiagRepository, sPratica);
                    file = new FileInfo(sistemi.Sistema);
                    // fName is the file name with its extension removed. For example, "ABC.bin"
                    // has length 7 and extension ".bin" of length 4, so Substring(0, 3) gives
                    // "ABC". With no extension, Extension is empty and the whole name remains.
                    fName = file.Name.Substring(0, file.Name.Length - file.Extension.Length);

                    LogManager.Log(LogManager.GetCurrentMethodName(), new String('-', 80), LogManager.LogTypeEnum.Debug);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "system " + fName, LogManager.LogTypeEnum.Debug);

                    // Only systems whose file exists get a helper and join
                    // DiagConfiguration.Sistemi. A missing file is only added to the
                    // missing-systems message.
                    if (sistemi.Sistema_Exist)
                    {
                        newSistemaHelper = new GarreLor.DiagManager.SistemaHelper();
                        newSistemaHelper.DBid         = sPratica.ID;
                        newSistemaHelper.Sistema      = sPratica.Sistema;
                        newSistemaHelper.Versione     = sPratica.VersioneDiagnosi;
                        newSistemaHelper.Impianto     = sPratica.Impianto;
                        newSistemaHelper.Variante     = sPratica.Variante;
                        newSistemaHelper.CP5          = sPratica.CP5;
                        newSistemaHelper.CfgErrori    = sPratica.CFG_Errori;
                        newSistemaHelper.CfgTiming    = sPratica.CFG_Timing;
                        newSistemaHelper.Delay        = sPratica.Delay;
                        newSistemaHelper.Batch        = sPratica.Batch;
                        newSistemaHelper.DiaTiming    = sPratica.DIA_Timing;
                        newSistemaHelper.FlagInit     = sPratica.FLAG_INIT;
                        // MAP and CFG stay unset when null. Otherwise they are turned into ASCII
                        // bytes, where Encoding.ASCII replaces any non-ASCII character with '?'.
                        if (sPratica.MAP != null)
                        {
                            newSistemaHelper.MAP = Encoding.ASCII.GetBytes(sPratica.MAP);
                        }
                        if (sPratica.CFG != null)
                        {
                            newSistemaHelper.CFG      = Encoding.ASCII.GetBytes(sPratica.CFG);
                        }
                        // PathVersion is given the same VersioneDiagnosi value as Versione above.
                        newSistemaHelper.PathDiagCategory = sistemi.Cartella;
                        newSistemaHelper.PathVersion      = sPratica.VersioneDiagnosi;
                        newSistemaHelper.LocalFileName    = sistemi.Complete_Local_Name;
                        newSistemaHelper.FTPFileName      = sistemi.FTP_Complete_Path;
                        newSistemaHelper.MD5              = sistemi.MD5;

                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  sistema   : {0}", newSistemaHelper.Sistema), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  versione  : {0}", newSistemaHelper.Versione), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  impianto  : {0}", newSistemaHelper.Impianto), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  variante  : {0}", newSistemaHelper.Variante), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  CP5       : {0}", newSistemaHelper.CP5), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  CFGerrori : {0}", newSistemaHelper.CfgErrori), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  CFGtiming : {0}", newSistemaHelper.CfgTiming), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  delay     : {0}", newSistemaHelper.Delay), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  batch     : {0}", newSistemaHelper.Batch), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  DIAtiming : {0}", newSistemaHelper.DiaTiming), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  Flag init : {0}", newSistemaHelper.FlagInit), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  system MD5: {0}", newSistemaHelper.MD5), LogManager.LogTypeEnum.Debug);
                        // NULL is logged when CFG is missing, so Replace is never called on null.
                        // Every \n in CFG is shown as <LF>.
                        logText = "NULL";
                        if (sPratica.CFG != null)
                        {
                            logText = sPratica.CFG.Replace("\n", "<LF>");
                        }
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  CFG       : {0}", logText), LogManager.LogTypeEnum.Debug);
                        logText = "NULL";
                        if (sPratica.MAP != null)
                        {
                            // For MAP only the CR LF pair is replaced, so a lone \n in MAP still
                            // reaches the log unchanged.
                            logText = sPratica.MAP.Replace("\r\n", "<CR><LF>");
                        }
                        LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("  MAP       : {0}", logText), LogManager.LogTypeEnum.Debug);
                        LogManager.Log(LogManager.GetCurrentMethodName(), "  parameters/states expected by pratice: " + sPratica.tblStatiParametri.Count, LogManager.LogTypeEnum.Debug);

                        // Each parameter/state row is sorted by its Tipo. Stato rows keep their ID
                        // and IDVoce, while Parametro rows also keep their Low and Hi bounds. A
                        // Tipo matching neither case is skipped without a log line.
                        foreach (tblStatiParametri SPPratica in sPratica.tblStatiParametri)
                        {
                            switch ((IDTipoStatoParametroEnum)SPPratica.Tipo)
                            {
                                case IDTipoStatoParametroEnum.Stato:
                                    newSistemaHelper.Stati.Add(
                                        new GarreLor.DiagManager.StatoHelper(SPPratica.ID, SPPratica.IDVoce)
                                    );
                                    LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("    (S) {0}", SPPratica.IDVoce), LogManager.LogTypeEnum.Debug);
                                    break;
                                case IDTipoStatoParametroEnum.Parametro:
                                    newSistemaHelper.Parametri.Add(
                                        new GarreLor.DiagManager.ParametroHelper(SPPratica.ID, SPPratica.IDVoce, SPPratica.Low, SPPratica.Hi)
                                    );
                                    LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("    (P) {0},{1},{2}", SPPratica.IDVoce, SPPratica.Low, SPPratica.Hi), LogManager.LogTypeEnum.Debug);
                                    break;
                            }
                        }

                        // The helper is added before the empty check, so a system with no states
                        // and no parameters stays in Sistemi while still making the method return
                        // false.
                        WindowsManager.DiagConfiguration.Sistemi.Add(newSistemaHelper);
                        if (newSistemaHelper.Stati.Count == 0 && newSistemaHelper.Parametri.Count == 0)
                        {
                            LogManager.Log(LogManager.GetCurrentMethodName(),
                                "  inconsistent diagnosis data for current system: 0 parameters or states requested by pratice", LogManager.LogTypeEnum.Critical
                            );
                            hasDiaBlankMessage = true;
                            // The missing and blank lists use the same STP06_LOG_RES67 text. Each
                            // entry ends with a newline, so several systems stack one per line
                            // inside the message box.
                            DiaBlankMessage += GlobalizationManager.GetString("STP06_LOG_RES67", fName, sistemi.Versione_Diagnosi) + "\n";
                        }
                    }
                    else
                    {
                        // A missing file is logged only at Debug level. The user learns of it
                        // through the message box shown after the loop.
                        LogManager.Log(LogManager.GetCurrentMethodName(), "  system not found on filesystem", LogManager.LogTypeEnum.Debug);
                        hasDiaMissingMessage = true;
                        DiaMissingMessage += GlobalizationManager.GetString("STP06_LOG_RES67", fName, sistemi.Versione_Diagnosi) + "\n";
                    }
                }
                LogManager.Log(LogManager.GetCurrentMethodName(), new String('-', 80), LogManager.LogTypeEnum.Debug);
            }
            else
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "no diagnosis systemd found for selected pratice", LogManager.LogTypeEnum.Debug);
            }

            LogManager.Log(LogManager.GetCurrentMethodName(), "diagnostic configuration data prepare finished", LogManager.LogTypeEnum.Information);
   
            // At most one box is shown, and missing systems take precedence over blank ones. When
            // both occur the blank list is not displayed, though it still makes the result false.
            if (hasDiaMissingMessage)
            {
                Common.MessageBox.Show(
                    GlobalizationManager.GetString("STP06_MBOX09_DESCRIPTION", DiaMissingMessage),
                    GlobalizationManager.GetString("STP06_MBOX09_TITLE"),
                    CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES03")
                );
            }
            else if (hasDiaBlankMessage)
            {
                Common.MessageBox.Show(
                    GlobalizationManager.GetString("STP06_MBOX11_DESCRIPTION", DiaBlankMessage),
                    GlobalizationManager.GetString("STP06_MBOX11_TITLE"),
                    CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES03")
                );
            }
            else if (hasDiaNotExpectedMessage)
            {
                Common.MessageBox.Show(
                    GlobalizationManager.GetString("STP06_MBOX12_DESCRIPTION"),
                    GlobalizationManager.GetString("STP06_MBOX12_TITLE"),
                    CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES03")
                );
            }

            // Returns false when any system file was missing, or when any existing system had no
            // states and no parameters. Otherwise it returns true.
            return !hasDiaMissingMessage &&
                   !hasDiaBlankMessage &&
                   !hasDiaNotExpectedMessage;
        }
    }
}
