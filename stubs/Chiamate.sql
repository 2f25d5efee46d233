-- Stand-in call database: the table Chiamate of the call-accounting database, with the columns
-- that BluesDatabaseWatcher and ProtocolsManager read. An SQLite file made from this schema takes
-- the place of the Access database (see README):  sqlite3 calls.db < stubs/Chiamate.sql
-- Dates and times are stored as 'YYYY-MM-DD HH:MM:SS', and dOra, dDurata and dRisposta carry only
-- their time of day, on the date 1899-12-30 as Access keeps it.
CREATE TABLE Chiamate (
    lpkid INTEGER PRIMARY KEY,
    sTipo TEXT,
    sDerivato TEXT,
    sNumero TEXT,
    dOra DATETIME,
    dData DATETIME,
    dDurata DATETIME,
    cCosto1_c DOUBLE,
    sTipoDestinazione_c TEXT,
    dRisposta DATETIME,
    sSito TEXT,
    sLinea TEXT,
    sEsitoChiamata_c TEXT,
    lScatti INTEGER,
    iStato INTEGER
);
