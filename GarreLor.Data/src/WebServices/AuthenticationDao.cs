/*
 * Checks installer credentials, server reachability and software/database versions against a
 * remote SOAP service, keeping local installer records in line with the server's answers. The
 * constructor reads the local DB version once and sets up one header and one client that every
 * later call reuses. CheckInstaller and ChangePassword each overwrite the header's user name and
 * password before calling, so the header holds whichever credentials were used last. Version
 * mismatches found during CheckConnection are reported to subscribers through the
 * NotifyApplicationOutOfDate and NotifyDBOutOfDate events, raised on the caller's thread before
 * CheckConnection returns.
 */
using System;
using GarreLor.Database;
using GarreLor.GarreLorWebService;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Configuration;

namespace GarreLor.WebServices
{
    public class AuthenticationDao
    {



        #region //  VARIABILI PRIVATE  ++++++++++++++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// Source of local database access, used both for the DB version lookup and for reading and
        /// writing installer rows.
        /// </summary>
        DaoFactory dao_factory;
        String WS_address = "";
        String local_sw_version = "";
        String local_db_version = "";

        /// <summary>
        /// Shared credential header: its user name and password are replaced by each authenticating
        /// call, and its culture is fixed once in the constructor.
        /// </summary>
        GarreLorWebService.UserNameTokenHeader header;
        GarreLorWebService.GarreLorWebServiceSoapClient client;

        #endregion



        #region //  COSTRUTTORE  +++++++++++++++++++++++++++++++++++++++++++++++++++++++

        public AuthenticationDao(DaoFactory dao_factory, string WS_address, string local_sw_version)
        {

            this.dao_factory = dao_factory;
            this.WS_address = WS_address;
            
            String l_db_version = "";
            // A failed lookup leaves the local DB version empty, and that empty string is what
            // CheckSWVersion later receives.
            if (tblInfo.GetDBVersion(ref l_db_version, this.dao_factory))
                local_db_version = l_db_version;
            else
                local_db_version = String.Empty;

            this.local_sw_version = local_sw_version;



            header = new UserNameTokenHeader();
            header.CultureName = "it-IT";
            client = new GarreLorWebServiceSoapClient();
            // The address passed in replaces whatever endpoint address the client was given at
            // creation.
            client.Endpoint.Address = new EndpointAddress(this.WS_address);

        }

        #endregion



        #region //  METODI PUBBLICI  +++++++++++++++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// Returns false only when the remote call throws, with the exception message in
        /// error_description; true with a null installer means the server answered but returned no
        /// user configuration.
        /// </summary>
        public bool CheckInstaller(string user_name, string user_pwd, out tblInstallatori intallatore_found, out String error_description)
        {

            error_description = "";
            intallatore_found = null;

            GarreLorWebService.UserConfiguration u_con = null;
            try
            {
                header.UserName = user_name;
                header.Password = user_pwd;
                u_con = client.ValidateUser(header);
            }
            catch (Exception exc)
            {
                error_description = exc.Message;
                return false;
            }

            if (u_con == null)
            {
                intallatore_found = null;
                return true;
            }
                

            // A server-validated user is looked up locally by the server's ID: if missing it is
            // added with the credentials just entered, and if present in any state other than
            // Active it is switched back to Active.
            intallatore_found = dao_factory.Installatori_GetByID((long)u_con.ID, true);
            if (intallatore_found == null)
            {
                intallatore_found = dao_factory.Installatori_Add(u_con.ID, u_con.Description, user_name, user_pwd, u_con.EMail, u_con.Telephone);
            }
            else
            {
                if (intallatore_found.Stato != (byte)IDStatiInstallatoreEnum.Active) 
                {
                    dao_factory.Installatori_ChangeState(u_con.ID, IDStatiInstallatoreEnum.Active);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true and the server time only when the server reports a good state; any
        /// exception, including a malformed date, returns false with the exception message.
        /// </summary>
        public bool CheckConnection(out string error_description, out DateTime? server_time)
        {

            error_description = "";
            server_time = null;
            try 
            {

                #region //  VERIFICA VERSIONE SW e VERSIONE DB  +++++++++++++++++++++++++++++++

                // Version checking sits in its own try with an empty catch, so a failure here
                // never stops the connection test that follows.
                try
                {

                    String l_new_sw_version = "", l_new_db_version = "", l_new_version_url = "";

                    ReturnOperationStatus[] ret_values;
                    ret_values = client.CheckSWVersion(local_sw_version, ref l_new_sw_version
                                                        , local_db_version, ref l_new_db_version, ref l_new_version_url);

                    if (ret_values != null)
                    {
                        // With an array of other than one element, entry 0 carries the software
                        // state and entry 1 the database state; Aggiorna or Blocca on either
                        // raises the matching notification.
                        if (ret_values.Length != 1)
                        {
                            if ((ret_values[0].IDState == (int)Enumerators.StatiCheckSWVersion.Aggiorna) || 
                                (ret_values[0].IDState == (int)Enumerators.StatiCheckSWVersion.Blocca))
                            {
                                DoNotifyApplicationOutOfDate(local_sw_version, l_new_sw_version, l_new_version_url);
                            }

                            if ((ret_values[1].IDState == (int)Enumerators.StatiCheckSWVersion.Aggiorna) || 
                                (ret_values[1].IDState == (int)Enumerators.StatiCheckSWVersion.Blocca))
                            {
                                DoNotifyDBOutOfDate(local_db_version, l_new_db_version);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
	             
                #endregion



                ReturnOperationStatus check_conn = client.CheckConnection();

                // The server's note is handed back even on success, so error_description may be
                // non-empty when true is returned.
                error_description = check_conn.Note;

                if (check_conn.State)
                {
                    int year, month, day, hour, minute, second;
                    year = month = day = hour = minute = second = 0;
                    // ServerDate is read by fixed positions: characters 0-3 year, 4-5 month, 6-7
                    // day, 8-9 hour, 10-11 minute, 12-13 second. A part that does not parse
                    // becomes 0, and a 0 month or day makes the DateTime constructor throw, which
                    // the outer catch turns into false.
                    if (!int.TryParse(check_conn.ServerDate.Substring(0, 4), out year)) year = 0;
                    if (!int.TryParse(check_conn.ServerDate.Substring(4, 2), out month)) month = 0;
                    if (!int.TryParse(check_conn.ServerDate.Substring(6, 2), out day)) day = 0;
                    if (!int.TryParse(check_conn.ServerDate.Substring(8, 2), out hour)) hour = 0;
                    if (!int.TryParse(check_conn.ServerDate.Substring(10, 2), out minute)) minute = 0;
                    if (!int.TryParse(check_conn.ServerDate.Substring(12, 2), out second)) second = 0;

                    server_time = new DateTime(year, month, day, hour, minute, second);

                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception exc)
            {
                error_description = exc.Message;
                return false;
            }
        }

        /// <summary>
        /// Validates with the installer's stored credentials, changes the password on the server,
        /// then stores the password returned by the server rather than the one requested.
        /// </summary>
        public bool ChangePassword(tblInstallatori intallatore, String new_password, out String error_description)
        {

            error_description = "";

            GarreLorWebService.UserConfiguration u_con = null;
            try
            {
                header.UserName = intallatore.UserName;
                header.Password = intallatore.Password;
                u_con = client.ValidateUser(header);

                String old_password = intallatore.Password;

                // Verifica se l'utente è valido
                if (u_con == null)
                    throw new Exception("Errore autenticazione utente.");


                ChangeUserPasswordRequestDto req_dto = new ChangeUserPasswordRequestDto();
                req_dto.New_Password = new_password;

                ChangeUserPasswordResponseDto resp_dto = client.ChangeUserPassword(header, req_dto);
                if (resp_dto.ResponseState == false)
                    throw new Exception(String.Format("Errore modifica password {0}", resp_dto.ErrorDescription));

                intallatore.Password = resp_dto.New_Password;
                // If the local save fails, the old password is sent back to the server so that
                // server and local copy stay matched, and the method still reports failure.
                if (!dao_factory.Installatori_Mod(intallatore))
                {
                    req_dto.New_Password = old_password;
                    resp_dto = client.ChangeUserPassword(header, req_dto);

                    throw new Exception("Errore salvataggio password locale.");
                }
                    


                return true;
            }
            catch (Exception exc)
            {
                error_description = exc.Message;
                return false;
            }
            
        }

        #endregion



        #region //  DELEGATE E EVENTI PUBBLICI +++++++++++++++++++++++++++++++++++++++++

        public delegate void NotifyDBOutOfDateEventHandler(String local_db_version, String server_db_version);
        public event NotifyDBOutOfDateEventHandler NotifyDBOutOfDate;
        /// <summary>
        /// Each Do* helper invokes its event only when at least one handler is attached, so raising
        /// with no subscribers does nothing.
        /// </summary>
        void DoNotifyDBOutOfDate(String local_db_version, String server_db_version)
        {
            if (NotifyDBOutOfDate != null)
            {
                NotifyDBOutOfDate(local_db_version, server_db_version);
            }
        }

        public delegate void NotifyApplicationOutOfDateEventHandler(String local_sw_version, String server_sw_version, String new_version_url);
        public event NotifyApplicationOutOfDateEventHandler NotifyApplicationOutOfDate;
        void DoNotifyApplicationOutOfDate(String local_sw_version, String server_sw_version, String new_version_url)
        {
            if (NotifyApplicationOutOfDate != null)
            {
                NotifyApplicationOutOfDate(local_sw_version, server_sw_version, new_version_url);
            }
        }

        public delegate void NotifyDebugEventHandler(String debug_description);
        public event NotifyDebugEventHandler NotifyDebug;
        void Do_NotifyDebug(String debug_description)
        {
            if (NotifyDebug != null)
            {
                NotifyDebug(debug_description);
            }
        }

        #endregion

    }
}
