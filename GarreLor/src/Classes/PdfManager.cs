/*
 * Fills a one-page PDF report template and saves it under a new name. It draws text, tick glyphs
 * and coloured markers at fixed positions on the template's first page. LoadDocument picks the
 * template file for a vehicle type and opens it for modification. It keeps the document, its first
 * page and an XGraphics in static fields that every SetField method draws through. So LoadDocument
 * must succeed before any drawing, and SaveDocument ends the cycle by saving, closing and
 * releasing the graphics. Plain text, multi-row note and description, checkbox and position-map
 * fields each have their own method, and all of them take their rectangles from FieldsLocation.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace GarreLor.Classes
{
    /// <summary>
    /// Has no instances; every call shares the same static document, graphics and working fields,
    /// so calls for two reports must not be interleaved.
    /// </summary>
    public static class PdfManager
    {
        /// <summary>
        /// Chooses which template file LoadDocument opens; the two generator methods fill only
        /// PassengerCar and LightTruck, and return false for the others.
        /// </summary>
        public enum TemplateTypeEnum
        {
            PassengerCar,
            Truck,
            LightTruck,
            Agri
        }

        /// <summary>
        /// Names a place on the template. All, the first value, asks for every field; the All loops
        /// walk the integer values from Allestitore_Azienda to Attestato_TimbroFirma, so a new
        /// field must be declared between those two to be reached.
        /// </summary>
        public enum FieldEnum
        {
            All,
            //Allestitore
            Allestitore_Azienda,
            Allestitore_Installatore,
            //Installazione
            Installazione_Buono_Ordine,
            /// <summary>
            /// Checkbox fields like this one are drawn only by the bool overload of SetFieldText;
            /// the string overloads return for them without drawing.
            /// </summary>
            Installazione_Tipologia_Nuova,
            Installazione_Tipologia_Trasferimento,
            Installazione_Utilizzatore,
            Installazione_LORRATIX2_SN,
            Installazione_TMDnano_SN,
            //Veicolo
            Veicolo_Telaio,
            Veicolo_Targa,
            Veicolo_Marca,
            Veicolo_Modello,
            Veicolo_Motorizzazione,
            Veicolo_CodiceMotore,
            Veicolo_Odometro,
            //Ubicazione
            Ubicazione_LORRATIX2_GPS,
            //Kit
            Kit_LettoreTRFID,
            Kit_BloccoMotore,
            Kit_SensoreTemp,
            Kit_TastNumerico,
            //Installazione Descrizione
            Installazione_Descrizione,
            //Collaudo
            Collaudo_GPS_Fix,
            Collaudo_Cavo_Alimentazione,
            Collaudo_Orientamento_LORRATIX2,
            Collaudo_GPRS,
            Collaudo_Server_Jalvefen,
            Collaudo_Note,
            //Attestato
            Attestato_Data,
            Attestato_TimbroFirma
        }

        /// <summary>
        /// Set by LoadDocument. pdfPage is always the document's first page, the only page this
        /// code draws on.
        /// </summary>
        private static PdfDocument pdfDocument = null;
        private static PdfPage pdfPage = null;
        /// <summary>
        /// Surface every SetField method draws through; it is null before LoadDocument and after
        /// SaveDocument, so drawing only works between those two calls.
        /// </summary>
        private static XGraphics pdfG = null;
        /// <summary>
        /// Fonts are built once in the static constructor and reused for every report.
        /// </summary>
        private static XFont fontRegular = null;
        private static XFont fontBold = null;
        private static XFont fontSmall = null;
        private static XFont fontSymbol = null;
        /// <summary>
        /// Font chosen by the last text call: fontRegular, or fontSmall for Veicolo_Marca and
        /// Veicolo_Modello. SetFieldLocation also measures and draws with it, so its markers take
        /// the size left by whichever text method ran before.
        /// </summary>
        private static XFont textFont = null;
        /// <summary>
        /// Top-left alignment shared by text and checkbox drawing, set once in the static
        /// constructor.
        /// </summary>
        private static XStringFormat textFormat = null;
        /// <summary>
        /// Rectangle picked by the last SetFieldText call, shared by the string and bool overloads.
        /// </summary>
        private static System.Drawing.Rectangle textArea;

        /// <summary>
        /// Working values of SetFieldLocation; each call overwrites all of them before use.
        /// </summary>
        private static XFont drawFont = null;
        private static XStringFormat drawFormat = null;
        private static System.Drawing.Rectangle drawArea;
        private static System.Drawing.Rectangle drawTextArea;
        private static XSize drawTextSize;
        private static System.Drawing.Point drawLocation; 
        /// <summary>
        /// Drawn with fontSymbol (Wingdings), so what appears on the page is the Wingdings glyph
        /// for this character, not the letter.
        /// </summary>
        private static string checkSymbol = 'ü'.ToString();
        
        /// <summary>
        /// Rectangles in points from the top-left corner of the first page, given as X, Y, width,
        /// height. The same positions serve all four templates, so moving a box on a template means
        /// changing its rectangle here.
        /// </summary>
        private static class FieldsLocation
        {
            //Allestitore
            public static System.Drawing.Rectangle Allestitore_Azienda = new System.Drawing.Rectangle(120, 130, 150, 30);
            public static System.Drawing.Rectangle Allestitore_Installatore = new System.Drawing.Rectangle(350, 130, 190, 30);
            //Installazione
            public static System.Drawing.Rectangle Installazione_Buono_Ordine = new System.Drawing.Rectangle(420, 173, 120, 14);
            /// <summary>
            /// Checkbox rectangles are 10 by 16 points, room for one 16 point Wingdings glyph.
            /// </summary>
            public static System.Drawing.Rectangle Installazione_Tipologia_Nuova = new System.Drawing.Rectangle(153, 190, 10, 16);
            public static System.Drawing.Rectangle Installazione_Tipologia_Trasferimento = new System.Drawing.Rectangle(209, 190, 10, 16);
            public static System.Drawing.Rectangle Installazione_Utilizzatore = new System.Drawing.Rectangle(420, 192, 120, 14);
            public static System.Drawing.Rectangle Installazione_LORRATIX2_SN = new System.Drawing.Rectangle(153, 210, 140, 14);
            public static System.Drawing.Rectangle Installazione_TMDnano_SN = new System.Drawing.Rectangle(420, 210, 120, 14);
            //Veicolo
            public static System.Drawing.Rectangle Veicolo_Telaio = new System.Drawing.Rectangle(280, 237, 260, 14);
            public static System.Drawing.Rectangle Veicolo_Targa = new System.Drawing.Rectangle(120, 255, 95, 14);
            public static System.Drawing.Rectangle Veicolo_Marca = new System.Drawing.Rectangle(280, 255, 85, 14);
            public static System.Drawing.Rectangle Veicolo_Modello = new System.Drawing.Rectangle(450, 255, 90, 14);
            public static System.Drawing.Rectangle Veicolo_Motorizzazione = new System.Drawing.Rectangle(120, 272, 95, 14);
            public static System.Drawing.Rectangle Veicolo_CodiceMotore = new System.Drawing.Rectangle(280, 272, 85, 14);
            public static System.Drawing.Rectangle Veicolo_Odometro = new System.Drawing.Rectangle(450, 272, 90, 14);
            //Ubicazione
            public static System.Drawing.Rectangle Ubicazione_LORRATIX2_GPS = new System.Drawing.Rectangle(59, 326, 226, 150);
            //Kit
            public static System.Drawing.Rectangle Kit_LettoreTRFID = new System.Drawing.Rectangle(300, 325, 10, 16);
            public static System.Drawing.Rectangle Kit_BloccoMotore = new System.Drawing.Rectangle(300, 338, 10, 16);
            public static System.Drawing.Rectangle Kit_SensoreTemp = new System.Drawing.Rectangle(300, 350, 10, 16);
            public static System.Drawing.Rectangle Kit_TastNumerico = new System.Drawing.Rectangle(300, 363, 10, 16);
            //Installazione Descrizione
            public static System.Drawing.Rectangle Installazione_Descrizione = new System.Drawing.Rectangle(50, 508, 490, 16);
            /// <summary>
            /// Description rows one to five follow the first at 16 point steps, at Y 524, 540, 556,
            /// 572 and 588, matching the six rows SetFieldTextDescrizione fills.
            /// </summary>
            public static System.Drawing.Rectangle Installazione_Descrizione1 = new System.Drawing.Rectangle(50, 508+16, 490, 16);
            public static System.Drawing.Rectangle Installazione_Descrizione2 = new System.Drawing.Rectangle(50, 508+16*2, 490, 16);
            public static System.Drawing.Rectangle Installazione_Descrizione3 = new System.Drawing.Rectangle(50, 508+16*3, 490, 16);
            public static System.Drawing.Rectangle Installazione_Descrizione4 = new System.Drawing.Rectangle(50, 508+16*4, 490, 16);
            public static System.Drawing.Rectangle Installazione_Descrizione5 = new System.Drawing.Rectangle(50, 508+16*5, 490, 16);
            //Collaudo
            public static System.Drawing.Rectangle Collaudo_GPS_Fix = new System.Drawing.Rectangle(50+2, 629+8, 10, 16);
            public static System.Drawing.Rectangle Collaudo_Cavo_Alimentazione = new System.Drawing.Rectangle(50+2, 650+8, 10, 16);
            public static System.Drawing.Rectangle Collaudo_Orientamento_LORRATIX2 = new System.Drawing.Rectangle(50+2, 671+7, 10, 16);
            public static System.Drawing.Rectangle Collaudo_GPRS = new System.Drawing.Rectangle(174, 629+8, 10, 16);
            public static System.Drawing.Rectangle Collaudo_Server_Jalvefen = new System.Drawing.Rectangle(174, 650+8, 10, 16);
            /// <summary>
            /// The three note rows sit at Y 642, 658 and 674, 16 points apart; SetFieldTextNote
            /// fills them in that order.
            /// </summary>
            public static System.Drawing.Rectangle Collaudo_Note = new System.Drawing.Rectangle(308, 634+8, 230, 16);
            public static System.Drawing.Rectangle Collaudo_Note1 = new System.Drawing.Rectangle(308, 650+8, 230, 16);
            public static System.Drawing.Rectangle Collaudo_Note2 = new System.Drawing.Rectangle(308, 666+8, 230, 16);
            //Attestato
            public static System.Drawing.Rectangle Attestato_Data = new System.Drawing.Rectangle(142, 755, 70, 14);
            public static System.Drawing.Rectangle Attestato_TimbroFirma = new System.Drawing.Rectangle(410, 755, 120, 14);
        }

        static PdfManager()
        {
            // Fonts are created once and shared by every document. Tahoma and Wingdings must be
            // installed on the machine that renders the page; where the platform has no such font
            // (no Windows fonts), PDFsharp's failsafe fonts stand in for it.
            GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
            // Regular 12 point is the default for text fields and location markers.
            fontRegular = new XFont("Tahoma", 12, XFontStyle.Regular);
            fontBold = new XFont("Tahoma", 12, XFontStyle.Bold);
            // The 8 point font is used only for brand and model, whose boxes are 85 and 90 points
            // wide.
            fontSmall = new XFont("Tahoma", 8, XFontStyle.Regular);
            // 16 points matches the height of the checkbox rectangles.
            fontSymbol = new XFont("Wingdings", 16, XFontStyle.Regular);
            textFormat = new XStringFormat();
            // Near on both axes puts the text's top-left corner at the rectangle's top-left
            // corner.
            textFormat.LineAlignment = XLineAlignment.Near;
            textFormat.Alignment = XStringAlignment.Near;
        }

        /// <summary>
        /// Opens the template for the given type in modify mode and prepares drawing on its first
        /// page. When the file is missing, it logs the path, shows an error box and returns false.
        /// A type with no case leaves fileName null, and File.Exists returns false for null, so
        /// that case takes the same path. Errors raised by PdfReader.Open are not caught here.
        /// </summary>
        public static bool LoadDocument(TemplateTypeEnum TemplateType)
        {
            bool result = true;
            string fileName = null;

            switch(TemplateType)
            {
                case TemplateTypeEnum.PassengerCar:
                    fileName = SettingsManager.ApplicationSettings.Resources.ReportTemplates.PassengersCar.FullName;
                    break;
                case TemplateTypeEnum.Truck:
                    fileName = SettingsManager.ApplicationSettings.Resources.ReportTemplates.Truck.FullName;
                    break;
                case TemplateTypeEnum.LightTruck:
                    fileName = SettingsManager.ApplicationSettings.Resources.ReportTemplates.LightTruck.FullName;
                    break;
                case TemplateTypeEnum.Agri:
                     fileName = SettingsManager.ApplicationSettings.Resources.ReportTemplates.Agri.FullName;
                     break;
                default:
                     break;
            }

            if (!File.Exists(fileName))
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("document PDF {0} not found", fileName), LogManager.LogTypeEnum.Critical);
                Common.MessageBox.Show(GlobalizationManager.GetString("STP03_MBOX02_DESCRIPTION", fileName), GlobalizationManager.GetString("STP03_MBOX02_TITLE"), GarreLor.Forms.CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES01"));
                return false;
            }

            // Modify mode keeps the template's existing content so new drawing is added to it; the
            // template file changes only if the document is saved to that same path.
            pdfDocument = PdfReader.Open(fileName, PdfDocumentOpenMode.Modify);
            pdfPage = pdfDocument.Pages[0];
            // Every later drawing goes through this XGraphics onto page one, over the printed
            // form.
            pdfG = XGraphics.FromPdfPage(pdfPage);

            return result;
        }

        /// <summary>
        /// Writes the filled document to fileName and closes it. On an exception it logs the error,
        /// shows it and returns false. Either way the page and graphics are released afterwards, so
        /// another LoadDocument is needed before drawing again.
        /// </summary>
        public static bool SaveDocument(string fileName)
        {
            bool result = true;

            try
            {
                pdfDocument.Save(fileName);
                pdfDocument.Close();
            }
            catch (Exception ex)
            {
                result = false;
                LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("saving PDF document {0}. {1}", fileName, ex.Message), LogManager.LogTypeEnum.Critical);
                Common.MessageBox.Show(GlobalizationManager.GetString("STP03_MBOX01_DESCRIPTION", fileName, ex.Message), GlobalizationManager.GetString("STP03_MBOX01_TITLE"), GarreLor.Forms.CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES01"));
            }

            pdfPage = null;
            pdfG.Dispose();
            pdfG = null;

            return result;
        }

        /// <summary>
        /// Passes the path and the verb "open" to Common.ExecuteProcess; nothing here checks that
        /// the file exists.
        /// </summary>
        public static void ViewDocument(string fileName)
        {
            Common.ExecuteProcess(fileName, "open");
        }

        /// <summary>
        /// -1 is the value the full overload reads as no length limit.
        /// </summary>
        public static void SetFieldText(FieldEnum field, string text)
        {
            SetFieldText(field, text, -1);
        }

        /// <summary>
        /// Draws text into the rectangle of a plain text field as one line. A maxLength of -1 means
        /// no limit; any other value keeps that many leading characters, so 5 turns
        /// "Motorizzazione" into "Motor". Null is drawn as empty text. Checkbox and location fields
        /// are ignored.
        /// </summary>
        public static void SetFieldText(FieldEnum field, string text, int maxLength)        
        {
            textArea = new System.Drawing.Rectangle();
            textFont = fontRegular;
            if(text==null)
                text = string.Empty;
            // A negative value other than -1 passes this test for non-empty text and makes
            // Substring throw.
            if(maxLength!=-1 && maxLength<text.Length)
                text = text.Substring(0, maxLength);

            // All writes the same, already cut text into every text field by recursion; checkbox
            // and location fields return from their own calls without drawing.
            if(field==FieldEnum.All)
            {
                for (int i = (int)FieldEnum.Allestitore_Azienda; i <= (int)FieldEnum.Attestato_TimbroFirma; i++)
                    SetFieldText((FieldEnum)i, text);
                return;
            }

            switch (field)
            {
                case FieldEnum.Allestitore_Azienda: textArea = FieldsLocation.Allestitore_Azienda; break;
                case FieldEnum.Allestitore_Installatore: textArea = FieldsLocation.Allestitore_Installatore; break;
                case FieldEnum.Installazione_Buono_Ordine: textArea = FieldsLocation.Installazione_Buono_Ordine; break;
                case FieldEnum.Installazione_Utilizzatore: textArea = FieldsLocation.Installazione_Utilizzatore; break;
                case FieldEnum.Installazione_LORRATIX2_SN: textArea = FieldsLocation.Installazione_LORRATIX2_SN; break;
                case FieldEnum.Installazione_TMDnano_SN: textArea = FieldsLocation.Installazione_TMDnano_SN; break;
                case FieldEnum.Veicolo_Telaio: textArea = FieldsLocation.Veicolo_Telaio; break;
                case FieldEnum.Veicolo_Targa: textArea = FieldsLocation.Veicolo_Targa; break;
                // textFont stays on the small font until the next text call resets it to regular.
                case FieldEnum.Veicolo_Marca: textArea = FieldsLocation.Veicolo_Marca; textFont = fontSmall; break;
                case FieldEnum.Veicolo_Modello: textArea = FieldsLocation.Veicolo_Modello; textFont = fontSmall; break;
                case FieldEnum.Veicolo_Motorizzazione: textArea = FieldsLocation.Veicolo_Motorizzazione; break;
                case FieldEnum.Veicolo_CodiceMotore: textArea = FieldsLocation.Veicolo_CodiceMotore; break;
                case FieldEnum.Veicolo_Odometro: textArea = FieldsLocation.Veicolo_Odometro; break;
                // Only the first description row is filled here; SetFieldTextDescrizione spreads
                // longer text over six rows.
                case FieldEnum.Installazione_Descrizione: textArea = FieldsLocation.Installazione_Descrizione; break;
                // Only the first note row is filled here; SetFieldTextNote spreads longer text
                // over three rows.
                case FieldEnum.Collaudo_Note: textArea = FieldsLocation.Collaudo_Note; break;
                case FieldEnum.Attestato_Data: textArea = FieldsLocation.Attestato_Data; break;
                case FieldEnum.Attestato_TimbroFirma: textArea = FieldsLocation.Attestato_TimbroFirma; break;
                // These fields are drawn by the bool overload or by SetFieldLocation, so text
                // given for them is dropped.
                case FieldEnum.Installazione_Tipologia_Nuova:
                case FieldEnum.Installazione_Tipologia_Trasferimento:
                case FieldEnum.Ubicazione_LORRATIX2_GPS:
                case FieldEnum.Kit_LettoreTRFID:
                case FieldEnum.Kit_BloccoMotore:
                case FieldEnum.Kit_SensoreTemp:
                case FieldEnum.Kit_TastNumerico:
                case FieldEnum.Collaudo_GPS_Fix:
                case FieldEnum.Collaudo_Cavo_Alimentazione:
                case FieldEnum.Collaudo_Orientamento_LORRATIX2:
                case FieldEnum.Collaudo_GPRS:
                case FieldEnum.Collaudo_Server_Jalvefen:
                    return;
                default:
                    return;
            }
            
            // Calls the Rectangle extension below. DrawString draws a single line without
            // wrapping, so text longer than the box is not folded into it.
            pdfG.DrawString(text, textFont, XBrushes.Black, textArea, textFormat);
        }

        public static void SetFieldTextNote(FieldEnum field, string text)
        {
            SetFieldTextNote(field, text, -1);
        }

        /// <summary>
        /// Cuts the note into rows of 42 characters and draws at most three rows in the
        /// Collaudo_Note rectangles. These rectangles are used whatever field is passed. Splits
        /// fall at character counts, not word boundaries.
        /// </summary>
        public static void SetFieldTextNote(FieldEnum field, string text, int maxLength)
        {
            System.Drawing.Rectangle textArea;
            textArea = new System.Drawing.Rectangle();
            System.Drawing.Rectangle textArea1;
            textArea1 = new System.Drawing.Rectangle();
            System.Drawing.Rectangle textArea2;
            textArea2 = new System.Drawing.Rectangle();

            textFont = fontRegular;
            if (text == null)
                text = string.Empty;
            if (maxLength != -1 && maxLength < text.Length)
                text = text.Substring(0, maxLength);

            textArea = FieldsLocation.Collaudo_Note;
            textArea1 = FieldsLocation.Collaudo_Note1;
            textArea2 = FieldsLocation.Collaudo_Note2;

            if (text != string.Empty)
            {
                // Example: for 100 characters, numero_righe is 2 and DaStampare is 16, so the rows
                // take 42, 42 and 16 characters from offsets 0, 42 and 84. For exactly 42
                // characters, the second row draws the empty Substring(42, 0).
                int numero_righe = text.Length / 42;
                int DaStampare = text.Length % 42;
                int LenRiga0 = (numero_righe >= 1 ? 42 : DaStampare);
                int LenRiga1 = (numero_righe >= 2 ? 42 : DaStampare);
                int LenRiga2 = (numero_righe >= 3 ? 42 : DaStampare);

                pdfG.DrawString(text.Substring(0, LenRiga0), textFont, XBrushes.Black, textArea, textFormat);
                // A row is drawn only when the rows before it are full, so each offset is within
                // the text and each length fits what remains.
                if (numero_righe >= 1)
                    pdfG.DrawString(text.Substring(42, LenRiga1), textFont, XBrushes.Black, textArea1, textFormat);
                // With only three rows, text past 126 characters never appears: 130 characters
                // give three full rows, and the last 4 characters are not drawn.
                if (numero_righe >= 2)
                    pdfG.DrawString(text.Substring(84, LenRiga2), textFont, XBrushes.Black, textArea2, textFormat);
            }
        }

        public static void SetFieldTextDescrizione(FieldEnum field, string text)
        {
            SetFieldTextDescrizione(field, text, -1);
        }

        /// <summary>
        /// Splits text like SetFieldTextNote, but uses rows of 90 characters drawn in the six
        /// Installazione_Descrizione rectangles, so at most 540 characters appear.
        /// </summary>
        public static void SetFieldTextDescrizione(FieldEnum field, string text, int maxLength)
        {
            System.Drawing.Rectangle textArea;
            textArea = new System.Drawing.Rectangle();
            System.Drawing.Rectangle textArea1;
            textArea1 = new System.Drawing.Rectangle();
            System.Drawing.Rectangle textArea2;
            textArea2 = new System.Drawing.Rectangle();
            System.Drawing.Rectangle textArea3;
            textArea3 = new System.Drawing.Rectangle();
            System.Drawing.Rectangle textArea4;
            textArea4 = new System.Drawing.Rectangle();
            System.Drawing.Rectangle textArea5;
            textArea5 = new System.Drawing.Rectangle();
            textFont = fontRegular;
            if (text == null)
                text = string.Empty;
            if (maxLength != -1 && maxLength < text.Length)
                text = text.Substring(0, maxLength);

            textArea = FieldsLocation.Installazione_Descrizione;
            textArea1 = FieldsLocation.Installazione_Descrizione1;
            textArea2 = FieldsLocation.Installazione_Descrizione2;
            textArea3 = FieldsLocation.Installazione_Descrizione3;
            textArea4 = FieldsLocation.Installazione_Descrizione4;
            textArea5 = FieldsLocation.Installazione_Descrizione5;

            if (text != string.Empty)
            {
                // Example: 200 characters give 2 full rows with 20 left over, so the rows take 90,
                // 90 and 20 characters from offsets 0, 90 and 180. Later row checks are false and
                // nothing more is drawn.
                int numero_righe = text.Length / 90;
                int DaStampare = text.Length % 90;
                int LenRiga0 = (numero_righe >= 1 ? 90 : DaStampare);
                int LenRiga1 = (numero_righe >= 2 ? 90 : DaStampare);
                int LenRiga2 = (numero_righe >= 3 ? 90 : DaStampare);
                int LenRiga3 = (numero_righe >= 4 ? 90 : DaStampare);
                int LenRiga4 = (numero_righe >= 5 ? 90 : DaStampare);
                int LenRiga5 = (numero_righe >= 6 ? 90 : DaStampare);

                // For text shorter than 90 characters, numero_righe is 0 and this single draw
                // holds the whole text.
                pdfG.DrawString(text.Substring(0, LenRiga0), textFont, XBrushes.Black, textArea, textFormat);
                if (numero_righe >= 1)
                    pdfG.DrawString(text.Substring(90, LenRiga1), textFont, XBrushes.Black, textArea1, textFormat);
                if (numero_righe >= 2)
                    pdfG.DrawString(text.Substring(180, LenRiga2), textFont, XBrushes.Black, textArea2, textFormat);
                if (numero_righe >= 3)
                    pdfG.DrawString(text.Substring(270, LenRiga3), textFont, XBrushes.Black, textArea3, textFormat);
                if (numero_righe >= 4)
                    pdfG.DrawString(text.Substring(360, LenRiga4), textFont, XBrushes.Black, textArea4, textFormat);
                if (numero_righe >= 5)
                    pdfG.DrawString(text.Substring(450, LenRiga5), textFont, XBrushes.Black, textArea5, textFormat);

            }
        }

        /// <summary>
        /// Ticks a checkbox field by drawing checkSymbol in its rectangle when check is true. False
        /// draws nothing and leaves the template's empty box, so a tick already drawn cannot be
        /// removed this way. Text and location fields return, and All is not expanded here.
        /// </summary>
        public static void SetFieldText(FieldEnum field, bool check)
        {
            textArea = new System.Drawing.Rectangle();

            switch (field)
            {
                case FieldEnum.Installazione_Tipologia_Nuova: textArea = FieldsLocation.Installazione_Tipologia_Nuova; break;
                case FieldEnum.Installazione_Tipologia_Trasferimento: textArea = FieldsLocation.Installazione_Tipologia_Trasferimento; break;
                case FieldEnum.Kit_LettoreTRFID: textArea = FieldsLocation.Kit_LettoreTRFID; break;
                case FieldEnum.Kit_TastNumerico: textArea = FieldsLocation.Kit_TastNumerico; break;
                case FieldEnum.Kit_BloccoMotore: textArea = FieldsLocation.Kit_BloccoMotore; break;
                case FieldEnum.Kit_SensoreTemp: textArea = FieldsLocation.Kit_SensoreTemp; break;
                case FieldEnum.Collaudo_Cavo_Alimentazione: textArea = FieldsLocation.Collaudo_Cavo_Alimentazione; break;
                case FieldEnum.Collaudo_Orientamento_LORRATIX2: textArea = FieldsLocation.Collaudo_Orientamento_LORRATIX2; break;
                case FieldEnum.Collaudo_GPS_Fix: textArea = FieldsLocation.Collaudo_GPS_Fix; break;
                case FieldEnum.Collaudo_GPRS: textArea = FieldsLocation.Collaudo_GPRS; break;
                case FieldEnum.Collaudo_Server_Jalvefen: textArea = FieldsLocation.Collaudo_Server_Jalvefen; break;
                case FieldEnum.Installazione_Descrizione: 
                    return;
                default: return;
            }
            if(check)
                pdfG.DrawString(checkSymbol, fontSymbol, XBrushes.Black, textArea, textFormat);
        }

        /// <summary>
        /// Places a short marker, such as the letters drawn in the test documents, at a position
        /// picked on a reference image of size refSize. Only Ubicazione_LORRATIX2_GPS has a drawing
        /// area; other fields are ignored.
        /// </summary>
        public static void SetFieldLocation(FieldEnum field, string text, Color color, Point point, Size refSize)
        {
            drawArea = new System.Drawing.Rectangle();
            drawTextArea = new System.Drawing.Rectangle();
            drawFormat = new XStringFormat();
            drawFont = fontRegular;
            if (text == null)
                text = string.Empty;

            // All repeats the call for every field, but only the location field draws, so it has
            // the same effect as one direct call.
            if (field == FieldEnum.All)
            {
                for (int i = (int)FieldEnum.Allestitore_Azienda; i <= (int)FieldEnum.Attestato_TimbroFirma; i++)
                    SetFieldLocation((FieldEnum)i, text, color, point, refSize);
                return;
            }

            switch (field)
            {
                case FieldEnum.Ubicazione_LORRATIX2_GPS: drawArea = FieldsLocation.Ubicazione_LORRATIX2_GPS; break;
                default: return;
            }

            // Scales the point from the reference size to the area. With the area (59, 326, 226,
            // 150), point (80, 100) and size 200 by 200: X = 59 + 80*226/200 = 59 + 90 = 149
            // (integer division drops .4), and Y = 326 + 100*150/200 = 401.
            drawLocation = new Point(drawArea.X + (point.X * drawArea.Width / refSize.Width), drawArea.Y + (point.Y * drawArea.Height / refSize.Height));
            // textFont is assigned only by the text methods, so one of them must have run before
            // this call. The marker is measured with a regular-style font of the same family and
            // size.
            drawTextSize = pdfG.MeasureString(text, new XFont(textFont.FontFamily.Name, textFont.Size));
            // Centres the box on drawLocation: a marker measured 8 by 14 at (149, 401) gets the
            // box (145, 394, 8, 14). The int casts drop fractions.
            drawTextArea = new System.Drawing.Rectangle(drawLocation.X-(int)(drawTextSize.Width/2), drawLocation.Y-(int)(drawTextSize.Height/2), (int)drawTextSize.Width, (int)drawTextSize.Height);
            // Only the red, green and blue parts of color are used, so the marker is drawn opaque
            // whatever alpha the caller gives.
            pdfG.DrawString(text, textFont, new XSolidBrush(XColor.FromArgb(color.R, color.G, color.B)), drawTextArea, drawFormat);
        }

        /// <summary>
        /// Fills a PassengerCar or LightTruck template with fixed sample values, saves it under a
        /// timestamped name and opens it. Other types load nothing and return false without
        /// drawing. ViewDocument runs whether or not the save succeeded.
        /// </summary>
        public static bool GenerateTestDocument(TemplateTypeEnum TemplateType)
        {
            bool result = false;
            string outputFile = null;

            switch (TemplateType)
            {
                case TemplateTypeEnum.PassengerCar:
                    result = LoadDocument(TemplateTypeEnum.PassengerCar);
                    break;
                case TemplateTypeEnum.LightTruck:
                    result = LoadDocument(TemplateTypeEnum.LightTruck);
                    break;
                default:
                    break;
            }
            if (result)
            {
                SetFieldText(FieldEnum.Allestitore_Azienda, "Autofficina Esempio");
                SetFieldText(FieldEnum.Allestitore_Installatore, "");
                SetFieldText(FieldEnum.Installazione_Buono_Ordine, "1002923348");
                SetFieldText(FieldEnum.Installazione_LORRATIX2_SN, "TB8BT000244");
                SetFieldText(FieldEnum.Installazione_TMDnano_SN, "");
                SetFieldText(FieldEnum.Installazione_Tipologia_Nuova, true);
                SetFieldText(FieldEnum.Installazione_Tipologia_Trasferimento, false);
                SetFieldText(FieldEnum.Installazione_Tipologia_Trasferimento, false);
                SetFieldText(FieldEnum.Veicolo_Telaio, "YV1CZ3056D1656624");
                SetFieldText(FieldEnum.Veicolo_Targa, "");
                SetFieldText(FieldEnum.Veicolo_Marca, "Volvo");
                SetFieldText(FieldEnum.Veicolo_Modello, "XC90 ('03)");
                SetFieldText(FieldEnum.Veicolo_Motorizzazione, "2.4 D5 AWD", 19);
                SetFieldText(FieldEnum.Veicolo_CodiceMotore, "D 5244 T");
                SetFieldText(FieldEnum.Veicolo_Odometro, "");

                // On a 200 by 200 reference, (80, 100) and (120, 100) land at page points (149,
                // 401) and (194, 401).
                SetFieldLocation(FieldEnum.Ubicazione_LORRATIX2_GPS, "T", Color.Red, new Point(80, 100), new Size(200, 200));
                SetFieldLocation(FieldEnum.Ubicazione_LORRATIX2_GPS, "G", Color.Blue, new Point(120, 100), new Size(200, 200));

                SetFieldText(FieldEnum.Kit_LettoreTRFID, true);
                SetFieldText(FieldEnum.Kit_BloccoMotore, false);
                SetFieldText(FieldEnum.Kit_SensoreTemp, false);
                SetFieldText(FieldEnum.Kit_TastNumerico, true);

                SetFieldText(FieldEnum.Collaudo_GPS_Fix, true);
                SetFieldText(FieldEnum.Collaudo_Cavo_Alimentazione, true);
                SetFieldText(FieldEnum.Collaudo_Orientamento_LORRATIX2, true);
                SetFieldText(FieldEnum.Collaudo_GPRS, true);
                SetFieldText(FieldEnum.Collaudo_Server_Jalvefen, true);
                
                SetFieldText(FieldEnum.Installazione_Descrizione, "");

                SetFieldText(FieldEnum.Collaudo_Note, "");

                SetFieldText(FieldEnum.Attestato_Data, "16/11/2012");

                // The name is the application name, an underscore and the current time as
                // yyyy-MM-dd_HH-mm-ss, so two runs in the same second produce the same name.
                outputFile = string.Format("{0}_{1}.pdf", Common.Application.Name, DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
                outputFile = Path.Combine(Common.Folders.Temp, outputFile);
                // Path.Combine returns its second argument when that argument is rooted. So when
                // Temp is an absolute folder, the document is saved at the temp path, the same
                // path ViewDocument opens.
                result = SaveDocument(Path.Combine(Common.Folders.ReportsArchive, outputFile));
                ViewDocument(outputFile);
            }
            return result;
        }

        /// <summary>
        /// Runs the same sequence as GenerateTestDocument with filler values in every text field
        /// and every checkbox ticked.
        /// </summary>
        public static bool GenerateMaxLengthTestDocument(TemplateTypeEnum TemplateType)
        {
            bool result = false;
            string outputFile = null;

            switch (TemplateType)
            {
                case TemplateTypeEnum.PassengerCar:
                    result = LoadDocument(TemplateTypeEnum.PassengerCar);
                    break;
                case TemplateTypeEnum.LightTruck:
                    result = LoadDocument(TemplateTypeEnum.LightTruck);
                    break;
                default:
                    break;
            }
            if (result)
            {
                SetFieldText(FieldEnum.Allestitore_Azienda, "Ragione Sociale");
                SetFieldText(FieldEnum.Allestitore_Installatore, "Mario Rossi");
                SetFieldText(FieldEnum.Installazione_Buono_Ordine, "123456789012345");
                SetFieldText(FieldEnum.Installazione_LORRATIX2_SN, "ABC1234567890");
                SetFieldText(FieldEnum.Installazione_TMDnano_SN, "ABC1234567890");
                SetFieldText(FieldEnum.Installazione_Tipologia_Nuova, true);
                SetFieldText(FieldEnum.Installazione_Tipologia_Trasferimento, true);
                SetFieldText(FieldEnum.Installazione_Tipologia_Trasferimento, true);
                SetFieldText(FieldEnum.Veicolo_Telaio, "12345678901234567");
                SetFieldText(FieldEnum.Veicolo_Targa, "AA000AA");
                SetFieldText(FieldEnum.Veicolo_Marca, "Marca");
                SetFieldText(FieldEnum.Veicolo_Modello, "Modello");
                // 19 leaves "Motorizzazione", 14 characters, whole.
                SetFieldText(FieldEnum.Veicolo_Motorizzazione, "Motorizzazione", 19);
                SetFieldText(FieldEnum.Veicolo_CodiceMotore, "CodMotore");
                SetFieldText(FieldEnum.Veicolo_Odometro, "1000");

                SetFieldLocation(FieldEnum.Ubicazione_LORRATIX2_GPS, "T", Color.Red, new Point(80,100), new Size(200,200));
                SetFieldLocation(FieldEnum.Ubicazione_LORRATIX2_GPS, "G", Color.Blue, new Point(120,100), new Size(200,200));

                SetFieldText(FieldEnum.Kit_LettoreTRFID, true);
                SetFieldText(FieldEnum.Kit_BloccoMotore, true);
                SetFieldText(FieldEnum.Kit_SensoreTemp, true);
                SetFieldText(FieldEnum.Kit_TastNumerico, true);

                SetFieldText(FieldEnum.Collaudo_GPS_Fix, true);
                SetFieldText(FieldEnum.Collaudo_Cavo_Alimentazione, true);
                SetFieldText(FieldEnum.Collaudo_Orientamento_LORRATIX2, true);
                SetFieldText(FieldEnum.Collaudo_GPRS, true);
                SetFieldText(FieldEnum.Collaudo_Server_Jalvefen, true);

                // The description and the note go through the single-row SetFieldText here, not
                // through the multi-row methods.
                SetFieldText(FieldEnum.Installazione_Descrizione, "Descrizione dettagliata");

                SetFieldText(FieldEnum.Collaudo_Note, "Note collaudo");

                SetFieldText(FieldEnum.Attestato_Data, "01/01/2012");

                outputFile = string.Format("{0}_{1}.pdf", Common.Application.Name, DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
                outputFile = Path.Combine(Common.Folders.Temp, outputFile);
                result = SaveDocument(Path.Combine(Common.Folders.ReportsArchive, outputFile));
                ViewDocument(outputFile);
            }
            return result;
        }

    }

    /// <summary>
    /// The DrawString the report was written for: PDFsharp 6 takes an XRect where 1.x also took
    /// a System.Drawing.Rectangle.
    /// </summary>
    internal static class XGraphicsRectangleExtension
    {
        /// <summary>
        /// Every DrawString call in PdfManager that passes a System.Drawing.Rectangle comes here.
        /// The rectangle's integer edges become an XRect with the same values.
        /// </summary>
        public static void DrawString(this XGraphics graphics, string text, XFont font, XBrush brush, System.Drawing.Rectangle layoutRectangle, XStringFormat format)
        {
            graphics.DrawString(text, font, brush, new XRect(layoutRectangle.X, layoutRectangle.Y, layoutRectangle.Width, layoutRectangle.Height), format);
        }
    }
}
