// Stand-in for GarreLor's web service (GarreLorWS.asmx, the company's server): its data set. The
// tables live in GarreLorWS.xml, written with the client proxies' own data classes; the files
// (systems, documents, completed jobs, received files) in the folders beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GarreLor.GarreLorWebService;

namespace GarreLorWS
{
    /// <summary>
    /// Installatore del server: credenziali, anagrafica e le pratiche assegnate.
    /// </summary>
    public class Installatore
    {
        public int ID;
        public string UserName;
        public string Password;
        public string Descrizione;
        public string EMail;
        public string Telefono;
        public List<Pratica> Pratiche = new List<Pratica>();
    }

    /// <summary>
    /// Dati del server: versioni correnti, installatori con le loro pratiche, tabelle di
    /// riferimento (ogni riga con la sua DataMod) e log ricevuti dai client.
    /// </summary>
    [XmlRoot("GarreLorWS", Namespace = DatiServer.Namespace)]
    public class DatiServer
    {
        public const string Namespace = "http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/";
        public const string NomeFile = "GarreLorWS.xml";

        #region //  DATI  ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

        public string VersioneSW;
        public string VersioneDB;
        public string UrlNuovaVersione;

        public List<Installatore> Installatori = new List<Installatore>();

        public List<LCID> Lingue = new List<LCID>();
        public List<VersioniDiagnosi> VersioniDiagnosi = new List<VersioniDiagnosi>();
        public List<Traduzione> Traduzioni = new List<Traduzione>();
        public List<Traduzione_LCID> Traduzioni_LCID = new List<Traduzione_LCID>();
        public List<StatiPratica> StatiPratica = new List<StatiPratica>();
        public List<TipologiePratica> TipologiePratica = new List<TipologiePratica>();
        public List<CategorieVeicoli> CategorieVeicoli = new List<CategorieVeicoli>();
        public List<FamiglieArticoli> FamiglieArticoli = new List<FamiglieArticoli>();
        public List<Articoli> Articoli = new List<Articoli>();
        public List<VersioniSW> VersioniSW = new List<VersioniSW>();
        public List<VersioniMinimeSWArticoli> VersioniMinimeSWArticoli = new List<VersioniMinimeSWArticoli>();

        public List<LOG_Application> LOG = new List<LOG_Application>();

        #endregion

        #region //  LETTURA E SCRITTURA  +++++++++++++++++++++++++++++++++++++++++++++++

        static readonly XmlSerializer serializer = new XmlSerializer(typeof(DatiServer), Namespace);

        public static DatiServer Carica(string cartella)
        {
            using (FileStream file = File.OpenRead(Path.Combine(cartella, NomeFile)))
            {
                return (DatiServer)serializer.Deserialize(file);
            }
        }

        /// <summary>
        /// Riscrive il file con i prefissi dei tre namespace dei tipi dati, come nel file di partenza.
        /// </summary>
        public void Salva(string cartella)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", Namespace);
            ns.Add("p", "http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/");
            ns.Add("s", "http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/");
            using (FileStream file = File.Create(Path.Combine(cartella, NomeFile)))
            {
                serializer.Serialize(file, this, ns);
            }
        }

        #endregion
    }
}
