/*
 * Keeps a local database and local file folders in step with a SOAP web service for one installer,
 * and can also upload a single local file. The constructor reads the local database version,
 * copies the installer's credentials into a header object, and points the client at the configured
 * address. UpdateServerUpdates then runs a fixed sequence: a software and database version check
 * that can end the run, a refresh of the installer's data, upload of completed pratiche,
 * incremental download of lookup tables, download of pratiche, of system files and of documents,
 * and finally upload of logs. Each stage appends SyncronizeOperationResult records to one result
 * object and raises NotifyUpdateStatus with a step number out of 10, so most failures are reported
 * without stopping the later stages. SendLocalFile reuses the same client and header, so it sends
 * whatever credentials the last refresh left there.
 */
using System;
using System.Collections.Generic;
using GarreLor.Database;
using GarreLor.GarreLorWebService;
using System.ServiceModel;
using System.Security.Cryptography;
using System.IO;

namespace GarreLor.WebServices
{
	/// <summary>
	/// Classe per l'aggiornamento del DB locale dai dati presenti sul server
	/// 
	/// 
	/// </summary>
	public class SynchronizeDao
	{
		#region property & dependency

		/// <summary>
		/// Data access object used for every local read and write; it is assigned only in the
		/// constructor.
		/// </summary>
		private GarreLor.Database.DaoFactory dao_factory;
		
		/// <summary>
		/// Local installer record. Its ID and UserName identify the user to the service,
		/// UpdateServerUpdates overwrites its fields with the server copy and saves it, and its ID
		/// is stored as the installer of each newly added pratica.
		/// </summary>
		private GarreLor.Database.tblInstallatori installatore;
		/// <summary>
		/// Credentials and culture sent with most service calls (CheckSWVersion and GetUserData are
		/// the calls that do not take it). UserName and Password start as the installer's and are
		/// replaced after a successful user data refresh, so later calls on this instance use the
		/// refreshed pair.
		/// </summary>
		private GarreLor.GarreLorWebService.UserNameTokenHeader header;
		
		/// <summary>
		/// SOAP client shared by every service call of this instance; it is created once in the
		/// constructor, with its endpoint replaced by WS_address.
		/// </summary>
		private GarreLor.GarreLorWebService.GarreLorWebServiceSoapClient client;

		/// <summary>
		/// Service address from the parameters; it is read only when the client endpoint is built.
		/// </summary>
		private string WS_address = "";
		/// <summary>
		/// These two fields are kept equal to the header credentials, but the service calls
		/// themselves read the header.
		/// </summary>
		private string user_name = "";
		private string user_pwd = "";
		/// <summary>
		/// Root folders of the local repositories. System files, generic documents and installation
		/// documents are written below the first three, and cartella_repository_verbali_collaudo is
		/// passed to TranslateDTOLibrary when completed pratiche are packed for upload.
		/// </summary>
		private string cartella_repository_sistemi = "";
		private string cartella_repository_documenti = "";
		private string cartella_repository_documenti_installazione = "";
		private string cartella_repository_verbali_collaudo = "";
		
		/// <summary>
		/// Both versions are sent to CheckSWVersion. local_db_version is empty when the database
		/// version could not be read in the constructor.
		/// </summary>
		private string local_sw_version = "";
		private string local_db_version = "";

		/// <summary>
		/// Language identifier used to pick the language variant of each document. The constructor
		/// always overwrites this initial value.
		/// </summary>
		private int lcid = 1040;
		#endregion

		#region eventi

		/// <summary>
		/// Delegate per notificare all'utente l'evoluzione 
		/// e lo stato dell'aggiornamento
		/// 
		/// 
		/// </summary>
		/// <param name="totale_stati_aggiornamento"></param>
		/// <param name="stato_aggiornamento"></param>
		/// <param name="totale_porzioni"></param>
		/// <param name="sotto_porzione_aggiornata"></param>
		public delegate void NotifyUpdateStatusEventHandler(int totale_stati_aggiornamento, int stato_aggiornamento, int totale_porzioni, int sotto_porzione_aggiornata);

		/// <summary>
		/// L'evento si scatena ad ogni nuova porzione di aggiornamento
		/// Per eseguire aggiornamenti incrementali di dati di grosse dimensioni
		/// 
		/// 
		/// </summary>
		public event NotifyUpdateStatusEventHandler NotifyUpdateStatus;
		
		/// <summary>
		/// Notifica all'utente che occorre aggiornare il DB manuualmente
		/// 
		/// 
		/// </summary>
		/// <param name="local_db_version"></param>
		/// <param name="server_db_version"></param>
		public delegate void NotifyDBOutOfDateEventHandler(string local_db_version, string server_db_version);
		
		/// <summary>
		/// L'evento si scatena quando viene notiificata l'incompatibilità tra le versioni
		/// del DB in locale rispetto a quelle del server 
		/// e occorre Eseguire prima manulamente gli aggironamenti
		/// 
		/// 
		/// </summary>
		public event NotifyDBOutOfDateEventHandler NotifyDBOutOfDate;


		/// <summary>
		/// Notifica all'utente che è necessario scaricare ua
		/// nuova versione del programma sul PC
		/// 
		/// 
		/// </summary>
		/// <param name="local_sw_version"></param>
		/// <param name="server_sw_version"></param>
		/// <param name="new_version_url"></param>
		public delegate void NotifyApplicationOutOfDateEventHandler(string local_sw_version, string server_sw_version, string new_version_url);
		
		/// <summary>
		/// L'evento si scatena quando viene notificata l'incompatibilità
		/// delle sw version locale rispetto alla sw version del server
		/// e occorre scaricare ua nuova versione
		/// 
		/// 
		/// </summary>
		public event NotifyApplicationOutOfDateEventHandler NotifyApplicationOutOfDate;

		/// <summary>
		/// L'evento scatena la notifica di 
		/// una situazione di errore
		/// 
		/// 
		/// </summary>
		public delegate void NotifyErrorEventHandler(string error_description);
		
		/// <summary>
		/// L'evento scatena la notifica di 
		/// una situazione di errore
		/// 
		/// 
		/// </summary>
		public event NotifyErrorEventHandler NotifyError;
		
		
		/// <summary>
		/// Il delegate permette di notificare all'utente 
		/// un messaggio di debug
		/// 
		/// 
		/// </summary>
		/// <param name="debug_description"></param>
		public delegate void NotifyDebugEventHandler(string debug_description);

		/// <summary>
		/// L'evento si scatena per permettere 
		/// di notificare all'utente il dettaglio 
		/// di un'operazione a video	
		/// 
		/// 
		/// </summary>
		public event NotifyDebugEventHandler NotifyDebug;

	
		/// <summary>
		/// Raises NotifyUpdateStatus only when a handler is attached. The four numbers are the
		/// total steps, the current step, the operations in this step and the current operation;
		/// for example (10, 2, 9, 3) is sent while the Traduzioni table is being read.
		/// </summary>
		private void DoNotifyUpdateStatus(int totale_stati_aggiornamento, int stato_aggiornamento, int totale_porzioni, int sotto_porzione_aggiornata)
		{
			if (NotifyUpdateStatus != null)
			{
				NotifyUpdateStatus(totale_stati_aggiornamento, stato_aggiornamento, totale_porzioni, sotto_porzione_aggiornata);
			}
		}
		
		/// <summary>
		/// Same null check as the other notifiers, so raising an event with no subscribers does
		/// nothing.
		/// </summary>
		private void DoNotifyDBOutOfDate(string local_db_version, string server_db_version)
		{
			if(NotifyDBOutOfDate != null)
			{
				NotifyDBOutOfDate(local_db_version, server_db_version);
			}
		}

		private void DoNotifyApplicationOutOfDate(string local_sw_version, string server_sw_version, string new_version_url)
		{
			if (NotifyApplicationOutOfDate != null)
			{
				NotifyApplicationOutOfDate(local_sw_version, server_sw_version, new_version_url);
			}
		}

		private void Do_NotifyError(string error_description)
		{
			if (NotifyError != null)
			{
				NotifyError(error_description);
			}
		}
		
		private void Do_NotifyDebug(string debug_description)
		{
			if (NotifyDebug != null)
			{
				NotifyDebug(debug_description);
			}
		}

		#endregion
		
		#region costruttori
		/// <summary>
		/// Costruttore con assegnazione dei parametri
		/// 
		/// 
		/// </summary>
		/// <param name="synchronize_dao_params"></param>
		public SynchronizeDao(SynchronizeDaoParams synchronize_dao_params)
		{
			#region ricezione dei parametri dell'oggetto

			// Settings are copied out of the parameter object once. Only the DAO reference is
			// shared with the caller.
			this.dao_factory = synchronize_dao_params.dao_factory;
			this.WS_address = synchronize_dao_params.WS_address;
			this.lcid = synchronize_dao_params.lcid;
			
			string tmp_db_version = String.Empty;
			// GetDBVersion fills tmp_db_version through the ref argument and returns whether it
			// succeeded. On failure the version stays empty, and CheckSWVersion later receives an
			// empty local database version.
			if(GarreLor.Database.tblInfo.GetDBVersion(ref tmp_db_version, this.dao_factory))
			{
				this.local_db_version = tmp_db_version;
			}
			else
			{
				this.local_db_version = String.Empty;
			}
		
			// The program version is not read here; it is taken as given by the caller.
			this.local_sw_version = synchronize_dao_params.local_sw_version;

			// A null installer throws NullReferenceException at this point, because its UserName
			// and Password are read straight away. These become the initial header credentials.
			installatore = synchronize_dao_params.installatore;
			user_name = installatore.UserName;
			user_pwd = installatore.Password;

			cartella_repository_sistemi = synchronize_dao_params.cartella_repository_sistemi;
			cartella_repository_documenti = synchronize_dao_params.cartella_repository_documenti;
			cartella_repository_documenti_installazione = synchronize_dao_params.cartella_repository_documenti_installazione;
			cartella_repository_verbali_collaudo = synchronize_dao_params.cartella_repository_verbali_collaudo;

			#endregion

			// The header is built once and changed in place later rather than rebuilt, so every
			// call that receives it sees the current credentials.
			header = new GarreLor.GarreLorWebService.UserNameTokenHeader();
			header.UserName = user_name;
			header.Password = user_pwd;
			// The culture sent to the service is fixed and does not follow lcid.
			header.CultureName = "it-IT";

			// The client is created with its default configuration and then pointed at WS_address.
			// A string that is not a valid URI makes EndpointAddress throw, and the constructor
			// fails with it.
			client = new GarreLorWebService.GarreLorWebServiceSoapClient();
			client.Endpoint.Address = new EndpointAddress(WS_address);
		}

		#endregion
		
		#region metodi



		/// <summary>
		/// Ritorna l'elenco delle operazioni svolte 
		/// in fase di aggiornamenti del database in locale
		/// 
		/// </summary>
		/// <returns></returns>
		public UpdateServerUpdatesResult UpdateServerUpdates(UpdateServerUpdatesParams update_server_updates_params)
		{
			// One result object collects everything. Each stage adds records to operations_result
			// and fills the lists of pratiche, systems and documents that were updated, left as
			// they were, or failed.
			UpdateServerUpdatesResult result = new UpdateServerUpdatesResult();
			
			// update_result holds the record of the current stage. Each stage replaces it with a
			// fresh record set to success, and the stage's catch block turns it into a failure
			// with the exception message before it is added.
			SyncronizeOperationResult update_result = new SyncronizeOperationResult();
			
			#region controllo della compatibilità tra i database e la sw do bordo
			
			//controllo della compatibilità dei sw e dei db a bordo
			try
			{
				string new_server_sw_version = "";
				string new_server_db_version = "";
				string new_sw_url = "";
				// CheckSWVersion receives both local versions and returns, through the ref
				// arguments, the server's versions and the download address of a newer program.
				GarreLor.GarreLorWebService.ReturnOperationStatus[] check_sw_version_result = client.CheckSWVersion(this.local_sw_version, ref new_server_sw_version, this.local_db_version, ref new_server_db_version, ref new_sw_url);
				// The code reads the software status at index 0 and the database status at index
				// 1. A null array or an array with exactly one element throws into the catch
				// below, which ends the run.
				if (check_sw_version_result == null || check_sw_version_result.Length == 1) throw new Exception("Controllo SW update error.");

				// Aggiorna or Blocca for the software ends the run before any data is touched. The
				// failed record carries the server's note, and NotifyApplicationOutOfDate receives
				// the local and server versions and the download address.
				if (check_sw_version_result[0].IDState == (int)GarreLor.GarreLorWebService.Enumerators.StatiCheckSWVersion.Aggiorna
								  || check_sw_version_result[0].IDState == (int)GarreLor.GarreLorWebService.Enumerators.StatiCheckSWVersion.Blocca)
				{
					update_result.result = false;
					update_result.error_description = check_sw_version_result[0].Note;
					result.operations_result.Add(update_result);
					
					// The early return leaves the record's step counters at their defaults.
					this.DoNotifyApplicationOutOfDate(
														this.local_sw_version
														, new_server_sw_version
														, new_sw_url
													);
					return result;
				}

				// The database status is checked only after the software status has passed. The
				// same two states end the run, but raise NotifyDBOutOfDate instead.
				if (check_sw_version_result[1].IDState == (int)GarreLor.GarreLorWebService.Enumerators.StatiCheckSWVersion.Aggiorna
								  || check_sw_version_result[1].IDState == (int)GarreLor.GarreLorWebService.Enumerators.StatiCheckSWVersion.Blocca)
				{
					update_result.result = false;
					update_result.error_description = check_sw_version_result[1].Note;
					result.operations_result.Add(update_result);

					// The server database version passed here is the one CheckSWVersion returned
					// through its ref argument.
					this.DoNotifyDBOutOfDate(this.local_db_version, new_server_db_version);
					return result;
				}
			}
			catch (Exception er)
			{
				// Any exception in the check, including a service failure, produces a fresh failed
				// record with every step counter set to zero, and the method returns with nothing
				// synchronized.
				update_result = new SyncronizeOperationResult();
				update_result.totale_step_aggiornamento = 0;
				update_result.num_step_aggiornamento = 0;
				update_result.totale_operazioni_step_aggiornamento = 0;
				update_result.num_operazione_step_aggiornamento = 0;
				update_result.result = false;
				update_result.error_description = er.Message; 
				result.operations_result.Add(update_result);

				return result;
			}
			
			#endregion
			
			#region aggiornamento dei dati dell'utente
			
			
			//Update user Data
			GetUserDataRequestDto user_data_request = new GetUserDataRequestDto();
			// The installer is identified by local ID and user name. The GetUserData call below is
			// not inside a try block, so a service or network failure there propagates to the
			// caller instead of becoming a failed record.
			user_data_request.ID = this.installatore.ID;
			user_data_request.UserName = this.installatore.UserName;
			GetUserDataResponseDto user_data_response = client.GetUserData(user_data_request);
			
			// Only a successful response changes anything. The local installer row is then
			// overwritten with the server's name, credentials, e-mail and phone.
			if (user_data_response.ResponseState)
			{
				installatore.Descrizione = user_data_response.Nominativo;
				installatore.UserName = user_data_response.UserName;
				installatore.Password = user_data_response.Password;
				installatore.EMail = user_data_response.EMail;
				installatore.Telefono = user_data_response.Telefono;
				// The changes are saved through the DAO before the header is updated.
				dao_factory.Installatori_Mod(installatore);                              
				
				// Updating the header here makes every later call in this run, and later
				// SendLocalFile calls, authenticate with the credentials just received.
				this.user_name = user_data_response.UserName;
				header.UserName = user_data_response.UserName;
				header.Password = user_data_response.Password;
				this.user_pwd = user_data_response.Password;
			}
			
			#endregion

			int totale_step_aggiornamento = 0;
			int num_step_aggiornamento = 0;
			int totale_operazioni_porzione = 0;
			int num_operazione_porzione = 0;
			
			// Step numbering used by all progress notifications: 10 steps in total. This first
			// step, the upload of completed pratiche, counts as a single operation.
			totale_step_aggiornamento = 10;
			num_step_aggiornamento = 1;
			totale_operazioni_porzione = 1;
			num_operazione_porzione = 1;
			
			// The record is prepared as a success before the work starts. If nothing throws, it is
			// added unchanged.
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			// The notification goes out before the step's work, so listeners see the step number
			// as the step begins.
			DoNotifyUpdateStatus(
									totale_step_aggiornamento
									, num_step_aggiornamento
									, totale_operazioni_porzione
									, num_operazione_porzione
									);
		
			
			#region aggiornamento dei dati sul server delle pratiche completate

			try
			{
				List<GarreLor.Database.tblPratiche> pratiche_completate = 
					dao_factory.Pratiche_GetByState(GarreLor.Database.IDStatiPraticaEnum.Completata);
				
				// Completed local pratiche are translated to service DTOs together with
				// cartella_repository_verbali_collaudo and the DAO, and all of them are sent in
				// one call.
				PraticaCompletata[] dto_pratiche_completate = TranslateDTOLibrary.GetDtoPraticaCompletata(
															pratiche_completate,
															this.cartella_repository_verbali_collaudo,
															dao_factory
															);

				
				// The reply holds one result per pratica, each with its ID, an UpdateResult flag
				// and a note.
				ResultUpdatePraticheAperte[] pratiche_updated = client.UpdatePraticheAperte(
															header
															,dto_pratiche_completate
															);

				// A null reply is treated as a service error. A single reply with a negative
				// IDPratica is treated as a service-level error whose Note becomes the exception
				// message. Any other array is read item by item.
				if (pratiche_updated == null) throw new Exception("WS error.");
				if (pratiche_updated.Length == 1 && pratiche_updated[0].IDPratica < 0) throw new Exception(pratiche_updated[0].Note);

				// Each accepted pratica is listed in pratiche_updated and moved locally to Chiusa.
				foreach (ResultUpdatePraticheAperte single_pratica_updated in pratiche_updated)
				{
					if (single_pratica_updated.UpdateResult)
					{
						result.pratiche_updated.Add(single_pratica_updated.IDPratica);
						GarreLor.Database.tblPratiche local_completata = dao_factory.Pratiche_GetByID(single_pratica_updated.IDPratica);
						dao_factory.Pratiche_ChangeState(local_completata, GarreLor.Database.IDStatiPraticaEnum.Chiusa, "");
					}
					else
					{
						// A rejected pratica keeps its local state. Its ID and note go to the two
						// error lists at matching positions.
						result.pratiche_update_error.Add(single_pratica_updated.IDPratica);
						result.pratiche_update_error_description.Add(single_pratica_updated.Note);
					}
				}
			}
			catch (Exception ex)
			{
				// An exception marks the whole upload step as failed. Pratiche processed before
				// the exception keep their new local state and their list entries.
				update_result.result = false;
				update_result.error_description = ex.Message;
			}
			
			// The record is added whether the step failed or not, so every stage leaves exactly
			// one entry here.
			result.operations_result.Add(update_result);
			
			#endregion

			
			#region aggiornamento della tabella Lcid
			// Step 2 refreshes nine lookup tables, numbered as operations 1 to 9 in a fixed order,
			// from LCID through the Articoli group.
			totale_step_aggiornamento = 10;
			num_step_aggiornamento = 2;
			totale_operazioni_porzione = 9;
			num_operazione_porzione = 1;
			
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);

			try
			{
				#region table LCID
				
				// Incremental download: the newest modification date found locally in the table is
				// sent, and each row the service returns is upserted by ID. A row is modified when
				// LCID_GetByID finds it and added otherwise. The same pattern repeats for each
				// table below.
				GarreLor.GarreLorWebService.LCID[] updated_LCID = 
					this.client.GetUpdatedLCID(this.header, this.dao_factory.LCID_GetMaxDateMod());
				// A null array makes this foreach throw NullReferenceException, which the catch
				// turns into a failed record for this table only.
				foreach (GarreLor.GarreLorWebService.LCID item in updated_LCID)
				{

					// The lookup by ID decides between Mod and Add, so a row that is returned
					// twice is added once and then modified.
					GarreLor.Database.tblLCID existing_LCID = this.dao_factory.LCID_GetByID(item.ID);
					if (existing_LCID != null)
					{
						this.dao_factory.LCID_Mod(item.ID, item.Lingua, item.Descrizione, item.CultureInfo, item.DataIns, item.DataMod);
					}
					else
					{
						this.dao_factory.LCID_Add(item.ID, item.Lingua, item.Descrizione, item.CultureInfo, item.DataIns, item.DataMod);
					}

				}

				#endregion
			
			}
			catch (Exception ex)
			{
				// A failure leaves the rows already saved in place. The next table is still
				// attempted.
				update_result.result = false;
				update_result.error_description = ex.Message;
			}

			result.operations_result.Add(update_result);
			
			#endregion
			
			#region aggiornamento della tabella VersioniDiagnosi
			// Inside step 2 only the operation number changes. The step number and total stay at 2
			// and 9 from above.
			num_operazione_porzione = 2;
						
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);
			
			try
			{
				#region table VersioniDiagnosi
				
				// VersioniDiagnosi rows carry a description, a path, a URL, a user name and
				// password pair, and the two dates, all stored as received.
				GarreLor.GarreLorWebService.VersioniDiagnosi[] updated_VersioniDiagnosi =
					this.client.GetUpdatedVersioniDiagnosi(this.header, this.dao_factory.VersioniDiagnosi_GetMaxDateMod());
				
				foreach (GarreLor.GarreLorWebService.VersioniDiagnosi item in updated_VersioniDiagnosi)
				{

					GarreLor.Database.tblVersioniDiagnosi existing_VersioniDiagnosi = this.dao_factory.VersioniDiagnosi_GetByID(item.ID);
					if (existing_VersioniDiagnosi != null)
					{
						this.dao_factory.VersioniDiagnosi_Mod(item.ID, item.Descrizione, item.Path, item.Url, item.Utente, item.Password, item.DataIns, item.DataMod);
					}
					else
					{
						this.dao_factory.VersioniDiagnosi_Add(item.ID, item.Descrizione, item.Path, item.Url, item.Utente, item.Password, item.DataIns, item.DataMod);
					}
				}

				#endregion
			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}
			
			result.operations_result.Add(update_result);
			#endregion
			
			#region aggiornamento della tabella Traduzioni
			num_operazione_porzione = 3;
			
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
				                , num_operazione_porzione
				                );
			
			try
			{
				#region table Traduzioni
				
				// Traduzioni rows carry only a description and dates. Traduzioni_LCID rows,
				// downloaded next as operation 4, also carry an LCID and an IDTraduzione.
				GarreLor.GarreLorWebService.Traduzione[] updated_Traduzioni = 
					this.client.GetUpdatedTraduzioni(this.header, this.dao_factory.Traduzioni_GetMaxDateMod());
				foreach (GarreLor.GarreLorWebService.Traduzione item in updated_Traduzioni)
				{

					GarreLor.Database.tblTraduzioni existing_Traduzioni = this.dao_factory.Traduzioni_GetByID(item.ID);
					if (existing_Traduzioni != null)
					{
						this.dao_factory.Traduzioni_Mod(item.ID, item.Descrizione, item.DataIns, item.DataMod);
					}
					else
					{
						this.dao_factory.Traduzioni_Add(item.ID, item.Descrizione, item.DataIns, item.DataMod);
					}

				}

				#endregion
			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}
			
			result.operations_result.Add(update_result);

			#endregion
			
			#region aggiornamento della tabella Traduzioni_LCID
			num_operazione_porzione = 4;
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);
			
			try
			{
				#region table Traduzioni_LCID

				// Each Traduzioni_LCID row is stored with its LCID and IDTraduzione values as
				// given.
				GarreLor.GarreLorWebService.Traduzione_LCID[] updated_Traduzioni_LCID =
					this.client.GetUpdatedTraduzioni_LCID(this.header, this.dao_factory.Traduzioni_LCID_GetMaxDateMod());
				
				foreach (GarreLor.GarreLorWebService.Traduzione_LCID item in updated_Traduzioni_LCID)
				{

					GarreLor.Database.tblTraduzioni_LCID existing_Traduzioni_LCID = this.dao_factory.Traduzioni_LCID_GetByID(item.ID);
					if (existing_Traduzioni_LCID != null)
					{
						this.dao_factory.Traduzioni_LCID_Mod(item.ID, item.Descrizione, item.DataIns, item.DataMod, item.LCID, item.IDTraduzione);
					}
					else
					{
						this.dao_factory.Traduzioni_LCID_Add(item.ID, item.Descrizione, item.DataIns, item.DataMod, item.LCID, item.IDTraduzione);
					}

				}

				#endregion
				
			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}
			
			result.operations_result.Add(update_result);

			#endregion
			
			#region aggiornamento della tabella StatiPratica
			num_operazione_porzione = 5;
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);
			
			try
			{
				
				
				#region table StatiPratiche

				// StatiPratica, TipologiePratica, CategorieVeicoli and FamiglieArticoli,
				// operations 5 to 8, share one shape: ID, description, IDLingua and the two dates.
				GarreLor.GarreLorWebService.StatiPratica[] updated_StatiPratiche =
					this.client.GetUpdatedStatiPratica(this.header, this.dao_factory.StatiPratica_GetMaxDateMod());
				
				foreach (GarreLor.GarreLorWebService.StatiPratica item in updated_StatiPratiche)
				{

					GarreLor.Database.tblStatiPratica existing_StatiPratica = this.dao_factory.StatiPratica_GetByID(item.ID);
					if (existing_StatiPratica != null)
					{
						this.dao_factory.StatiPratica_Mod(item.ID, item.Descrizione, item.IDLingua, item.DataIns, item.DataMod);
					}
					else
					{
						this.dao_factory.StatiPratica_Add(item.ID, item.Descrizione, item.IDLingua, item.DataIns, item.DataMod);
					}

				}

				#endregion
				
			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}
			
			result.operations_result.Add(update_result);

			#endregion
			
			#region aggiornamento della tabella TipologiePratica
			num_operazione_porzione = 6;
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);
			
			try
			{
				
				#region TipologiePratica

				// Operation 6 of step 2, following the same upsert-by-ID pattern.
				GarreLor.GarreLorWebService.TipologiePratica[] updated_TipologiePratica =
					this.client.GetUpdatedTipologiePratica(this.header, this.dao_factory.TipologiePratica_GetMaxDateMod());
				
				foreach (GarreLor.GarreLorWebService.TipologiePratica item in updated_TipologiePratica)
				{

					GarreLor.Database.tblTipologiePratica existing_TipologiePratica = this.dao_factory.TipologiePratica_GetByID(item.ID);
					if (existing_TipologiePratica != null)
					{
						this.dao_factory.TipologiePratica_Mod(item.ID, item.Descrizione, item.IDLingua, item.DataIns, item.DataMod);
					}
					else
					{
						this.dao_factory.TipologiePratica_Add(item.ID, item.Descrizione, item.IDLingua, item.DataIns, item.DataMod);
					}

				}
				#endregion
				
			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}

			result.operations_result.Add(update_result);

			#endregion
			
			#region aggiornamento della tabella CategorieVeicoli
			num_operazione_porzione = 7;
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);
			
			try
			{
				
				#region CategorieVeicoli

				// Operation 7 of step 2, following the same upsert-by-ID pattern.
				GarreLor.GarreLorWebService.CategorieVeicoli[] updated_CategorieVeicoli =
					this.client.GetUpdatedCategorieVeicoli(this.header, this.dao_factory.CategorieVeicoli_GetMaxDateMod());

				foreach (GarreLor.GarreLorWebService.CategorieVeicoli item in updated_CategorieVeicoli)
				{
					
					GarreLor.Database.tblCategorieVeicoli existing_CategorieVeicoli = this.dao_factory.CategorieVeicoli_GetByID(item.ID);
					if (existing_CategorieVeicoli != null)
					{
						this.dao_factory.CategorieVeicoli_Mod(item.ID, item.Descrizione, item.IDLingua, item.DataIns, item.DataMod);
					}
					else
					{
						this.dao_factory.CategorieVeicoli_Add(item.ID, item.Descrizione, item.IDLingua, item.DataIns, item.DataMod);
					}

				}
				
				#endregion
			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}
			
			result.operations_result.Add(update_result);

			#endregion
			
			#region aggiornamento della tabella FamiglieArticoli
			num_operazione_porzione = 8;
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);
			
			try
			{

				#region FamiglieArticoli

				// Operation 8 of step 2, following the same upsert-by-ID pattern.
				GarreLor.GarreLorWebService.FamiglieArticoli[] updated_FamiglieArticoli =
					this.client.GetUpdatedFamiglieArticoli(this.header, this.dao_factory.FamiglieArticoli_GetMaxDateMod());

				foreach (GarreLor.GarreLorWebService.FamiglieArticoli item in updated_FamiglieArticoli)
				{
					
					GarreLor.Database.tblFamiglieArticoli existing_FamiglieArticoli = this.dao_factory.FamiglieArticoli_GetByID(item.ID);
					if (existing_FamiglieArticoli != null)
					{
						this.dao_factory.FamiglieArticoli_Mod(item.ID, item.Descrizione, item.IDLingua, item.DataIns, item.DataMod);
					}
					else
					{
						this.dao_factory.FamiglieArticoli_Add(item.ID, item.Descrizione, item.IDLingua, item.DataIns, item.DataMod);
					}

				}
				#endregion
				
			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}
			
			result.operations_result.Add(update_result);

			#endregion
			
			#region aggiornamento della tabella Articoli
			// Operation 9 covers three tables in one try block. An exception while saving Articoli
			// skips VersioniSW and VersioniMinimeSWArticoli as well, and the single record reports
			// all three.
			num_operazione_porzione = 9;
			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);

			try
			{
				#region Articoli
				
				// Articoli rows also carry a code, VersioneSWMinima and IDFamigliaArticoli.
				GarreLor.GarreLorWebService.Articoli[] updated_Articoli =
					this.client.GetUpdatedArticoli(this.header, this.dao_factory.Articoli_GetMaxDateMod());

				foreach (GarreLor.GarreLorWebService.Articoli item in updated_Articoli)
				{
					GarreLor.Database.tblArticoli existing_Articoli = this.dao_factory.Articoli_GetByID(item.ID);
					if (existing_Articoli != null)
					{
						this.dao_factory.Articoli_Mod(item.ID, item.Descrizione, item.Codice, item.IDLingua, item.DataIns, item.DataMod, item.VersioneSWMinima, item.IDFamigliaArticoli);
					}
					else
					{
						this.dao_factory.Articoli_Add(item.ID, item.Descrizione, item.Codice, item.IDLingua, item.DataIns, item.DataMod, item.VersioneSWMinima, item.IDFamigliaArticoli);
					}
				}
				#endregion

				#region VersioniSW
				// VersioniSW rows are stored with only a description and the two dates.
				GarreLor.GarreLorWebService.VersioniSW[] updated_VersioniSW =
					this.client.GetUpdatedVersioniSW(this.header, this.dao_factory.VersioniSW_GetMaxDateMod());

				foreach (GarreLor.GarreLorWebService.VersioniSW item in updated_VersioniSW)
				{
					GarreLor.Database.tblVersioniSW existing_VersioniSW = this.dao_factory.VersioniSW_GetByID(item.ID);
					if (existing_VersioniSW != null)
					{
						this.dao_factory.VersioniSW_Mod(item.ID,
														item.Descrizione,
														item.DataIns,
														item.DataMod
														);
					}
					else
					{
						this.dao_factory.VersioniSW_Add(item.ID,
														item.Descrizione,
														item.DataIns,
														item.DataMod
														);
					}

				}
				#endregion

				#region VersioniMinimeSWArticoli
				// Each VersioniMinimeSWArticoli row pairs an IDArticolo with an IDVersioneSW and a
				// VersioneMin.
				GarreLor.GarreLorWebService.VersioniMinimeSWArticoli[] updated_VersioniMinimeSWArticoli =
					this.client.GetUpdatedVersioniMinimeSWArticoli(this.header, this.dao_factory.VersioniMinimeSWArticoli_GetMaxDateMod());

				foreach (GarreLor.GarreLorWebService.VersioniMinimeSWArticoli item in updated_VersioniMinimeSWArticoli)
				{
					GarreLor.Database.tblVersioniMinimeSWArticoli existing_VersioniMinimeSWArticoli = this.dao_factory.VersioniMinimeSWArticoli_GetByID(item.ID);
					if (existing_VersioniMinimeSWArticoli != null)
					{
						this.dao_factory.VersioniMinimeSWArticoli_Mod(
														item.ID,
														item.IDArticolo,
														item.IDVersioneSW,
														item.VersioneMin,
														item.DataIns,
														item.DataMod
														);
					}
					else
					{
						this.dao_factory.VersioniMinimeSWArticoli_Add(
														item.ID,
														item.IDArticolo,
														item.IDVersioneSW,
														item.VersioneMin,
														item.DataIns,
														item.DataMod
														);
					}

				}
				#endregion

			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}

			result.operations_result.Add(update_result);

			#endregion
			
			#region aggiornamento delle pratiche aperte

			#region update pratiche aperte

			
			
			// This starts as an empty array, so the per-pratica loop of step 4 does nothing when
			// the count call fails or reports no changes.
			GarreLor.GarreLorWebService.Pratica[] tmpPraticheAperte = new Pratica[0];
			// Sum of the four counts returned by the service, used as the operation total of step
			// 4; it stays 0 when nothing changed.
			int numero_totale_riferimenti = 0;
			
			// The IDs of every local pratica in state Aperta or Completata are collected and sent
			// to both pratiche calls below.
			List<int> local_pratiche_references = new List<int>();
			List<GarreLor.Database.tblPratiche> praticheAperte =
				dao_factory.Pratiche_GetByState(GarreLor.Database.IDStatiPraticaEnum.Aperta);
			foreach (GarreLor.Database.tblPratiche pratica in praticheAperte)
			{
				local_pratiche_references.Add(pratica.ID);
			}

			List<GarreLor.Database.tblPratiche> praticheCompletate =
				dao_factory.Pratiche_GetByState(GarreLor.Database.IDStatiPraticaEnum.Completata);
			foreach (GarreLor.Database.tblPratiche pratica in praticheCompletate)
			{
				local_pratiche_references.Add(pratica.ID);
			}

			// Step 3 is a single operation that asks the service how many of these pratiche
			// changed.
			num_step_aggiornamento = 3;
			totale_operazioni_porzione = 1;
			num_operazione_porzione = 1;

			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);
			
			try
			{
				//richiamo GetUpdatedPraticheNum
				
				GarreLor.GarreLorWebService.ResultGetPraticheAperteNum updatedPratichenum =
					client.GetUpdatedPraticheNum(header, local_pratiche_references.ToArray());
				
				// A null reply or a false OperationResult throws. That marks step 3 as failed and
				// leaves the array empty.
				if(updatedPratichenum == null || !updatedPratichenum.OperationResult)
					throw new Exception("Errore GetUpdatedPraticheNum.");			


				
				if (updatedPratichenum != null
					&& updatedPratichenum.OperationResult
					)
				{
					// The full list is fetched only when at least one count is positive. For
					// example, 2 authorized, 1 open, 0 cancelled and 1 closed give a total of 4
					// operations for step 4.
					if (updatedPratichenum.NumPraticheAutorizzate > 0 
						|| updatedPratichenum.NumPraticheAperte > 0
						|| updatedPratichenum.NumPraticheAnnullate > 0
						|| updatedPratichenum.NumPraticheChiuse > 0
						)
					{
						numero_totale_riferimenti =
							updatedPratichenum.NumPraticheAutorizzate
							+ updatedPratichenum.NumPraticheAperte
							+ updatedPratichenum.NumPraticheAnnullate
							+ updatedPratichenum.NumPraticheChiuse;
						
						// GetUpdatedPratiche receives the same local IDs and the language of
						// dao_factory.
						tmpPraticheAperte = client.GetUpdatedPratiche(header, dao_factory.Lang, local_pratiche_references.ToArray());
					}
				}
			}
			catch(Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;	
			}
			result.operations_result.Add(update_result);
			
			
			// Step 4 handles each downloaded pratica in turn.
			num_step_aggiornamento = 4;
			// The operation total comes from the server's counts, not from the array length.
			// num_operazione_porzione is increased once per returned pratica.
			totale_operazioni_porzione = numero_totale_riferimenti;
			num_operazione_porzione = 1;

			// Each downloaded pratica gets its own record, notification and try block, so a
			// failure on one does not stop the others.
			foreach (GarreLor.GarreLorWebService.Pratica resultAptItem in tmpPraticheAperte)
			{
				update_result = new SyncronizeOperationResult();
				update_result.totale_step_aggiornamento = totale_step_aggiornamento;
				update_result.num_step_aggiornamento = num_step_aggiornamento;
				update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
				update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
				update_result.result = true;
				update_result.error_description = "";
				DoNotifyUpdateStatus(
									totale_step_aggiornamento
									, num_step_aggiornamento
									, totale_operazioni_porzione
									, num_operazione_porzione
									);
				
				try
				{
					
					// The local row decides the path. An existing pratica may be cancelled, closed
					// or reassigned; a pratica missing locally is added only when the server
					// reports it as Autorizzata.
					GarreLor.Database.tblPratiche localPratica = dao_factory.Pratiche_GetByID(resultAptItem.ID);
					{
						if (localPratica != null)
						{
							// Cancelled on the server: the ID is listed according to its local
							// state, Aperta or Completata, and the local row is then set to
							// Annullata. A local row in any other state is still set to Annullata
							// but is listed nowhere.
							if (resultAptItem.IDStatoPratica == 
								(int)GarreLor.GarreLorWebService.Enumerators.SatiPratica.Annullata)
							{
								if (localPratica.tblStatiPratica.ID
								    == (int)GarreLor.Database.IDStatiPraticaEnum.Aperta)
								{
									result.pratiche_aperte_annullate.Add(resultAptItem.ID);
								}
								else if (localPratica.tblStatiPratica.ID
								    == (int)GarreLor.Database.IDStatiPraticaEnum.Completata)
								{
									result.pratiche_completate_annullate.Add(resultAptItem.ID);
								}
								
								// Every call to Pratiche_ChangeState in this class passes an empty
								// third argument.
								this.dao_factory.Pratiche_ChangeState(localPratica, GarreLor.Database.IDStatiPraticaEnum.Annullata, "");
							}
							else if (resultAptItem.IDStatoPratica ==
								(int)GarreLor.GarreLorWebService.Enumerators.SatiPratica.Completata)
							{
									// Completed on the server: the local row is set to Chiusa, and
									// the ID is listed as aperte_completate or
									// completate_completate according to its previous local state.
									if (localPratica.tblStatiPratica.ID
								    == (int)GarreLor.Database.IDStatiPraticaEnum.Aperta)
								{
									result.pratiche_aperte_completate.Add(resultAptItem.ID);
								}
								else if (localPratica.tblStatiPratica.ID
								    == (int)GarreLor.Database.IDStatiPraticaEnum.Completata)
								{
									result.pratiche_completate_completate.Add(resultAptItem.ID);
								}
								
								this.dao_factory.Pratiche_ChangeState(localPratica, GarreLor.Database.IDStatiPraticaEnum.Chiusa, "");
							}
							else
							{
								//aggiornamento dei dati correnti
								this.dao_factory.Pratiche_AssignToCurrentInstallatore(localPratica);
								
								// An existing pratica in any other server state keeps its state,
								// is reassigned to the current installer by the call above, and is
								// listed in new_pratiche_added.
								result.new_pratiche_added.Add(resultAptItem.ID);
							}
						}
						//Pratica da aggiungere
						else
						{
							// A pratica unknown locally is added only when it is authorized on the
							// server. It is stored with the current installer's ID.
							if (resultAptItem.IDStatoPratica == 
								(int)GarreLor.GarreLorWebService.Enumerators.SatiPratica.Autorizzata)
							{
								
								// The argument order must match the Pratiche_Add signature
								// exactly; the trailing comments name each parameter.
								// ArticoliPratica and Sistemi are passed on as received.
								dao_factory.Pratiche_Add(resultAptItem.ID,//IDPratica
								    resultAptItem.NumeroPratica,//NumeroPratica
								    resultAptItem.CodicePratica,//CodicePratica
								    resultAptItem.NumeroOrdine,//NumeroOrdine
								    resultAptItem.CodicePacchettoOrdine,//CodicePacchettoOrdine
								    resultAptItem.DataAutorizzazionePratica,//DataAutorizzazionePratica
								    resultAptItem.DataScadenzaPratica,//DataScadenzaPratica
								    installatore.ID,//IDInstallatore
								    resultAptItem.DescrizioneCliente,//DescrizioneCliente
								    resultAptItem.Targa,//Targa
								    resultAptItem.Telaio,//Telaio
								    resultAptItem.ColoreVeicolo,//ColoreVeicolo
								    resultAptItem.IDTipologiaPratica,//IDTipologiaPratica
								    resultAptItem.IDStatoPratica,//IDStatoPratica
								    resultAptItem.IDCategoria,//IDCategoria
								    resultAptItem.DescCategoria,//DescCategoria
								    resultAptItem.IDMarca,//IDMarca
								    resultAptItem.DescMarca,//DescMarca
								    resultAptItem.IDModello,//IDModello
								    resultAptItem.DescModello,//DescModello
								    resultAptItem.IDMotorizzazione,//IDMotorizzazione
								    resultAptItem.DescMotorizzazione,//DescMotorizzazione
								    resultAptItem.IDCodiceVeicolo,//IDCodiceVeicolo
								    resultAptItem.DescCodiceVeicolo,//DescCodiceVeicolo
								    resultAptItem.IDLinea,//IDLinea
								    resultAptItem.DescLinea,//DescLinea
								    resultAptItem.IDPeriodo,//IDPeriodo
								    resultAptItem.DescPeriodo,//DescPeriodo
								    resultAptItem.TemplateConfigurazioneParziale,//TemplateConfigurazioneParziale
								    resultAptItem.TemplateConfigurazioneTBUSInput,//TemplateConfigurazioneTBUSInput
								    resultAptItem.DocumentazioneInstallazione,//DocumentazioneInstallazione
								    resultAptItem.IDVersioneSW,//IDVersioneSW
								    resultAptItem.SNSbloccati,//SNSbloccati
								    resultAptItem.TargaBloccata,//TargaBloccata
								    resultAptItem.DatiConsumiInseribili,//DatiConsumiInseribili
								    resultAptItem.RichiestaOdometro,//RichiestaOdometro
								    resultAptItem.ArticoliPratica,//ArticoliPratica
								    resultAptItem.Sistemi //Sistemi
								    );
								    
									// Newly added pratiche share the new_pratiche_added list with
									// the reassigned ones above.
									result.new_pratiche_added.Add(resultAptItem.ID);
							}
							else
							{
								// Unknown pratiche that the server reports as Annullata or
								// Completata are skipped without a trace. Any other state throws,
								// which marks only this pratica's record as failed.
								if (resultAptItem.IDStatoPratica != 
									(int)GarreLor.GarreLorWebService.Enumerators.SatiPratica.Annullata
								    && resultAptItem.IDStatoPratica != 
									(int)GarreLor.GarreLorWebService.Enumerators.SatiPratica.Completata
								)
								{
									throw new Exception("Scaricata pratica non in stato aperta.");
								}
								
							}
						}
						
						
					}
					
					
				}
				catch (Exception ex)
				{
					// The failure stays local to this pratica; the loop continues with the next
					// one.
					update_result.result = false;
					update_result.error_description = ex.Message;
				}
				
				result.operations_result.Add(update_result);
				// Incremented after the record is added, so the next notification shows the next
				// position, for example 1, 2, 3 for three pratiche.
				num_operazione_porzione++;
			}
			#endregion

			#endregion

			#region aggiornamento dei dati dei sistemi
			// System files needed by the installer's open pratiche. The list is filled in step 5
			// and downloaded one file at a time in step 6.
			List<GarreLor.Database.Sistemi> local_sistemi_manager = new List<GarreLor.Database.Sistemi>();
			
			num_step_aggiornamento = 5;
			totale_operazioni_porzione = 1;
			num_operazione_porzione = 1;

			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
								, num_operazione_porzione
								);
			
			//Nome del file del sistema, Id Versione Diagnosi, Md5
			try
			{
				// Sistemi_GetSistemiPraticheAperte returns system rows for this installer's ID.
				// Each row is wrapped in a Sistemi object tied to cartella_repository_sistemi,
				// whose properties are read in step 6.
				List<GarreLor.Database.tblSistemi> local_sistemi =
					this.dao_factory.Sistemi_GetSistemiPraticheAperte(this.installatore.ID);
				
				foreach (GarreLor.Database.tblSistemi sistema in local_sistemi)
				{
					GarreLor.Database.Sistemi single_sistema = new GarreLor.Database.Sistemi(
						this.cartella_repository_sistemi,
						sistema
						);
					
					// List.Contains uses the equality of Sistemi, so duplicates are dropped only
					// as far as that equality recognizes them.
					if (!local_sistemi_manager.Contains(single_sistema))
					{
						local_sistemi_manager.Add(single_sistema);
					}
				}

			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}
			
			// If collecting fails partway, the systems gathered before the exception are still
			// processed in step 6.
			result.operations_result.Add(update_result);

			num_step_aggiornamento = 6;
			// Step 6 has one operation per collected system. With an empty list the loop does
			// nothing and no notification is raised for step 6.
			totale_operazioni_porzione = local_sistemi_manager.Count;
			num_operazione_porzione = 1;

			foreach (GarreLor.Database.Sistemi single_sistema in local_sistemi_manager)
			{
				#region aggiornameto dati sistemi

				
				update_result = new SyncronizeOperationResult();
				update_result.totale_step_aggiornamento = totale_step_aggiornamento;
				update_result.num_step_aggiornamento = num_step_aggiornamento;
				update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
				update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
				update_result.result = true;
				update_result.error_description = "";
				
				DoNotifyUpdateStatus(
									totale_step_aggiornamento
									, num_step_aggiornamento
									, totale_operazioni_porzione
									, num_operazione_porzione
									);
				try
				{
					// The request carries the system name, both diagnosis version fields and the
					// MD5 of the local copy.
					FileSistemaRequest sistemaDto = new FileSistemaRequest();
					sistemaDto.IDVersioneDiagnosi = single_sistema.ID_Versione_Diagnosi;
					sistemaDto.md5 = single_sistema.MD5;
					sistemaDto.Sistema = single_sistema.Sistema;
					sistemaDto.VersioneDiagnosi = single_sistema.Versione_Diagnosi;

					
					FileSistemaResponse sistemaDtoResult = this.client.GetSistemiUpdated(header, sistemaDto);
					// A null reply or a false OperationResult lists the system as failed but
					// leaves the record successful; only exceptions mark the record as failed.
					if (sistemaDtoResult != null && sistemaDtoResult.OperationResult)
					{
						// UpdatedError and unknown statuses list the system as failed, and
						// UpdatedOk lists it as up to date. Only Updated brings content to write.
						switch (sistemaDtoResult.SistemaUpdateStatus)
						{
							case (int)Enumerators.EnumSistemiUpdateStatus.UpdatedError:
								result.sistemi_updated_error.Add(single_sistema);
								break;
							case (int)Enumerators.EnumSistemiUpdateStatus.UpdatedOk:
								result.sistemi_up_to_date.Add(single_sistema);
								break;
							case (int)Enumerators.EnumSistemiUpdateStatus.Updated:
								
								// The downloaded bytes are hashed and compared with the md5 text
								// from the service before anything touches the disk.
								MD5 md5_sistemi = new MD5CryptoServiceProvider();
								byte[] bytesmd5_sistemi = md5_sistemi.ComputeHash(sistemaDtoResult.file_content);
								// BitConverter gives upper-case pairs joined by dashes, for
								// example bytes AB 01 become "AB-01"; removing the dashes and
								// lowering the case gives "ab01", the form compared below.
								String stringmd5_sistemi = BitConverter.ToString(bytesmd5_sistemi).Replace("-", "").ToLower();
								// A mismatch throws, so nothing is written, the system goes into
								// none of the result lists, and the record is marked as failed.
								if (sistemaDtoResult.md5 != stringmd5_sistemi) throw new Exception("md5 error.");
								
								// The repository root, then Cartella, then Versione_Diagnosi are
								// created one level at a time when missing.
								if (!Directory.Exists(this.cartella_repository_sistemi))
								{
									Directory.CreateDirectory(this.cartella_repository_sistemi);
								}
								
								String tmp_file_name_with_path_sistemi = Path.Combine(this.cartella_repository_sistemi, single_sistema.Cartella);
								
								if (!Directory.Exists(tmp_file_name_with_path_sistemi))
								{
									Directory.CreateDirectory(tmp_file_name_with_path_sistemi);
								}
								
								tmp_file_name_with_path_sistemi = Path.Combine(tmp_file_name_with_path_sistemi, single_sistema.Versione_Diagnosi);
								if (!Directory.Exists(tmp_file_name_with_path_sistemi))
								{
									Directory.CreateDirectory(tmp_file_name_with_path_sistemi);
								}
								
								
								
								// An existing file is deleted first. A new one is then created and
								// filled with the whole downloaded content at Complete_Local_Name.
								if (File.Exists(single_sistema.Complete_Local_Name))
								{
									File.Delete(single_sistema.Complete_Local_Name);
								}
								
								// An exception while writing goes to the catch below, and the
								// system is not listed as updated.
								FileStream fstream_sistemi = new FileStream(single_sistema.Complete_Local_Name, FileMode.Create, FileAccess.Write);
								fstream_sistemi.Write(sistemaDtoResult.file_content, 0, sistemaDtoResult.file_content.Length);
								fstream_sistemi.Close();
				
								result.sistemi_updated.Add(single_sistema);
								break;
							// Any other status value is handled like UpdatedError.
							default: //nessun update del sistema
								result.sistemi_updated_error.Add(single_sistema);
								break;
						}
					}
					else
					{
						// The service reported no usable result for this system.
						result.sistemi_updated_error.Add(single_sistema);
					}
				}
				catch (Exception ex)
				{
					update_result.result = false;
					update_result.error_description = ex.Message;
				}

				// One record is added per system, whatever its outcome.
				result.operations_result.Add(update_result);
				
				num_operazione_porzione++;
			}
			#endregion
			
			#endregion

			#region aggiornamento documenti pratiche aperte
			
			// Installation documents referenced by open pratiche. They are gathered in step 7 and
			// downloaded in step 8.
			List<GarreLor.Database.DocumentiInstallazione> documenti_installazione =
				new List<DocumentiInstallazione>();
			
			num_step_aggiornamento = 7;
			totale_operazioni_porzione = 1;
			num_operazione_porzione = 1;

			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
				                , num_operazione_porzione
				                );
			
			try
			{
				// This reads the Aperta pratiche again, after step 4 may have added, closed or
				// cancelled some.
				List<GarreLor.Database.tblPratiche> allPraticheAperte =
					dao_factory.Pratiche_GetByState(GarreLor.Database.IDStatiPraticaEnum.Aperta);

				foreach (GarreLor.Database.tblPratiche pratica in allPraticheAperte)
				{
					// Pratiche with a null or empty DocumentazioneInstallazione contribute
					// nothing.
					if (pratica.DocumentazioneInstallazione != null 
						&& pratica.DocumentazioneInstallazione != String.Empty)
					{
						// Each pratica yields two candidates: the document as named on the
						// pratica, and the variant GetDocumentoInLingua derives for lcid. A
						// candidate is kept only when Check_File_Name is true and no equal
						// document is already listed.
						DocumentiInstallazione tmpDoc =
							new DocumentiInstallazione(this.cartella_repository_documenti_installazione, 
							                           pratica.DocumentazioneInstallazione);
						
						if(tmpDoc.Check_File_Name
						   && !documenti_installazione.Contains(tmpDoc)
						   )
						{
							documenti_installazione.Add(tmpDoc);
						}
						
						// The language variant goes through the same Check_File_Name and duplicate
						// filter as the base document.
						DocumentiInstallazione tmpDoc2 =
							new DocumentiInstallazione(this.cartella_repository_documenti_installazione, 
							                           DocumentiInstallazione.GetDocumentoInLingua(pratica.DocumentazioneInstallazione, this.lcid)
							                           );
						
						if(tmpDoc2.Check_File_Name
						   && !documenti_installazione.Contains(tmpDoc2)
						   )
						{
							documenti_installazione.Add(tmpDoc2);
						}
				
							
					} 
		
				}
			}
			catch (Exception ex)
			{
				update_result.result = false;
				update_result.error_description = ex.Message;
			}

			result.operations_result.Add(update_result);

			// Step 8 has one operation per collected document.
			num_step_aggiornamento = 8;
			totale_operazioni_porzione = documenti_installazione.Count;
			num_operazione_porzione = 1;

			foreach (GarreLor.Database.DocumentiInstallazione documento in documenti_installazione)
			{
				#region aggiornamento documenti installazione pratiche

				 
				update_result = new SyncronizeOperationResult();
				update_result.totale_step_aggiornamento = totale_step_aggiornamento;
				update_result.num_step_aggiornamento = num_step_aggiornamento;
				update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
				update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
				update_result.result = true;
				update_result.error_description = "";
				DoNotifyUpdateStatus(
									totale_step_aggiornamento
									, num_step_aggiornamento
									, totale_operazioni_porzione
									, num_operazione_porzione
									);
				
				try
				{
					// The request names the file, its category and marca folders and the local
					// MD5. IS_Documento_Installazione is true here, whereas step 9 sends false.
					DocumentiRequest doc = new DocumentiRequest();
					doc.Nome_File = documento.Nome_File;
					doc.Cartella_Categoria = documento.Cartella_Categoria;
					doc.Cartella_Marca = documento.Cartella_Marca;
					doc.md5 = documento.MD5;
					doc.IS_Documento_Installazione = true;
					
					DocumentiResponse docResult = this.client.GetDocumentiUpdated(header, doc);
					if (docResult != null && docResult.OperationResult)
					{
						// Status handling matches the system files of step 6, but fills the
						// installation document lists of the result.
						switch (docResult.SistemaUpdateStatus)
						{
							case (int)Enumerators.EnumSistemiUpdateStatus.UpdatedError:
								result.documentiinstallazione_updated_error.Add(documento);
								break;
							case (int)Enumerators.EnumSistemiUpdateStatus.UpdatedOk:
								result.documentiinstallazione_up_to_date.Add(documento);
								break;
							case (int)Enumerators.EnumSistemiUpdateStatus.Updated:
								
								// The same MD5 check as for system files: a mismatch throws before
								// the file is written.
								MD5 md5_installazione = new MD5CryptoServiceProvider();
								byte[] bytesmd5_installazione = md5_installazione.ComputeHash(docResult.file_content);
								String stringmd5_installazione = BitConverter.ToString(bytesmd5_installazione).Replace("-", "").ToLower();
								if (docResult.md5 != stringmd5_installazione) throw new Exception("md5 error.");
								
								if (!Directory.Exists(this.cartella_repository_documenti_installazione))
								{
									Directory.CreateDirectory(this.cartella_repository_documenti_installazione);
								}
								
								// The target folders are the repository, then Cartella_Categoria,
								// then Cartella_Marca, each created when missing before the file
								// is replaced.
								String tmp_file_name_with_path_installazione = Path.Combine(this.cartella_repository_documenti_installazione, documento.Cartella_Categoria);
								
								if (!Directory.Exists(tmp_file_name_with_path_installazione))
								{
									Directory.CreateDirectory(tmp_file_name_with_path_installazione);
								}
								
								tmp_file_name_with_path_installazione = Path.Combine(tmp_file_name_with_path_installazione, documento.Cartella_Marca);
								if (!Directory.Exists(tmp_file_name_with_path_installazione))
								{
									Directory.CreateDirectory(tmp_file_name_with_path_installazione);
								}
								
								//creazione del file
								if (File.Exists(documento.Complete_Local_Name))
								{
									File.Delete(documento.Complete_Local_Name);
								}
								
								// The file is written at Complete_Local_Name with the full
								// downloaded content.
								FileStream fstream_documenti_installazione = new FileStream(documento.Complete_Local_Name, FileMode.Create, FileAccess.Write);
								fstream_documenti_installazione.Write(docResult.file_content, 0, docResult.file_content.Length);
								fstream_documenti_installazione.Close();
								
								
								result.documentiinstallazione_updated.Add(documento);
								break;
							default: //nessun update del sistema
								result.documentiinstallazione_updated_error.Add(documento);
								break;
						}
					}
					else
					{
						// A null reply or a failed operation lists the document as failed while
						// the record stays successful.
						result.documentiinstallazione_updated_error.Add(documento);
					}
				}
				catch (Exception ex)
				{
					update_result.result = false;
					update_result.error_description = ex.Message;
				}
				
				// One record per document, added whatever the outcome.
				result.operations_result.Add(update_result);
				
				num_operazione_porzione++;

				#endregion
			}
			
			#endregion
			
			#region aggiornamento documenti generici
			// Generic documents come from the caller's parameters, not from the database. Each
			// entry is expanded into two local documents below.
			List<GarreLor.Database.DocumentiGenerici> documenti_generici = new List<DocumentiGenerici>();
			
			DocumentiGenerici tmp_doc = null;
			// This loop is outside any try block, so a null list in the parameters makes the
			// method throw after all earlier steps have already run.
			foreach (DocumentiGenerici doc in update_server_updates_params.documenti_generici)
			{
				// The first entry is Cartella combined with Nome_File, and the second is the
				// GetDocumentoInLingua variant of that path for lcid. Both keep the caller's
				// Offset_Cartella and point at cartella_repository_documenti. They are not
				// filtered by Check_File_Name or checked for duplicates, so n input entries always
				// give 2n iterations in step 9.
				tmp_doc = new DocumentiGenerici(
														Path.Combine(doc.Cartella, doc.Nome_File)
														, doc.Offset_Cartella
														);
				tmp_doc.Cartella_Repository = this.cartella_repository_documenti;
				documenti_generici.Add(tmp_doc);
				
				// The language variant is built from the same combined path as the first entry.
				tmp_doc = new DocumentiGenerici(
														DocumentiInstallazione.GetDocumentoInLingua(Path.Combine(doc.Cartella, doc.Nome_File), this.lcid)
														, doc.Offset_Cartella
														);
				
				tmp_doc.Cartella_Repository = this.cartella_repository_documenti;
				documenti_generici.Add(tmp_doc);
				
				
			}
			
			// Step 9 has no preparatory notification; its operations are the 2n documents built
			// above.
			num_step_aggiornamento = 9;
			totale_operazioni_porzione = documenti_generici.Count;
			num_operazione_porzione = 1;
			foreach (DocumentiGenerici documento in documenti_generici)
			{
			#region aggiornamento documento

					
				update_result = new SyncronizeOperationResult();
				update_result.totale_step_aggiornamento = totale_step_aggiornamento;
				update_result.num_step_aggiornamento = num_step_aggiornamento;
				update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
				update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
				update_result.result = true;
				update_result.error_description = "";
				DoNotifyUpdateStatus(
									totale_step_aggiornamento
									, num_step_aggiornamento
									, totale_operazioni_porzione
								  , num_operazione_porzione
								  );
				
				try
				{
					// For generic documents the folder is sent as Cartella_Categoria,
					// Cartella_Marca is empty, and IS_Documento_Installazione is false.
					DocumentiRequest doc = new DocumentiRequest();
					doc.Nome_File = documento.Nome_File;
					doc.Cartella_Categoria = documento.Cartella;
					doc.Cartella_Marca = String.Empty;
					doc.md5 = documento.MD5;
					doc.IS_Documento_Installazione = false;
					// The reply is handled like that of the installation documents, filling the
					// generic document lists instead.
					DocumentiResponse docResult = this.client.GetDocumentiUpdated(header, doc);
					if (docResult != null && docResult.OperationResult)
					{
						switch (docResult.SistemaUpdateStatus)
						{
							case (int)Enumerators.EnumSistemiUpdateStatus.UpdatedError:
								result.documentigenerici_updated_error.Add(documento);
								break;
							case (int)Enumerators.EnumSistemiUpdateStatus.UpdatedOk:
								result.documentigenerici_up_to_date.Add(documento);
								break;
							case (int)Enumerators.EnumSistemiUpdateStatus.Updated:
								
								// The same hash format and comparison as in steps 6 and 8.
								MD5 mdgenerici = new MD5CryptoServiceProvider();
								byte[] bytesgenerici = mdgenerici.ComputeHash(docResult.file_content);
								String stringgenerici = BitConverter.ToString(bytesgenerici).Replace("-", "").ToLower();
								if (docResult.md5 != stringgenerici) throw new Exception("md5 error.");
								
								if (!Directory.Exists(this.cartella_repository_documenti))
								{
									Directory.CreateDirectory(this.cartella_repository_documenti);
								}
								
								// The folder is the directory part of the document's full local
								// name combined with the repository root. When that directory part
								// is rooted, Path.Combine returns it unchanged.
								String tmp_file_name_with_path_generici = Path.Combine(this.cartella_repository_documenti,  Path.GetDirectoryName(documento.Complete_Local_Name));
								
								if (!Directory.Exists(tmp_file_name_with_path_generici))
								{
									Directory.CreateDirectory(tmp_file_name_with_path_generici);
								}
								
								// The old file is removed and the downloaded content is written in
								// its place, as in steps 6 and 8.
								if (File.Exists(documento.Complete_Local_Name))
								{
									File.Delete(documento.Complete_Local_Name);
								}
								
								FileStream fstream_generici = new FileStream(documento.Complete_Local_Name, FileMode.Create, FileAccess.Write);
								fstream_generici.Write(docResult.file_content, 0, docResult.file_content.Length);
								fstream_generici.Close();
				
								result.documentigenerici_updated.Add(documento);
								break;
							default: //nessun update del sistema
								result.documentigenerici_updated_error.Add(documento);
								break;
						}
					}
					else
					{
						result.documentigenerici_updated_error.Add(documento);
					}
				}
				catch (Exception ex)
				{
					update_result.result = false;
					update_result.error_description = ex.Message;
				}
				
				result.operations_result.Add(update_result);

				// Advances the position shown by the next notification of step 9.
				num_operazione_porzione++;
			}

			#endregion
			
			#endregion
			
			#region invio dei log al server
			
			// Step 10 uploads every local log entry in a single call.
			num_step_aggiornamento = 10;
			totale_operazioni_porzione = 1;
			num_operazione_porzione = 1;

			update_result = new SyncronizeOperationResult();
			update_result.totale_step_aggiornamento = totale_step_aggiornamento;
			update_result.num_step_aggiornamento = num_step_aggiornamento;
			update_result.totale_operazioni_step_aggiornamento = totale_operazioni_porzione;
			update_result.num_operazione_step_aggiornamento = num_operazione_porzione;
			update_result.result = true;
			update_result.error_description = "";
			DoNotifyUpdateStatus(
								totale_step_aggiornamento
								, num_step_aggiornamento
								, totale_operazioni_porzione
				                , num_operazione_porzione
				                );
			try
			{
				#region aggiornamento della tabella LOG
		
				// All rows returned by LOG_ALL are translated to service DTOs and sent together.
				LOG_Application[] updated_LOG = TranslateDTOLibrary.GetDtoLOG(this.dao_factory.LOG_ALL());
								
				ResultUpdateLOG[] logs_updated = client.UpdateLOG(header, updated_LOG);
                
				// A null reply is treated as a service error, and no log is removed.
				if (logs_updated == null) throw new Exception("WS error.");
				// A single reply whose IDLOG is zero or negative is a service-level error, and its
				// Note becomes the message. Otherwise each reply reports on one log.
				if (logs_updated.Length == 1 && logs_updated[0].IDLOG <= 0) throw new Exception(logs_updated[0].Note);
                
				
				int log_ok_counter = 0;
				int num_log_db_error = 0;
				
				// Each accepted log is removed locally, so a later LOG_ALL no longer returns it. A
				// false LOG_Remove throws at once, and the remaining replies are not processed.
				foreach (ResultUpdateLOG single_log_updated in logs_updated)
				{
					if(single_log_updated.UpdateResult)
					{
						if (!this.dao_factory.LOG_Remove(single_log_updated.IDLOG))
							throw new Exception("Error deleting log.");

						log_ok_counter++;
						
					}
					else
					{
						// Rejected logs are not removed, so they stay in the local table.
						num_log_db_error++;
					}
				}
				
				// The number of rejected logs becomes the step's error, for example "3 LOG non
				// aggiornati.".
				if (num_log_db_error > 0) throw new Exception(String.Format("{0} LOG non aggiornati.", num_log_db_error));

				#endregion
			}
			catch
			(Exception er)
			{
				// Any failure in the log step marks only this last record as failed.
				update_result.result = false;
				update_result.error_description = er.Message;
			}
			
			result.operations_result.Add(update_result);
			
			// The result is returned even when records failed, so callers must inspect
			// operations_result and the lists to learn what happened.
			return result;
			
			#endregion
		}


	#endregion
		
		#region invio del file avviso da asporto
		/// <summary>
		/// Parametri per la funzionalità di invio di un file al server
		/// </summary>
		/// <param name="send_local_file_params"></param>
		/// <returns></returns>
		public SendLocalFileResult SendLocalFile(SendLocalFileParams send_local_file_params)
		{
			// The result starts as a failure and is set to success only after the service
			// confirms.
			SendLocalFileResult result = new SendLocalFileResult();
			result.operation_result = false;
			result.error_description = "";

			// The DTO is built outside the try block, so an exception from GetDtoSendFile reaches
			// the caller instead of the result.
			SendFileRequestDto sendFileRequest = TranslateDTOLibrary.GetDtoSendFile(send_local_file_params.LocalFileName, this.installatore);
			
			try
			{
				// The file is sent with the shared header, so the credentials are those set in the
				// constructor or by the latest user data refresh.
				SendFileResponseDto sendFileResponse = client.SendFile(this.header, sendFileRequest);
            
				// A null reply or a false ResponseState becomes an exception, whose message is
				// copied into error_description below.
				if (sendFileResponse == null) throw new Exception("WS error.");
				if (!sendFileResponse.ResponseState) throw new Exception(sendFileResponse.ErrorDescription);
           
				result.operation_result = true;
				result.error_description = "";
			}
			catch (Exception ex)
			{
				// Any exception from the call or the checks above ends here as a failed result
				// carrying its message.
				result.operation_result = false;
				result.error_description = ex.Message;
			}
						
			return result;
		}
		#endregion
	}
}
