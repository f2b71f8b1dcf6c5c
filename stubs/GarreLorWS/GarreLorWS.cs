// Stand-in for GarreLor's web service (GarreLorWS.asmx, the company's server), which can't be had.
// A WCF ServiceHost on 127.0.0.1 serves the SOAP 1.1 contract of the client proxies in GarreLor.Data
// (GarreLorWebServiceSoap, actions http://tempuri.org/<operation>, the UserNameTokenHeader) over
// basicHttpBinding, from its own data set (DatiServer: GarreLorWS.xml and the files beside it).
//
// Usage: mono GarreLorWS.exe <port> [<data folder>]   (default data folder: "data" beside the exe)
// It serves http://127.0.0.1:<port>/GarreLorWS/GarreLorWS.asmx, writes its changes back to the data
// folder and runs until it is stopped (Ctrl-C or a signal).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Threading;
using System.Xml.Serialization;
using GarreLor.GarreLorWebService;

namespace GarreLorWS
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ServizioGarreLorWS : GarreLorWebServiceSoap
    {

        #region //  VARIABILI PRIVATE  ++++++++++++++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// IDState di CheckSWVersion/CheckConnection quando non c'è nulla da aggiornare (il client
        /// guarda solo Aggiorna e Blocca di Enumerators.StatiCheckSWVersion).
        /// </summary>
        const int StatoOK = 1;

        readonly string cartella_dati;
        readonly DatiServer dati;

        #endregion



        #region //  COSTRUTTORE  +++++++++++++++++++++++++++++++++++++++++++++++++++++++

        public ServizioGarreLorWS(string cartella_dati)
        {
            this.cartella_dati = cartella_dati;
            this.dati = DatiServer.Carica(cartella_dati);
        }

        #endregion



        #region //  AUTENTICAZIONE  ++++++++++++++++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// L'installatore delle credenziali dell'header, o null. Il client WCF di Mono scrive
        /// l'header campo per campo (stile DataContract), che il formatter XmlSerializer lascia a
        /// null: in quel caso l'header si legge dai messaggi in arrivo con il DataContractSerializer.
        /// </summary>
        Installatore Autentica(UserNameTokenHeader header)
        {
            if (header == null)
            {
                int indice = OperationContext.Current.IncomingMessageHeaders.FindHeader("UserNameTokenHeader", "http://tempuri.org/");
                if (indice < 0)
                    return null;
                header = OperationContext.Current.IncomingMessageHeaders.GetHeader<UserNameTokenHeader>(indice);
            }
            return dati.Installatori.FirstOrDefault(i => i.UserName == header.UserName && i.Password == header.Password);
        }

        Installatore AutenticaOFault(UserNameTokenHeader header)
        {
            Installatore installatore = Autentica(header);
            if (installatore == null)
                throw new FaultException("Utente non autorizzato.");
            return installatore;
        }

        public ValidateUserResponse ValidateUser(ValidateUserRequest request)
        {
            Installatore i = Autentica(request.UserNameTokenHeader);
            if (i == null)
                return new ValidateUserResponse(null);
            return new ValidateUserResponse(new UserConfiguration { ID = i.ID, Description = i.Descrizione, UserName = i.UserName, EMail = i.EMail, Telephone = i.Telefono });
        }

        public ChangeUserPasswordResponse ChangeUserPassword(ChangeUserPasswordRequest request)
        {
            ChangeUserPasswordResponseDto risposta = new ChangeUserPasswordResponseDto();
            Installatore i = Autentica(request.UserNameTokenHeader);
            string nuova = request.changeuserpasswordrequestdto == null ? null : request.changeuserpasswordrequestdto.New_Password;
            if (i == null)
                risposta.ErrorDescription = "Utente non autorizzato.";
            else if (String.IsNullOrEmpty(nuova))
                risposta.ErrorDescription = "Nuova password vuota.";
            else
            {
                i.Password = nuova;
                dati.Salva(cartella_dati);
                risposta.New_Password = nuova;
                risposta.ResponseState = true;
            }
            return new ChangeUserPasswordResponse(risposta);
        }

        public GetUserDataResponse GetUserData(GetUserDataRequest request)
        {
            GetUserDataResponseDto risposta = new GetUserDataResponseDto();
            Installatore i = request.getuserdatarequestdto == null ? null : dati.Installatori.FirstOrDefault(x => x.ID == request.getuserdatarequestdto.ID);
            if (i == null)
                risposta.ErrorDescription = "Installatore non trovato.";
            else
            {
                risposta.Nominativo = i.Descrizione;
                risposta.UserName = i.UserName;
                risposta.Password = i.Password;
                risposta.EMail = i.EMail;
                risposta.Telefono = i.Telefono;
                risposta.ResponseState = true;
            }
            return new GetUserDataResponse(risposta);
        }

        #endregion



        #region //  VERSIONI E CONNESSIONE  ++++++++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// Voce 0: versione dell'applicazione, voce 1: versione del database. Una versione locale
        /// più vecchia di quella corrente del server (o illeggibile) va aggiornata.
        /// </summary>
        public ReturnOperationStatus[] CheckSWVersion(string local_sw_version, ref string server_sw_version, string local_db_version, ref string server_db_version, ref string new_version_url)
        {
            server_sw_version = dati.VersioneSW;
            server_db_version = dati.VersioneDB;
            new_version_url = dati.UrlNuovaVersione;
            return new[] { ConfrontaVersione("applicazione", local_sw_version, dati.VersioneSW), ConfrontaVersione("database", local_db_version, dati.VersioneDB) };
        }

        static ReturnOperationStatus ConfrontaVersione(string cosa, string locale, string server)
        {
            Version v_locale, v_server = new Version(server);
            if (Version.TryParse(locale ?? "", out v_locale) && v_locale >= v_server)
                return new ReturnOperationStatus { IDState = StatoOK, State = true, Note = "" };
            return new ReturnOperationStatus
            {
                IDState = (int)Enumerators.StatiCheckSWVersion.Aggiorna,
                State = false,
                Note = String.Format("Versione {0} {1} non aggiornata: versione corrente {2}.", cosa, locale, server)
            };
        }

        public CheckConnectionResponse CheckConnection(CheckConnectionRequest request)
        {
            return new CheckConnectionResponse(new ReturnOperationStatus { IDState = StatoOK, State = true, Note = "", ServerDate = DateTime.Now.ToString("yyyyMMddHHmmss") });
        }

        #endregion



        #region //  TABELLE DI RIFERIMENTO  ++++++++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// Le righe modificate dopo last_mod (tutte se last_mod è null), per un utente autorizzato.
        /// </summary>
        T[] Modificate<T>(UserNameTokenHeader header, IEnumerable<T> righe, Func<T, DateTime> data_mod, DateTime? last_mod)
        {
            AutenticaOFault(header);
            return righe.Where(r => last_mod == null || data_mod(r) > last_mod.Value).ToArray();
        }

        public GetUpdatedLCIDResponse GetUpdatedLCID(GetUpdatedLCIDRequest request)
        {
            return new GetUpdatedLCIDResponse(Modificate(request.UserNameTokenHeader, dati.Lingue, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedVersioniDiagnosiResponse GetUpdatedVersioniDiagnosi(GetUpdatedVersioniDiagnosiRequest request)
        {
            return new GetUpdatedVersioniDiagnosiResponse(Modificate(request.UserNameTokenHeader, dati.VersioniDiagnosi, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedTraduzioniResponse GetUpdatedTraduzioni(GetUpdatedTraduzioniRequest request)
        {
            return new GetUpdatedTraduzioniResponse(Modificate(request.UserNameTokenHeader, dati.Traduzioni, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedTraduzioni_LCIDResponse GetUpdatedTraduzioni_LCID(GetUpdatedTraduzioni_LCIDRequest request)
        {
            return new GetUpdatedTraduzioni_LCIDResponse(Modificate(request.UserNameTokenHeader, dati.Traduzioni_LCID, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedCategorieVeicoliResponse GetUpdatedCategorieVeicoli(GetUpdatedCategorieVeicoliRequest request)
        {
            return new GetUpdatedCategorieVeicoliResponse(Modificate(request.UserNameTokenHeader, dati.CategorieVeicoli, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedFamiglieArticoliResponse GetUpdatedFamiglieArticoli(GetUpdatedFamiglieArticoliRequest request)
        {
            return new GetUpdatedFamiglieArticoliResponse(Modificate(request.UserNameTokenHeader, dati.FamiglieArticoli, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedArticoliResponse GetUpdatedArticoli(GetUpdatedArticoliRequest request)
        {
            return new GetUpdatedArticoliResponse(Modificate(request.UserNameTokenHeader, dati.Articoli, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedVersioniSWResponse GetUpdatedVersioniSW(GetUpdatedVersioniSWRequest request)
        {
            return new GetUpdatedVersioniSWResponse(Modificate(request.UserNameTokenHeader, dati.VersioniSW, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedVersioniMinimeSWArticoliResponse GetUpdatedVersioniMinimeSWArticoli(GetUpdatedVersioniMinimeSWArticoliRequest request)
        {
            return new GetUpdatedVersioniMinimeSWArticoliResponse(Modificate(request.UserNameTokenHeader, dati.VersioniMinimeSWArticoli, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedStatiPraticaResponse GetUpdatedStatiPratica(GetUpdatedStatiPraticaRequest request)
        {
            return new GetUpdatedStatiPraticaResponse(Modificate(request.UserNameTokenHeader, dati.StatiPratica, r => r.DataMod, request.last_mod));
        }

        public GetUpdatedTipologiePraticaResponse GetUpdatedTipologiePratica(GetUpdatedTipologiePraticaRequest request)
        {
            return new GetUpdatedTipologiePraticaResponse(Modificate(request.UserNameTokenHeader, dati.TipologiePratica, r => r.DataMod, request.last_mod));
        }

        #endregion



        #region //  PRATICHE  ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// Le pratiche dell'installatore che il client deve conoscere: le autorizzate che la sua
        /// lista (aperte e completate sul PC) non ha, e quelle della lista che sul server sono
        /// state annullate o completate.
        /// </summary>
        static List<Pratica> PraticheDaInviare(Installatore installatore, int[] pratiche_aperte_local)
        {
            HashSet<int> locali = new HashSet<int>(pratiche_aperte_local ?? new int[0]);
            return installatore.Pratiche.Where(p => locali.Contains(p.ID)
                ? p.IDStatoPratica == (byte)Enumerators.SatiPratica.Annullata || p.IDStatoPratica == (byte)Enumerators.SatiPratica.Completata
                : p.IDStatoPratica == (byte)Enumerators.SatiPratica.Autorizzata).ToList();
        }

        public GetUpdatedPraticheNumResponse GetUpdatedPraticheNum(GetUpdatedPraticheNumRequest request)
        {
            ResultGetPraticheAperteNum risultato = new ResultGetPraticheAperteNum();
            Installatore installatore = Autentica(request.UserNameTokenHeader);
            if (installatore != null)
            {
                foreach (Pratica p in PraticheDaInviare(installatore, request.pratiche_aperte_local))
                {
                    switch ((Enumerators.SatiPratica)p.IDStatoPratica)
                    {
                        case Enumerators.SatiPratica.Autorizzata: risultato.NumPraticheAutorizzate++; break;
                        case Enumerators.SatiPratica.Annullata: risultato.NumPraticheAnnullate++; break;
                        case Enumerators.SatiPratica.Completata: risultato.NumPraticheChiuse++; break;
                        default: risultato.NumPraticheAperte++; break;
                    }
                }
                risultato.OperationResult = true;
            }
            return new GetUpdatedPraticheNumResponse(risultato);
        }

        public GetUpdatedPraticheResponse GetUpdatedPratiche(GetUpdatedPraticheRequest request)
        {
            Installatore installatore = AutenticaOFault(request.UserNameTokenHeader);
            return new GetUpdatedPraticheResponse(PraticheDaInviare(installatore, request.pratiche_aperte_local).ToArray());
        }

        /// <summary>
        /// Salva ogni pratica completata ricevuta in pratiche_completate/(ID).xml (con il PDF del
        /// verbale, se il suo MD5 torna) e la segna Completata; una pratica già completata si può
        /// inviare di nuovo. Una sola voce con IDPratica -1 se
        /// l'utente non è autorizzato.
        /// </summary>
        public UpdatePraticheAperteResponse UpdatePraticheAperte(UpdatePraticheAperteRequest request)
        {
            Installatore installatore = Autentica(request.UserNameTokenHeader);
            if (installatore == null)
                return new UpdatePraticheAperteResponse(new[] { new ResultUpdatePraticheAperte { IDPratica = -1, Note = "Utente non autorizzato." } });

            List<ResultUpdatePraticheAperte> risultati = new List<ResultUpdatePraticheAperte>();
            string cartella = Path.Combine(cartella_dati, "pratiche_completate");
            Directory.CreateDirectory(cartella);
            foreach (PraticaCompletata completata in request.pratiche_completate ?? new PraticaCompletata[0])
            {
                ResultUpdatePraticheAperte risultato = new ResultUpdatePraticheAperte { IDPratica = completata.ID, Note = "" };
                Pratica pratica = installatore.Pratiche.FirstOrDefault(p => p.ID == completata.ID);
                if (pratica == null || pratica.IDStatoPratica == (byte)Enumerators.SatiPratica.Annullata)
                    risultato.Note = "Pratica non assegnata all'installatore o annullata.";
                else if (completata.PDF_Content != null && MD5(completata.PDF_Content) != completata.PDF_Content_MD5)
                    risultato.Note = "md5 error.";
                else
                {
                    using (FileStream file = File.Create(Path.Combine(cartella, completata.ID + ".xml")))
                    {
                        new XmlSerializer(typeof(PraticaCompletata)).Serialize(file, completata);
                    }
                    pratica.IDStatoPratica = (byte)Enumerators.SatiPratica.Completata;
                    pratica.DataFineCollaudo = completata.DataFineCollaudo;
                    pratica.DataMod = DateTime.Now;
                    risultato.UpdateResult = true;
                }
                risultati.Add(risultato);
            }
            dati.Salva(cartella_dati);
            return new UpdatePraticheAperteResponse(risultati.ToArray());
        }

        #endregion



        #region //  FILE  ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

        static string MD5(byte[] contenuto)
        {
            return BitConverter.ToString(new MD5CryptoServiceProvider().ComputeHash(contenuto)).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Confronta il file del server con l'MD5 del client: UpdatedOk se uguali, Updated (con
        /// contenuto e MD5) se diversi, UpdatedError se il server non ha il file.
        /// </summary>
        static byte ConfrontaFile(string nome_completo, string md5_client, out byte[] contenuto, out string md5, out string errore)
        {
            contenuto = null;
            md5 = "";
            errore = "";
            if (!File.Exists(nome_completo))
            {
                errore = "File non presente sul server.";
                return (byte)Enumerators.EnumSistemiUpdateStatus.UpdatedError;
            }
            byte[] letto = File.ReadAllBytes(nome_completo);
            md5 = MD5(letto);
            if (md5 == md5_client)
                return (byte)Enumerators.EnumSistemiUpdateStatus.UpdatedOk;
            contenuto = letto;
            return (byte)Enumerators.EnumSistemiUpdateStatus.Updated;
        }

        /// <summary>
        /// Percorso sotto la cartella dati; le cartelle richieste possono arrivare con le barre di Windows.
        /// </summary>
        string Percorso(params string[] parti)
        {
            return Path.Combine(new[] { cartella_dati }.Concat(parti.Select(p => (p ?? "").Replace('\\', '/'))).ToArray());
        }

        /// <summary>
        /// Il file del sistema sta in sistemi/(Path della versione diagnosi)/(versione)/(sistema).
        /// </summary>
        public GetSistemiUpdatedResponse GetSistemiUpdated(GetSistemiUpdatedRequest request)
        {
            FileSistemaRequest richiesta = request.file_sistema_request;
            FileSistemaResponse risposta = new FileSistemaResponse { Sistema = richiesta.Sistema, VersioneDiagnosi = richiesta.VersioneDiagnosi, IDVersioneDiagnosi = richiesta.IDVersioneDiagnosi };
            VersioniDiagnosi versione = dati.VersioniDiagnosi.FirstOrDefault(v => v.ID == richiesta.IDVersioneDiagnosi);
            if (Autentica(request.UserNameTokenHeader) == null)
                risposta.ErrorDescription = "Utente non autorizzato.";
            else if (versione == null)
                risposta.ErrorDescription = "Versione diagnosi sconosciuta.";
            else
            {
                byte[] contenuto;
                string md5, errore;
                risposta.SistemaUpdateStatus = ConfrontaFile(Percorso("sistemi", versione.Path, richiesta.VersioneDiagnosi, richiesta.Sistema), richiesta.md5, out contenuto, out md5, out errore);
                risposta.file_content = contenuto;
                risposta.md5 = md5;
                risposta.ErrorDescription = errore;
                risposta.OperationResult = true;
            }
            return new GetSistemiUpdatedResponse(risposta);
        }

        /// <summary>
        /// Documenti d'installazione in documenti_installazione/(categoria)/(marca)/(file), documenti
        /// generici in documenti/(cartella)/(file).
        /// </summary>
        public GetDocumentiUpdatedResponse GetDocumentiUpdated(GetDocumentiUpdatedRequest request)
        {
            DocumentiRequest richiesta = request.documenti_request;
            DocumentiResponse risposta = new DocumentiResponse { Nome_File = richiesta.Nome_File, Cartella_Categoria = richiesta.Cartella_Categoria, Cartella_Marca = richiesta.Cartella_Marca };
            if (Autentica(request.UserNameTokenHeader) == null)
                risposta.ErrorDescription = "Utente non autorizzato.";
            else
            {
                string nome_completo = richiesta.IS_Documento_Installazione
                    ? Percorso("documenti_installazione", richiesta.Cartella_Categoria, richiesta.Cartella_Marca, richiesta.Nome_File)
                    : Percorso("documenti", richiesta.Cartella_Categoria, richiesta.Nome_File);
                byte[] contenuto;
                string md5, errore;
                risposta.SistemaUpdateStatus = ConfrontaFile(nome_completo, richiesta.md5, out contenuto, out md5, out errore);
                risposta.file_content = contenuto;
                risposta.md5 = md5;
                risposta.ErrorDescription = errore;
                risposta.OperationResult = true;
            }
            return new GetDocumentiUpdatedResponse(risposta);
        }

        /// <summary>
        /// Salva il file in file_ricevuti/(ID installatore)/(nome) se il contenuto ha l'MD5 dichiarato.
        /// </summary>
        public SendFileResponse SendFile(SendFileRequest request)
        {
            SendFileRequestDto richiesta = request.send_file_request_dto;
            SendFileResponseDto risposta = new SendFileResponseDto { ErrorDescription = "" };
            Installatore installatore = Autentica(request.UserNameTokenHeader);
            if (installatore == null)
                risposta.ErrorDescription = "Utente non autorizzato.";
            else if (richiesta == null || richiesta.File_Content == null || String.IsNullOrEmpty(richiesta.File_Name))
                risposta.ErrorDescription = "File mancante.";
            else if (MD5(richiesta.File_Content) != richiesta.File_Content_MD5)
                risposta.ErrorDescription = "md5 error.";
            else
            {
                string cartella = Percorso("file_ricevuti", installatore.ID.ToString());
                Directory.CreateDirectory(cartella);
                File.WriteAllBytes(Path.Combine(cartella, Path.GetFileName(richiesta.File_Name)), richiesta.File_Content);
                risposta.ResponseState = true;
            }
            return new SendFileResponse(risposta);
        }

        #endregion



        #region //  LOG  +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// Aggiunge i log ricevuti ai dati del server; una sola voce con IDLOG 0 se l'utente non è autorizzato.
        /// </summary>
        public UpdateLOGResponse UpdateLOG(UpdateLOGRequest request)
        {
            if (Autentica(request.UserNameTokenHeader) == null)
                return new UpdateLOGResponse(new[] { new ResultUpdateLOG { IDLOG = 0, Note = "Utente non autorizzato." } });
            LOG_Application[] logs = request.logs ?? new LOG_Application[0];
            dati.LOG.AddRange(logs);
            dati.Salva(cartella_dati);
            return new UpdateLOGResponse(logs.Select(l => new ResultUpdateLOG { IDLOG = l.IDLOG, UpdateResult = true, Note = "" }).ToArray());
        }

        #endregion



        #region //  AVVIO  +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

        static int Main(string[] args)
        {
            int porta;
            if (args.Length < 1 || !int.TryParse(args[0], out porta))
            {
                Console.Error.WriteLine("Uso: GarreLorWS.exe <porta> [<cartella dati>]");
                return 2;
            }
            string cartella = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Uri indirizzo = new Uri(String.Format("http://127.0.0.1:{0}/GarreLorWS/GarreLorWS.asmx", porta));

            // Messaggi fino a 64 MB: file dei sistemi, documenti e verbali PDF viaggiano in base64.
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxArrayLength = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;

            ServiceHost host = new ServiceHost(new ServizioGarreLorWS(cartella), indirizzo);
            host.AddServiceEndpoint(typeof(GarreLorWebServiceSoap), binding, "");
            host.Open();
            Console.WriteLine("GarreLorWS in ascolto su " + indirizzo);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        #endregion

    }
}
