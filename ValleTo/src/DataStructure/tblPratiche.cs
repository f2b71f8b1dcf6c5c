/*
 * Row record with the widest set of fields among these records. Non-nullable numbers start at 0,
 * strings empty and non-nullable dates at DateTime.MinValue. Nullable fields start as null, so an
 * unset value stays distinct from 0 or from MinValue. Several other records refer to a row here
 * through an int IDPratica.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblPratiche
    {
        public int ID = 0;
        public int IDInstallatore = 0;
        /// <summary>
        /// Both are bytes, matching the byte IDs of tblTipologiePratica and tblStatiPratica.
        /// </summary>
        public byte IDTipologiaPratica = 0;
        public byte IDStatoPratica = 0;
        public int IDCategoria = 0;
        public int IDMarca = 0;
        public int IDModello = 0;
        public int IDMotorizzazione = 0;
        public int IDCodiceVeicolo = 0;
        public int IDLinea = 0;
        public int IDPeriodo = 0;
        public string NumeroPratica = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
        public string DescCliente = "";
        /// <summary>
        /// From here on, a nullable field can stay null where no value was read, while the
        /// non-nullable dates fall back to DateTime.MinValue.
        /// </summary>
        public int? Odometro = null;
        public short? PosInstX = null;
        public short? PosInstY = null;
        public short? PosInstGPSX = null;
        public short? PosInstGPSY = null;
        public int? CapacitaSerbatoio = null;
        public string Targa = "";
        public string Telaio = "";
        public DateTime DataStato = DateTime.MinValue;
        public string ColoreVeicolo = "";
        /// <summary>
        /// The Desc fields below pair by name with the ID fields above, for example IDCategoria
        /// with DescCategoria, so a string sits beside each number.
        /// </summary>
        public string DescCategoria = "";
        public string DescMarca = "";
        public string DescModello = "";
        public string DescMotorizzazione = "";
        public string DescCodiceVeicolo = "";
        public string DescLinea = "";
        public string DescPeriodo = "";
        public float? AccGX = null;
        public float? AccGY = null;
        public float? AccGZ = null;
        public byte? IDAngoloInstallazione = null;
        /// <summary>
        /// An int? here, while tblSistemi uses a byte? for its own IDEsito.
        /// </summary>
        public int? IDEsito = null;
        public string DescrizioneEsito = "";
        public string CodicePratica = "";
        public string NoteCollaudo = "";
        public string DescrizioneInstallazione = "";
        public string TemplateConfigurazioneCompleto = "";
        public string TemplateConfigurazioneParziale = "";
        public short? AccAsseInvalido = null;
        public DateTime DataAutorizzazionePratica = DateTime.MinValue;
        public DateTime DataScadenzaPratica = DateTime.MinValue;
        public string DocumentazioneInstallazione = "";
        public string NumeroOrdine = "";
        public string CodicePacchettoOrdine = "";
        public DateTime? DataFineCollaudo = null;
        public string PDFCollaudo = "";
        public string TemplateConfigurazioneTBUSInput = "";
        public string TemplateConfigurazioneTBUSOutput = "";
        /// <summary>
        /// A byte?, matching the byte ID of tblVersioniSW and the IDVersioneSW of
        /// tblVersioniMinimeSWArticoli.
        /// </summary>
        public byte? IDVersioneSW = null;
        public float? ConsumoUrbano = null;
        public float? ConsumoExtraurbano = null;
        public float? ConsumoMisto = null;
        public byte? IDTipoCarburante = null;
        /// <summary>
        /// These four are nullable bytes; null and 0 are distinct values.
        /// </summary>
        public byte? SNSbloccati = null;
        public byte? TargaBloccata = null;
        public byte? DatiConsumiInseribili = null;
        public byte? RichiestaOdometro = null;
    }
}
