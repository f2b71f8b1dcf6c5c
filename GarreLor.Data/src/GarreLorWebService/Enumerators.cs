namespace GarreLor.GarreLorWebService
{
    /// <summary>
    /// Codici restituiti dal web service (stessi valori delle tabelle del server).
    /// </summary>
    public class Enumerators
    {
        /// <summary>
        /// Esito di CheckSWVersion (ReturnOperationStatus.IDState): aggiornamento consigliato o obbligatorio.
        /// </summary>
        public enum StatiCheckSWVersion
        {
            Aggiorna = 2,
            Blocca = 3,
        }

        /// <summary>
        /// Stato della pratica sul server (Pratica.IDStatoPratica), con i valori di tblStatiPratica.
        /// </summary>
        public enum SatiPratica
        {
            Autorizzata = 2,
            Completata = 4,
            Annullata = 7,
        }

        /// <summary>
        /// Esito del controllo di un file (FileSistemaResponse/DocumentiResponse.SistemaUpdateStatus).
        /// </summary>
        public enum EnumSistemiUpdateStatus
        {
            UpdatedError = 0,
            UpdatedOk = 1,
            Updated = 2,
        }
    }
}
