using System;
using System.Collections.Generic;
using System.IO;

namespace GarreLor.DiagManager
{
    /// <summary>
    /// Outcome of the MAP files a plugin builds for the diagnosis systems. A system's and a whole
    /// configuration's result are worked out from the states and parameters the device mapped;
    /// the upper-case names are the ones the configuration step shows (SUCCESS is Complete,
    /// PARTIAL PartialError, NOTMAPPED NoMatchError, FAULT FailureError). The last four are the
    /// same results as the MAP files' check names them, with the same texts.
    /// </summary>
    public enum MAPResultEnum
    {
        Complete = 0,
        PartialError = 1,
        NoMatchError = 2,
        FailureError = 3,
        TotalFailureError = 4,

        SUCCESS = Complete,
        PARTIAL = PartialError,
        NOTMAPPED = NoMatchError,
        FAULT = FailureError,

        MAPAndDiagFileMatch = Complete,
        MAPAndDiagFileDoNotMatch = PartialError,
        MAPFileNotFound = NoMatchError,
        DiagFileMAPNotFound = FailureError
    }

    /// <summary>
    /// The diagnosis set-up of a job, handed to the LORRATIX2 plugin and filled back by it.
    /// </summary>
    public class DiagConfigurationHelper
    {
        public bool HasDiagnosisEnabled = false;
        public string PathDiagRepository = null;
        public string TMDnanoSN = null;
        public string TMDnanoBTAddress = null;
        public List<SistemaHelper> Sistemi = new List<SistemaHelper>();

        /// <summary>
        /// Complete when every system is (or there is none), TotalFailureError when every system
        /// failed, FailureError when some did, NoMatchError when no system mapped anything, else
        /// PartialError.
        /// </summary>
        public MAPResultEnum MAPResult
        {
            get
            {
                int complete = 0, failed = 0, notMapped = 0;

                foreach (SistemaHelper sistema in Sistemi)
                {
                    switch (sistema.MAPResult)
                    {
                        case MAPResultEnum.Complete: complete++; break;
                        case MAPResultEnum.FailureError: failed++; break;
                        case MAPResultEnum.NoMatchError: notMapped++; break;
                    }
                }

                if (complete == Sistemi.Count)
                    return MAPResultEnum.Complete;
                if (failed == Sistemi.Count)
                    return MAPResultEnum.TotalFailureError;
                if (failed > 0)
                    return MAPResultEnum.FailureError;
                if (notMapped == Sistemi.Count)
                    return MAPResultEnum.NoMatchError;
                return MAPResultEnum.PartialError;
            }
        }
    }

    /// <summary>
    /// One diagnosis system of the job (a tblSistemi row with its file), with the states and
    /// parameters the job asks for. The plugin fills CFG, MAP, ErrorCode and the Mapped flags.
    /// </summary>
    public class SistemaHelper
    {
        public int DBid;
        public string Sistema;
        public string Versione;
        public string Impianto;
        public string Variante;
        public string CP5;
        public string CfgErrori;
        public string CfgTiming;
        public string Delay;
        public string Batch;
        public string DiaTiming;
        public string FlagInit;
        public string PathDiagCategory;
        public string PathVersion;
        public string LocalFileName;
        public string FTPFileName;
        public string MD5;
        public string ErrorCode;
        public byte[] MAP;
        public byte[] CFG;
        public VociHelper<StatoHelper> Stati = new VociHelper<StatoHelper>();
        public VociHelper<ParametroHelper> Parametri = new VociHelper<ParametroHelper>();

        /// <summary>
        /// The system's file name, without the diagnosis-version folder the repository keeps it
        /// under.
        /// </summary>
        public string SistemaWithoutVersion
        {
            get { return Path.GetFileName(Sistema); }
        }

        /// <summary>
        /// FailureError when the plugin reported an error code; otherwise Complete when every state
        /// and parameter asked for was mapped, NoMatchError when none was, else PartialError.
        /// </summary>
        public MAPResultEnum MAPResult
        {
            get
            {
                int total = Stati.TotalCount + Parametri.TotalCount;
                int mapped = Stati.MappedCount + Parametri.MappedCount;

                if (ErrorCode != null)
                    return MAPResultEnum.FailureError;
                if (mapped == total)
                    return MAPResultEnum.Complete;
                if (mapped == 0)
                    return MAPResultEnum.NoMatchError;
                return MAPResultEnum.PartialError;
            }
        }
    }

    /// <summary>
    /// A state or parameter (tblStatiParametri row) asked of a diagnosis system.
    /// </summary>
    public abstract class VoceHelper
    {
        public int DBid;
        public bool Mapped = false;

        protected VoceHelper(int id)
        {
            DBid = id;
        }
    }

    public class StatoHelper : VoceHelper
    {
        public int IDStato;

        public StatoHelper(int id, int idVoce) : base(id)
        {
            IDStato = idVoce;
        }
    }

    public class ParametroHelper : VoceHelper
    {
        public int IDParametro;
        public string MinThreshold;
        public string MaxThreshold;

        public ParametroHelper(int id, int idVoce, string low, string hi) : base(id)
        {
            IDParametro = idVoce;
            MinThreshold = low;
            MaxThreshold = hi;
        }
    }

    public class VociHelper<T> : List<T> where T : VoceHelper
    {
        public int TotalCount
        {
            get { return Count; }
        }

        public int MappedCount
        {
            get { return FindAll(delegate(T voce) { return voce.Mapped; }).Count; }
        }
    }
}
