/*
 * Plain data carriers for a synchronization path: parameter objects feed a sync or file-send
 * operation, and result objects collect the outcome. The result classes create every list in their
 * constructors, so callers can append to them straight away. SyncronizeOperationResult tracks
 * progress on two levels, steps and operations within a step, and formats those four counters into
 * one key. None of these types has logic beyond that key and constructor defaults, and every field
 * is public and mutable.
 */
using System;
using System.Collections.Generic;

using GarreLor.Database;
using GarreLor.GarreLorWebService;
using System.ServiceModel;

namespace GarreLor.WebServices
{
    /// <summary>
    /// Being a struct, an element read from a List&lt;SyncronizeOperationResult&gt; is a copy, so
    /// changing it leaves the list entry unchanged until the copy is stored back.
    /// </summary>
    public struct SyncronizeOperationResult
    {
        public int totale_step_aggiornamento;
        public int num_step_aggiornamento;

        public int totale_operazioni_step_aggiornamento;
        public int num_operazione_step_aggiornamento;

        public bool result;
        public String error_description;

        /// <summary>
        /// Joins the four counters in field order, so total steps 5, step 2, operations total 10
        /// and operation 3 give "5_2_10_3". The result flag and error text do not affect it.
        /// </summary>
        public String operation_name
        {
            get
            {
                return String.Format("{0}_{1}_{2}_{3}",
                    totale_step_aggiornamento,
                    num_step_aggiornamento,
                    totale_operazioni_step_aggiornamento,
                    num_operazione_step_aggiornamento);
            }
        }
    };

    public class UpdateServerUpdatesResult
    {
        public List<int> new_pratiche_added;
        public List<int> pratiche_aperte_annullate;
        public List<int> pratiche_completate_annullate;
        public List<int> pratiche_aperte_completate;
        public List<int> pratiche_completate_completate;
        public List<int> pratiche_updated;
        public List<int> pratiche_update_error;
        public List<String> pratiche_update_error_description;

        public List<Sistemi> sistemi_updated;
        public List<Sistemi> sistemi_up_to_date;
        public List<Sistemi> sistemi_updated_error;

        public List<DocumentiInstallazione> documentiinstallazione_updated;
        public List<DocumentiInstallazione> documentiinstallazione_up_to_date;
        public List<DocumentiInstallazione> documentiinstallazione_updated_error;

        public List<DocumentiGenerici> documentigenerici_updated;
        public List<DocumentiGenerici> documentigenerici_up_to_date;
        public List<DocumentiGenerici> documentigenerici_updated_error;

        public List<SyncronizeOperationResult> operations_result;

        /// <summary>
        /// Every list starts empty, not null, so a consumer can read Count or iterate any category
        /// even when nothing was recorded in it.
        /// </summary>
        public UpdateServerUpdatesResult()
        {
            new_pratiche_added = new List<int>();
            pratiche_aperte_annullate = new List<int>();
            pratiche_completate_annullate = new List<int>();
            pratiche_aperte_completate = new List<int>();
            pratiche_completate_completate = new List<int>();
            pratiche_updated = new List<int>();
            pratiche_update_error = new List<int>();
            pratiche_update_error_description = new List<string>();

            sistemi_updated = new List<Sistemi>();
            sistemi_up_to_date = new List<Sistemi>();
            sistemi_updated_error = new List<Sistemi>();

            documentiinstallazione_updated = new List<DocumentiInstallazione>();
            documentiinstallazione_up_to_date = new List<DocumentiInstallazione>();
            documentiinstallazione_updated_error = new List<DocumentiInstallazione>();

            documentigenerici_updated = new List<DocumentiGenerici>();
            documentigenerici_up_to_date = new List<DocumentiGenerici>();
            documentigenerici_updated_error = new List<DocumentiGenerici>();

            operations_result = new List<SyncronizeOperationResult>();
        }
    };

    public class UpdateServerUpdatesParams
    {

        public List<DocumentiGenerici> documenti_generici;

        public UpdateServerUpdatesParams()
        {
            documenti_generici = new List<DocumentiGenerici>();
        }
    };

    public class SendLocalFileResult
    {
        public Boolean operation_result;
        public String error_description;

        /// <summary>
        /// operation_result keeps the bool default of false, so a new instance reads as not
        /// succeeded until it is set. Only the error text is initialised, to an empty string.
        /// </summary>
        public SendLocalFileResult()
        {
            error_description = "";
        }
    };

    public class SendLocalFileParams
    {
        public String LocalFileName;

        public SendLocalFileParams()
        {
            LocalFileName = "";
        }
    };

    public class SynchronizeDaoParams
    {
        public String WS_address;
        public DaoFactory dao_factory;
        public tblInstallatori installatore;
        public String local_sw_version;
        public int lcid;
        public String cartella_repository_sistemi;
        public String cartella_repository_documenti;
        public String cartella_repository_documenti_installazione;
        /// <summary>
        /// Set by its field initializer, which runs before the constructor body, whereas the
        /// constructor assigns the other folder paths.
        /// </summary>
        public String cartella_repository_verbali_collaudo = "";

        /// <summary>
        /// Every string starts empty and lcid starts at 1040. dao_factory and installatore are set
        /// to null here and no instance is created for them.
        /// </summary>
        public SynchronizeDaoParams()
        {
            dao_factory = null;
            WS_address = "";
            lcid = 1040;
            installatore = null;
            local_sw_version = "";
            cartella_repository_sistemi = "";
            cartella_repository_documenti = "";
            cartella_repository_documenti_installazione = "";
        }
    };
}
