/*
 * Converts tblPratiche, tblLOG and file inputs into the web-service DTO types PraticaCompletata,
 * LOG_Application and SendFileRequestDto. GetDtoPraticaCompletata copies the scalar fields and
 * reads and MD5-hashes the PDF named by PDFCollaudo from a repository folder. It then walks the
 * installed articles and systems returned by DaoFactory, with their tblCollaudi and
 * tblStatiParametri children, to build nested DTO arrays. Nullable values are copied only when
 * present, so a missing value leaves the DTO default. The list overloads map each element through
 * the single-item overload and turn a null list into an empty array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreLor.GarreLorWebService;
using GarreLor.Database;
using System.IO;
using System.Security.Cryptography;

namespace GarreLor.WebServices
{
  public class TranslateDTOLibrary
  {
    public static PraticaCompletata[] GetDtoPraticaCompletata(List<tblPratiche> pratiche, string cartella_repository_verbali_collaudo, DaoFactory dao_factory)
    {
      List<PraticaCompletata> ret = new List<PraticaCompletata>();
      
      // A null list yields an empty array rather than null, so callers can always iterate the
      // result.
      if(pratiche == null)
        return ret.ToArray();

      foreach(tblPratiche p in pratiche)
      {
        ret.Add(GetDtoPraticaCompletata(p, cartella_repository_verbali_collaudo, dao_factory));
      }

      return ret.ToArray();
    }

    /// <summary>
    /// A null pratica returns a DTO with all defaults. No DAO call or file access happens in that
    /// case.
    /// </summary>
    public static PraticaCompletata GetDtoPraticaCompletata(tblPratiche pratica, string cartella_repository_verbali_collaudo, DaoFactory dao_factory)
    {
      PraticaCompletata ret = new PraticaCompletata();
      //Impostiamo parametri di base
      if (pratica != null)
      {
        ret.ID = pratica.ID;
        ret.CodicePratica = pratica.CodicePratica;
        ret.DataIns = pratica.DataIns;
        ret.DataMod = pratica.DataMod;

        // Each nullable field is copied only when it has a value. Otherwise the DTO keeps its own
        // default.
        if(pratica.DataFineCollaudo != null)
          ret.DataFineCollaudo = pratica.DataFineCollaudo.Value;
        
        ret.Targa = pratica.Targa;        
        ret.Telaio = pratica.Telaio;

        // The value is narrowed to float, so precision beyond float range is lost in the DTO.
        if(pratica.AccGX != null)
          ret.AccGX = (float)pratica.AccGX.Value;
        
        if (pratica.AccGY != null)
          ret.AccGY = (float)pratica.AccGY.Value;

        if (pratica.AccGZ != null)
          ret.AccGZ = (float)pratica.AccGZ.Value;

        if(pratica.Odometro != null)
          ret.Odometro = pratica.Odometro.Value;

        if(pratica.PosInstX != null)
          ret.PosInstX = pratica.PosInstX.Value;

        if(pratica.PosInstY != null)
          ret.PosInstY = pratica.PosInstY.Value;
        
        if(pratica.PosInstGPSX != null)
          ret.PosInstGPSX = pratica.PosInstGPSX.Value;
        
        if(pratica.PosInstGPSY != null)
          ret.PosInstGPSY = pratica.PosInstGPSY.Value;

        if(pratica.CapacitaSerbatoio != null)
          ret.CapacitaSerbatoio = pratica.CapacitaSerbatoio.Value;

        if(pratica.IDAngoloInstallazione != null)
          ret.IDAngoloInstallazione = pratica.IDAngoloInstallazione.Value;
        
        ret.NoteCollaudo = pratica.NoteCollaudo;
        ret.DescrizioneInstallazione = pratica.DescrizioneInstallazione;
        ret.TemplateConfigurazioneCompleto = pratica.TemplateConfigurazioneCompleto;
        ret.TemplateConfigurazioneTBUSOutput = pratica.TemplateConfigurazioneTBUSOutput;

        if(pratica.AccAsseInvalido != null)
          ret.AccAsseInvalido = pratica.AccAsseInvalido.Value;

        // IDEsito is set to 0 explicitly when it is missing, so 0 in the DTO means no result was
        // stored.
        if (pratica.IDEsito != null)
          ret.IDEsito = pratica.IDEsito.Value;
        else
          ret.IDEsito = 0;

        ret.DescrizioneEsito = pratica.DescrizioneEsito;
        
        if(pratica.IDTipoCarburante != null)
          ret.IDTipoCarburante = pratica.IDTipoCarburante.Value;

        if(pratica.ConsumoUrbano != null)
          ret.ConsumoUrbano = (float)pratica.ConsumoUrbano.Value;
        
        if (pratica.ConsumoExtraurbano != null)
          ret.ConsumoExtraurbano = (float)pratica.ConsumoExtraurbano.Value;

        if (pratica.ConsumoMisto != null)
          ret.ConsumoMisto = (float)pratica.ConsumoMisto.Value;

        //Gestione del PDF allegato
        ret.PDF_Content = null;
        ret.PDF_Content_MD5 = "";
        ret.PDF_Content_Name = "";
        // The path starts as the bare folder. With PDFCollaudo "v1.pdf" and a folder "C:\rep", it
        // becomes "C:\rep\v1.pdf".
        string str_path_allegato_pdf = cartella_repository_verbali_collaudo;
        if(pratica.PDFCollaudo != null)
          str_path_allegato_pdf = Path.Combine(cartella_repository_verbali_collaudo, pratica.PDFCollaudo);

        // The empty-name check is needed because combining with "" leaves the folder path, and
        // File.Exists returns false for a directory anyway. A missing file leaves PDF_Content null
        // and both strings empty.
        if(pratica.PDFCollaudo != null && pratica.PDFCollaudo != string.Empty && File.Exists(str_path_allegato_pdf))
        {
          byte[] content = File.ReadAllBytes(str_path_allegato_pdf);
          var md5 = new MD5CryptoServiceProvider();
          var md5data = md5.ComputeHash(content);
          // BitConverter gives "AB-0F-..."; removing dashes and lowercasing turns bytes
          // {0xAB,0x0F} into "ab0f". A full MD5 becomes 32 hex characters.
          var strMd5 = BitConverter.ToString(md5data).Replace("-","").ToLower();

          ret.PDF_Content = content;
          ret.PDF_Content_MD5 = strMd5;
          // Only the file name is sent, never the repository folder.
          ret.PDF_Content_Name = Path.GetFileName(str_path_allegato_pdf);
        }

        
        //Articoli installati
        List<tblArticoliInstallati> articoli_installati = dao_factory.Pratiche_GetArticoliInstallati(pratica);

        // One DTO is built per installed article, in the order the DAO returns them.
        List<ArticoliInstallati> ais = new List<ArticoliInstallati>();
        foreach(tblArticoliInstallati ai in articoli_installati)
        {
          ArticoliInstallati ai1 = new ArticoliInstallati();

          // Without a linked article, CodiceArticolo and IDArticolo stay at their defaults.
          if(ai.tblArticoli != null)
          {
            ai1.CodiceArticolo = ai.tblArticoli.CodiceArticolo;
            ai1.IDArticolo = ai.tblArticoli.ID;
          }

          if (ai.DataIns != null)
            ai1.DataIns = ai.DataIns.Value;
          
          if (ai.DataMod != null)
            ai1.DataMod = ai.DataMod.Value;
          
          ai1.NSerie = ai.NSerie;
          ai1.VersioneFW = ai.VersioneFW;

          List<CollaudiArticoliInstallati> cais = new List<CollaudiArticoliInstallati>(); 
          // Snapshots the tests currently in the navigation collection. Each one becomes a
          // CollaudiArticoliInstallati in the same order.
          List<tblCollaudi> collaudi_articoliinstallati = ai.tblCollaudi.ToList();
          foreach(tblCollaudi cai in collaudi_articoliinstallati)
          {
            CollaudiArticoliInstallati cai1 = new CollaudiArticoliInstallati();
            if (cai.DataIns != null)
              cai1.DataIns = cai.DataIns.Value;

            if (cai.DataMod != null)
              cai1.DataMod = cai.DataMod.Value;

            if (cai.Esito != null)
              cai1.Esito = cai.Esito.Value;

            if (cai.Ordine != null)
              cai1.Ordine = cai.Ordine.Value;
            
            if (cai.Durata != null)
              cai1.Durata = cai.Durata.Value;
            
            cai1.Descrizione = cai.Descrizione;

            cais.Add(cai1);
          }

          ai1.CollaudiArticoliInstallati = cais.ToArray();
          ais.Add(ai1);
        }

        ret.ArticoliInstallati = ais.ToArray();

        //Sistemi e stati parametri
        List<tblSistemi> sistemi = dao_factory.Pratiche_GetSistemi(pratica);
        List<SistemiPraticheCompletati> sps = new List<SistemiPraticheCompletati>();
        foreach(tblSistemi s in sistemi)
        {
          SistemiPraticheCompletati s1 = new SistemiPraticheCompletati();
          s1.ID = s.ID;
          s1.Sistema = s.Sistema;
          s1.Impianto = s.Impianto;
          s1.Variante = s.Variante;
          s1.MAP = s.MAP;
          s1.CFG = s.CFG;
          // As with the pratica, a missing system result becomes 0.
          if (s.IDEsito != null)
            s1.IDEsito = s.IDEsito.Value;          
          else
            s1.IDEsito = 0;

          s1.DescrizioneEsito = s.DescrizioneEsito;
          s1.CodErrore = s.CodErrore;

          //Stati parametri
          List<StatiParametriCompletati> stps = new List<StatiParametriCompletati>();
          // Each state parameter keeps its ID, IDVoce and Tipo. Mapped is copied only when
          // present.
          List<tblStatiParametri> statiparametri = s.tblStatiParametri.ToList();
          foreach(tblStatiParametri sp in statiparametri)
          {
            StatiParametriCompletati sp1 = new StatiParametriCompletati();
            sp1.ID = sp.ID;
            sp1.IDVoce = sp.IDVoce;
            sp1.Tipo = sp.Tipo;
            
            if(sp.Mapped != null)
              sp1.Mapped = sp.Mapped.Value;

            stps.Add(sp1);
          }
          s1.StatiParametri = stps.ToArray();
          sps.Add(s1);
        }
        ret.Sistemi = sps.ToArray();
      }

      return ret;
    }

    public static LOG_Application[] GetDtoLOG(List<tblLOG> logs)
    {
      List<LOG_Application> ret = new List<LOG_Application>();

      // Null input gives an empty array, the same as for the pratiche overload.
      if(logs == null)
        return ret.ToArray();

      foreach (tblLOG log in logs)
      {
        ret.Add(GetDtoLOG(log));
      }

      return ret.ToArray();
    }

    public static LOG_Application GetDtoLOG(tblLOG log)
    {
      LOG_Application ret = new LOG_Application();
      // A null log returns an empty LOG_Application whose IDLOG stays at its default.
      if(log != null)
      {
        ret.IDLOG = log.ID;
        if(log.DataIns != null)
          ret.DataIns = log.DataIns.Value;
        ret.Descrizione = log.Descrizione;
        if(log.IDErrore != null)
          ret.IDErrore = log.IDErrore.Value;
        if(log.IDInstallatore != null)
          ret.IDInstallatore = log.IDInstallatore.Value;
      }

      return ret;
    }

    /// <summary>
    /// Imposta il contenuto del file da allegare alla richiesta SendFile in caso di upload del log
    /// </summary>
    public static SendFileRequestDto GetDtoSendFile(string complete_file_name, tblInstallatori installatore)
    {
      SendFileRequestDto sfr = new SendFileRequestDto();

      // IDInstallatore is 0 when no installer is given.
      sfr.IDInstallatore = 0;
      if(installatore != null)
        sfr.IDInstallatore = installatore.ID;

      sfr.File_Content = null;
      sfr.File_Name = "";
      sfr.File_Content_MD5 = "";

      // A null or empty name, or a missing file, returns the request with null content and empty
      // name and hash. The hash format is the same lowercase hex used for the test-report PDF.
      if (complete_file_name != null && complete_file_name != string.Empty && File.Exists(complete_file_name))
      {
        byte[] content = File.ReadAllBytes(complete_file_name);
        var md5 = new MD5CryptoServiceProvider();
        var md5data = md5.ComputeHash(content);
        var strMd5 = BitConverter.ToString(md5data).Replace("-", "").ToLower();

        sfr.File_Content = content;
        sfr.File_Content_MD5 = strMd5;
        sfr.File_Name = Path.GetFileName(complete_file_name);
      }

      return sfr;
    }
  }
}
