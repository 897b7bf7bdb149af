-- Stand-in for the Subiekt GT database (not part of Exp2PSS): the tables and columns that Exp2PSS reads and writes, as MariaDB DDL.
CREATE TABLE adr__Ewid (
    adr_Id INT NOT NULL PRIMARY KEY,
    adr_IdObiektu INT NOT NULL,
    adr_TypAdresu INT NOT NULL,
    adr_Symbol VARCHAR(20) NULL,
    adr_Nazwa VARCHAR(50) NULL,
    adr_NIP VARCHAR(20) NULL,
    adr_Adres VARCHAR(60) NULL,
    adr_Kod VARCHAR(8) NULL,
    adr_Miejscowosc VARCHAR(40) NULL,
    adr_NrDomu VARCHAR(10) NULL,
    adr_NrLokalu VARCHAR(10) NULL,
    adr_Telefon VARCHAR(35) NULL,
    adr_Faks VARCHAR(35) NULL,
    adr_Skrytka VARCHAR(20) NULL,
    adr_Powiat VARCHAR(50) NULL,
    adr_Ulica VARCHAR(60) NULL,
    adr_Poczta VARCHAR(40) NULL,
    adr_Gmina VARCHAR(50) NULL
);

CREATE TABLE adr_Historia (
    adrh_Id INT NOT NULL PRIMARY KEY,
    adrh_Nazwa VARCHAR(50) NULL
);

CREATE TABLE dok__Dokument (
    dok_Id INT NOT NULL PRIMARY KEY,
    dok_Typ INT NOT NULL,
    dok_Status INT NOT NULL,
    dok_Nr INT NULL,
    dok_NrPelny VARCHAR(30) NULL,
    dok_DataWyst DATETIME NULL,
    dok_WartBrutto DECIMAL(19,4) NULL,
    dok_OdbiorcaId INT NULL,
    dok_OdbiorcaAdreshId INT NULL
);

CREATE TABLE dok_Pozycja (
    ob_Id INT NOT NULL PRIMARY KEY,
    ob_DokHanId INT NULL,
    ob_DokMagId INT NULL,
    ob_TowId INT NULL,
    ob_VatId INT NULL,
    ob_Jm VARCHAR(10) NULL,
    ob_Ilosc DECIMAL(19,4) NULL,
    ob_CenaMag DECIMAL(19,4) NULL,
    ob_CenaNetto DECIMAL(19,4) NULL,
    ob_CenaBrutto DECIMAL(19,4) NULL,
    ob_WartNetto DECIMAL(19,4) NULL,
    ob_WartBrutto DECIMAL(19,4) NULL
);

CREATE TABLE tw__Towar (
    tw_Id INT NOT NULL PRIMARY KEY,
    tw_Nazwa VARCHAR(50) NULL,
    tw_Rodzaj INT NOT NULL,
    tw_PodstKodKresk VARCHAR(20) NULL,
    tw_PKWiU VARCHAR(20) NULL,
    tw_SWW VARCHAR(20) NULL,
    tw_IdGrupa INT NULL,
    tw_Zablokowany TINYINT NOT NULL DEFAULT 0,
    tw_Usuniety TINYINT NOT NULL DEFAULT 0
);

CREATE TABLE tw_Cena (
    tc_IdTowar INT NOT NULL PRIMARY KEY,
    tc_CenaNetto1 DECIMAL(19,4) NULL,
    tc_CenaNetto2 DECIMAL(19,4) NULL,
    tc_CenaNetto3 DECIMAL(19,4) NULL,
    tc_CenaBrutto1 DECIMAL(19,4) NULL,
    tc_CenaBrutto2 DECIMAL(19,4) NULL,
    tc_CenaBrutto3 DECIMAL(19,4) NULL
);

CREATE TABLE tw_Stan (
    st_TowId INT NOT NULL,
    st_Stan DECIMAL(19,4) NOT NULL
);

CREATE TABLE tw_KodKreskowy (
    kk_Id INT NOT NULL PRIMARY KEY,
    kk_IdTowar INT NOT NULL,
    kk_Kod VARCHAR(20) NULL
);

CREATE TABLE tw_CechaTw (
    cht_IdTowar INT NOT NULL,
    cht_IdCecha INT NOT NULL
);

CREATE TABLE sl_GrupaTw (
    grt_Id INT NOT NULL PRIMARY KEY,
    grt_Nazwa VARCHAR(50) NULL
);

CREATE TABLE sl_CechaTw (
    ctw_Id INT NOT NULL PRIMARY KEY,
    ctw_Nazwa VARCHAR(50) NULL
);

CREATE TABLE sl_StawkaVAT (
    vat_Id INT NOT NULL PRIMARY KEY,
    vat_Symbol VARCHAR(5) NULL
);

CREATE TABLE kh__Kontrahent (
    kh_Id INT NOT NULL PRIMARY KEY,
    kh_Symbol VARCHAR(20) NULL,
    kh_Pole1 VARCHAR(50) NULL,
    kh_Pole2 VARCHAR(50) NULL,
    kh_Pole3 VARCHAR(50) NULL,
    kh_Pole4 VARCHAR(50) NULL,
    kh_Pole5 VARCHAR(50) NULL,
    kh_Pole6 VARCHAR(50) NULL,
    kh_Pole7 VARCHAR(50) NULL,
    kh_Pole8 VARCHAR(50) NULL
);

CREATE TABLE kh_Parametr (
    khp_Nazwa1 VARCHAR(50) NULL,
    khp_Nazwa2 VARCHAR(50) NULL,
    khp_Nazwa3 VARCHAR(50) NULL,
    khp_Nazwa4 VARCHAR(50) NULL,
    khp_Nazwa5 VARCHAR(50) NULL,
    khp_Nazwa6 VARCHAR(50) NULL,
    khp_Nazwa7 VARCHAR(50) NULL,
    khp_Nazwa8 VARCHAR(50) NULL
);
