-- GarreLor local database, version 1.1.4: tables, keys and the rows a new database holds.
-- SQLite dialect: the SQL Server Compact stand-in (stubs/SqlServerCe) keeps the .sdf file as an
-- SQLite database. The build makes GarreLorEmpty.sdf from this script.

CREATE TABLE tblInfo (
    ID nvarchar NOT NULL PRIMARY KEY,
    Valore nvarchar NULL
);

CREATE TABLE tblLOG (
    ID int NOT NULL PRIMARY KEY,
    IDInstallatore int NULL,
    DataIns datetime NULL,
    Descrizione nvarchar NULL,
    IDErrore int NULL
);

CREATE TABLE tblLCID (
    LCID smallint NOT NULL PRIMARY KEY,
    Lingua nvarchar NULL,
    Descrizione nvarchar NULL,
    CultureInfo nvarchar NULL,
    DataIns datetime NOT NULL,
    DataMod datetime NOT NULL
);

CREATE TABLE tblTraduzioni (
    ID nvarchar NOT NULL PRIMARY KEY,
    Descrizione nvarchar NULL,
    DataIns datetime NOT NULL,
    DataMod datetime NOT NULL
);

CREATE TABLE tblTraduzioni_LCID (
    ID int NOT NULL PRIMARY KEY,
    IDTraduzione nvarchar NOT NULL REFERENCES tblTraduzioni (ID),
    LCID smallint NOT NULL REFERENCES tblLCID (LCID),
    Descrizione nvarchar NULL,
    DataIns datetime NOT NULL,
    DataMod datetime NOT NULL
);

CREATE TABLE tblTipologiePratica (
    ID tinyint NOT NULL PRIMARY KEY,
    Descrizione nvarchar NULL,
    IDTraduzione nvarchar NOT NULL,
    DataIns datetime NULL,
    DataMod datetime NULL
);

CREATE TABLE tblStatiPratica (
    ID tinyint NOT NULL PRIMARY KEY,
    Descrizione nvarchar NULL,
    IDTraduzione nvarchar NOT NULL,
    DataIns datetime NULL,
    DataMod datetime NULL
);

CREATE TABLE tblFamiglieArticoli (
    ID int NOT NULL PRIMARY KEY,
    Descrizione nvarchar NULL,
    IDTraduzione nvarchar NULL,
    DataIns datetime NULL,
    DataMod datetime NULL
);

CREATE TABLE tblArticoli (
    ID smallint NOT NULL PRIMARY KEY,
    CodiceArticolo nvarchar NULL,
    Descrizione nvarchar NULL,
    IDFamigliaArticoli int NOT NULL REFERENCES tblFamiglieArticoli (ID),
    IDTraduzione nvarchar NULL,
    DataIns datetime NULL,
    DataMod datetime NULL,
    VersioneSWMinima nvarchar NULL
);

CREATE TABLE tblCategorieVeicoli (
    ID int NOT NULL PRIMARY KEY,
    Descrizione nvarchar NULL,
    IDTraduzione nvarchar NULL,
    DataIns datetime NULL,
    DataMod datetime NULL
);

CREATE TABLE tblVersioniDiagnosi (
    ID int NOT NULL PRIMARY KEY,
    Descrizione nvarchar NULL,
    Path nvarchar NULL,
    Url nvarchar NULL,
    Utente nvarchar NULL,
    Password nvarchar NULL,
    DataIns datetime NOT NULL,
    DataMod datetime NULL
);

CREATE TABLE tblVersioniSW (
    ID tinyint NOT NULL PRIMARY KEY,
    Descrizione nvarchar NULL,
    DataIns datetime NULL,
    DataMod datetime NULL
);

CREATE TABLE tblVersioniMinimeSWArticoli (
    ID smallint NOT NULL PRIMARY KEY,
    IDArticolo smallint NOT NULL REFERENCES tblArticoli (ID),
    IDVersioneSW tinyint NOT NULL REFERENCES tblVersioniSW (ID),
    VersioneMin nvarchar NULL,
    DataIns datetime NULL,
    DataMod datetime NULL
);

CREATE TABLE tblInstallatori (
    ID int NOT NULL PRIMARY KEY,
    UserName nvarchar NULL,
    Password nvarchar NULL,
    Descrizione nvarchar NULL,
    EMail nvarchar NULL,
    Telefono nvarchar NULL,
    Stato int NOT NULL
);

CREATE TABLE tblPratiche (
    ID int NOT NULL PRIMARY KEY,
    NumeroPratica nvarchar NULL,
    DataIns datetime NOT NULL,
    DataMod datetime NOT NULL,
    IDInstallatore int NOT NULL REFERENCES tblInstallatori (ID),
    DescCliente nvarchar NULL,
    IDTipologiaPratica tinyint NOT NULL REFERENCES tblTipologiePratica (ID),
    Odometro int NULL,
    PosInstX smallint NULL,
    PosInstY smallint NULL,
    PosInstGPSX smallint NULL,
    PosInstGPSY smallint NULL,
    CapacitaSerbatoio int NULL,
    Targa nvarchar NULL,
    Telaio nvarchar NULL,
    IDStatoPratica tinyint NOT NULL REFERENCES tblStatiPratica (ID),
    DataStato datetime NOT NULL,
    ColoreVeicolo nvarchar NULL,
    IDCategoria int NOT NULL REFERENCES tblCategorieVeicoli (ID),
    DescCategoria nvarchar NULL,
    IDMarca int NOT NULL,
    DescMarca nvarchar NULL,
    IDModello int NOT NULL,
    DescModello nvarchar NULL,
    IDMotorizzazione int NOT NULL,
    DescMotorizzazione nvarchar NULL,
    IDCodiceVeicolo int NOT NULL,
    DescCodiceVeicolo nvarchar NULL,
    IDLinea int NOT NULL,
    DescLinea nvarchar NULL,
    IDPeriodo int NOT NULL,
    DescPeriodo nvarchar NULL,
    AccGX decimal NULL,
    AccGY decimal NULL,
    AccGZ decimal NULL,
    IDAngoloInstallazione tinyint NULL,
    IDEsito int NULL,
    DescrizioneEsito nvarchar NULL,
    CodicePratica nvarchar NULL,
    NoteCollaudo nvarchar NULL,
    DescrizioneInstallazione nvarchar NULL,
    TemplateConfigurazioneCompleto nvarchar NULL,
    TemplateConfigurazioneParziale nvarchar NULL,
    AccAsseInvalido smallint NULL,
    DataAutorizzazionePratica datetime NOT NULL,
    DataScadenzaPratica datetime NOT NULL,
    DocumentazioneInstallazione nvarchar NULL,
    NumeroOrdine nvarchar NULL,
    CodicePacchettoOrdine nvarchar NULL,
    DataFineCollaudo datetime NULL,
    PDFCollaudo nvarchar NULL,
    TemplateConfigurazioneTBUSInput nvarchar NULL,
    TemplateConfigurazioneTBUSOutput nvarchar NULL,
    IDVersioneSW tinyint NULL REFERENCES tblVersioniSW (ID),
    ConsumoUrbano decimal NULL,
    ConsumoExtraurbano decimal NULL,
    ConsumoMisto decimal NULL,
    IDTipoCarburante tinyint NULL,
    SNSbloccati tinyint NULL,
    TargaBloccata tinyint NULL,
    DatiConsumiInseribili tinyint NULL,
    RichiestaOdometro tinyint NULL
);

CREATE TABLE tblStoricoStatiPratica (
    ID int NOT NULL PRIMARY KEY,
    IDPratica int NOT NULL REFERENCES tblPratiche (ID),
    IDStatoPratica tinyint NOT NULL REFERENCES tblStatiPratica (ID),
    DataIns datetime NOT NULL,
    Note nvarchar NULL
);

CREATE TABLE tblSistemi (
    ID int NOT NULL PRIMARY KEY,
    Sistema nvarchar NULL,
    Impianto nvarchar NULL,
    Variante nvarchar NULL,
    CP5 nvarchar NULL,
    CFG_Errori nvarchar NULL,
    CFG_Timing nvarchar NULL,
    Delay nvarchar NULL,
    Batch nvarchar NULL,
    DIA_Timing nvarchar NULL,
    MAP nvarchar NULL,
    CFG nvarchar NULL,
    IDPratica int NOT NULL REFERENCES tblPratiche (ID),
    VersioneDiagnosi nvarchar NULL,
    IDVersioneDiagnosi int NULL REFERENCES tblVersioniDiagnosi (ID),
    DataIns datetime NULL,
    DataMod datetime NULL,
    FLAG_INIT nvarchar NULL,
    IDEsito tinyint NULL,
    DescrizioneEsito nvarchar NULL,
    CodErrore nvarchar NULL
);

CREATE TABLE tblStatiParametri (
    ID int NOT NULL PRIMARY KEY,
    IDSistema int NOT NULL REFERENCES tblSistemi (ID),
    IDVoce int NOT NULL,
    Tipo tinyint NOT NULL,
    Low nvarchar NULL,
    Hi nvarchar NULL,
    Mapped tinyint NULL,
    DataIns datetime NULL,
    DataMod datetime NULL
);

CREATE TABLE tblArticoliInstallati (
    ID int NOT NULL PRIMARY KEY,
    IDArticolo smallint NOT NULL REFERENCES tblArticoli (ID),
    NSerie nvarchar NULL,
    IDPratica int NOT NULL REFERENCES tblPratiche (ID),
    DataIns datetime NULL,
    DataMod datetime NULL,
    VersioneFW nvarchar NULL
);

CREATE TABLE tblArticoliPratiche (
    ID int NOT NULL PRIMARY KEY,
    IDPratica int NOT NULL REFERENCES tblPratiche (ID),
    IDArticolo smallint NOT NULL REFERENCES tblArticoli (ID),
    Quantita smallint NULL,
    NSerie nvarchar NULL,
    MACAddress nvarchar NULL
);

CREATE TABLE tblCollaudi (
    ID int NOT NULL PRIMARY KEY,
    IDArticoloInstallato int NOT NULL REFERENCES tblArticoliInstallati (ID),
    DataIns datetime NULL,
    DataMod datetime NULL,
    Esito tinyint NULL,
    Durata int NULL,
    Descrizione nvarchar NULL,
    Ordine tinyint NULL
);

-- The version GarreLor and ValleTo read; every other table is filled by the first
-- synchronization (or by ValleTo from an older database).
INSERT INTO tblInfo (ID, Valore) VALUES ('DB_VERSION', '1.1.4');
