-- One row in every table of a GarreLor database, for ValleTo's migration tests.
INSERT INTO tblLOG VALUES (1, 7, '2020-01-02 10:00:00', 'avvio', 3);
INSERT INTO tblLCID VALUES (1040, 'it', 'Italiano', 'it-IT', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblTraduzioni VALUES ('T1', 'Aperta', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblTraduzioni_LCID VALUES (1, 'T1', 1040, 'Aperta', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblTipologiePratica VALUES (1, 'Prima installazione', 'T1', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblStatiPratica VALUES (4, 'Completata', 'T1', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblFamiglieArticoli VALUES (1, 'LORRATIX2', 'T1', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblArticoli VALUES (1, 'L2', 'LORRATIX2', 1, 'T1', '2020-01-02 10:00:00', '2020-01-02 10:00:00', '2.0');
INSERT INTO tblCategorieVeicoli VALUES (1, 'Auto', 'T1', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblVersioniDiagnosi VALUES (1, 'Diag', 'diag', 'url', 'utente', 'pw', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblVersioniSW VALUES (4, 'SW4', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblVersioniMinimeSWArticoli VALUES (1, 1, 4, '2.1', '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblInstallatori VALUES (7, 'mario', 'pw', 'Mario Rossi', 'mario@localhost', '0123', 1);
INSERT INTO tblPratiche VALUES (10, 'P10', '2020-01-02 10:00:00', '2020-01-03 10:00:00', 7, 'Cliente', 1, 1000,
    1, 2, 3, 4, 60, 'AB123CD', 'TELAIO', 4, '2020-01-03 10:00:00', 'rosso', 1, 'Auto', 2, 'Marca', 3, 'Modello',
    4, 'Motore', 5, 'Codice', 6, 'Linea', 7, 'Periodo', 1.25, 0.5, -1, 2, 1, 'OK', 'C10', 'note', 'installazione',
    'completo', 'parziale', 0, '2020-01-01 10:00:00', '2020-12-31 10:00:00', 'doc.pdf', 'O10', 'PK10',
    '2020-01-04 10:00:00', 'P10.pdf', 'in', 'out', 4, 6.5, 4.5, 5.5, 2, 0, 0, 0, NULL);
INSERT INTO tblStoricoStatiPratica VALUES (1, 10, 4, '2020-01-03 10:00:00', 'chiusa');
INSERT INTO tblSistemi VALUES (1, 'SIS', 'IMP', 'VAR', 'CP5', 'ERR', 'TIM', 'DEL', 'BAT', 'DIA', 'MAP', 'CFG', 10,
    'D1', 1, '2020-01-02 10:00:00', '2020-01-02 10:00:00', 'I', 1, 'OK', 'E0');
INSERT INTO tblStatiParametri VALUES (1, 1, 5, 1, '0', '9', 1, '2020-01-02 10:00:00', '2020-01-02 10:00:00');
INSERT INTO tblArticoliInstallati VALUES (1, 1, 'SN1', 10, '2020-01-02 10:00:00', '2020-01-02 10:00:00', '2.2');
INSERT INTO tblArticoliPratiche VALUES (1, 10, 1, 1, 'SN1', '00:11:22:33:44:55');
INSERT INTO tblCollaudi VALUES (1, 1, '2020-01-02 10:00:00', '2020-01-02 10:00:00', 1, 30, 'collaudo', 1);
