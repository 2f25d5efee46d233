using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TCProtect2000;

namespace RegistrazioneBluesPro
{
    class GestoreLicenzeNet
    {
        #region Constants
        const int iSEME_BLUES_PRO = 85;
        const int iSEME_BLUES_2000 = 69;
        const int iSEME_MINER_2000 = 77;
        const int iSEME_REC_2000 = 81;
        #endregion
        
        #region Attribute
        
        #region Private
        #region Buffer
        
        private String _sErrore;
        private String _sSerialeBlues;
        private String _sCodiceComputer;
        int _iTipoReg;
        bool _bRegistrato;

        #endregion

        #region License Manager
        TCProtect2000.ProtectionClass m_oProtection;

        #endregion
        private String sNOME_FILE_LICENZE = "tcdbgrid.dll";
        private String sBLUES_DLL = "TCDB2000.dll";
        private String sNOME_FILE_PROTECT_BLUES2000 = "Blues2000.dll";
        private String sNOME_FILE_PROTECT_BLUESPRO = "BluesPro.dll";
        private String sNOME_FILE_PROTECT_RECPRO = "BRecPro.dll";
        private String sNOME_FILE_PROTECT_REC2000 = "BRec2000.dll";
        private String sPASSWORD_BLUES_PRO = "LDVDCISCDZ";
        private String sPASSWORD_BLUES_2002 = "LDVDCISCDS";
        private String sPASSWORD_BLUES_MINER = "LDVDCISCDB";
        private String sPASSWORD_BLUES_REC = "LDVDCISCDL";




        int iLENSERIALEBLOCCO = 23;
        private String _sAppPath = Application.StartupPath+"\\";
        private String _sSysPath = Environment.GetFolderPath(Environment.SpecialFolder.System);

        private String _sPathFileLicenze = "";

        private int _iGiorniTrialMancanti = -1;
        
        private bool _bRecorderStandAlone;

        #endregion

        #region Public
        
        private Dictionary<String, String> _mapLicenze = new Dictionary<String, String>();
        // Mappa con le licenze dei moduli aggiuntivi codice-sblocco.
        #endregion
        #endregion
        #region Properties
        #region Public
        public String AppPath
        {
            set { _sAppPath = value; }
            get { return _sAppPath; }
        }

        public int GiorniTrialMancanti
        {
            get { return _iGiorniTrialMancanti; }
        }

        public String SerialeBlues
        {
            get
            {
                return _sSerialeBlues;
            }
            set
            {
                _sSerialeBlues = value;
            }
        }


        public String CodiceComputer
        {
            get
            {
                return _sCodiceComputer;
            }
            set
            {
                _sCodiceComputer = value;
            }
        }

        public bool IsBluesRegistrato
        {
            get
            {
                return _bRegistrato;
            }
            set
            {
                _bRegistrato = value;
            }
        }

        public String LastError
        {
            set
            {
                _sErrore = value;
            }
            get
            {
                return _sErrore;
            }
        }


        #endregion
        #endregion

        #region Methods
        #if !RECORDER
        /// <summary>
        /// GiorniTrialRimanenti
        /// Restituisce i giorni di trial rimanenti per la registrazione attualmente installata
        /// </summary>
        /// <returns></returns>
        public int GiorniTrialRimanenti(bool bShowMessageProtect)
        {
            if (m_oProtection == null)
                return 0;

            // Variabili di appoggio per evitare errori.
            // Tanto non vengono utilizzate veramente.
            String a = "";
            String b = "";
            String c = "";
            Boolean d = true;
            Boolean e = bShowMessageProtect;
            String f = "";
            int _iGiorniTrialMancanti = 0;

            // Tipo Importazione
            Importazione _enTipoRegistrazione;
            try
            {
                _enTipoRegistrazione = m_oProtection.lTipoImportazione(ref a, ref b, ref c, ref d, ref e, ref f);
                _iGiorniTrialMancanti = m_oProtection.lGiorniMancanti();
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return 0;
            }
            if (_enTipoRegistrazione == Importazione.IN_NON_IMPOSTATA)
                return 0;
            return _iGiorniTrialMancanti;
        }

        #endif
        #region Gestione Applicativa
        /// <summary>
        /// CaricaLicenze
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public bool CaricaLicenze(String sPath)
        {
            if (sPath == "")
                sPath = _sAppPath;

            // La costruzione fa si che ci sia sempre '\' alla fine
            // del percorso senza '\' eccessivi quindi non puo' verificarsi nulla del genere
            //     a:\\tcdbgrid.dll 
            sPath = sPath.TrimEnd('\\');
            sPath += '\\';

            String sPathFileLicenze = sPath + sNOME_FILE_LICENZE;
            _mapLicenze.Clear();

            try
            {
                _sPathFileLicenze = sPathFileLicenze;

                Byte[] aBytes = System.IO.File.ReadAllBytes(sPathFileLicenze);

                if (aBytes.Length == 0)
                {
                    LastError = "Buffer Vuoto";
                    return false;
                }
             
                Byte bSottrattoreHeader = aBytes[0];

                // Dalla 2 posizione ogni IMC.LENSERIALE
                int i = 0;
                int j = 1 + iLENSERIALEBLOCCO * i;

                while (aBytes.Length - j >= iLENSERIALEBLOCCO)
                {
                    String sSeriale;
                    String sSblocco;
                    int iSeme;

                    // Lunghezza seriale+blocco
                    int[] aLenEncriptStr = new int[iLENSERIALEBLOCCO + 1];
                    String encriptStr = string.Empty;

                    aLenEncriptStr[iLENSERIALEBLOCCO] = 0; // NULL Terminator
                    for (int k = 0; k < iLENSERIALEBLOCCO; k++)
                        aLenEncriptStr[k] = (aBytes[k + j] - bSottrattoreHeader);
               
                    for (int m = 0; m < iLENSERIALEBLOCCO; m++)
                        encriptStr += (char)aLenEncriptStr[m];

                    // De criptazione  controllare le sottrazioni algebriche
                    sSeriale = encriptStr.Substring(0, 13);
                    sSblocco = encriptStr.Substring(encriptStr.Length - 10);

                    iSeme = GetSemeDaSeriale(sSeriale);

                    if (VerificaLicenza(sSeriale, sSblocco, iSeme))
                        _mapLicenze[sSeriale] = sSblocco;

                    ++i;
                    j = 1 + iLENSERIALEBLOCCO * i;
                }
            }
            catch (Exception)
            {
                LastError = "Errore nel caricamento delle licenze aggiuntive.";
            }
            return true;
        }

        
        /// <summary>
        /// VerificaLicenza
        /// </summary>
        /// <param name="sSeriale"></param>
        /// <param name="sSblocco"></param>
        /// <param name="iSeme"></param>
        /// <returns></returns>
        private bool VerificaLicenza(String sSeriale, String sSblocco, int iSeme)
        {
            bool bResult = false;

            // Tolgo gli 0 inziali
            char[] aLetteriDaEliminare = {'0'};
            sSblocco.TrimStart(aLetteriDaEliminare);

            if (CreaProtect())
            {
                String message = string.Empty;
                String appoggio = ".";
                String appoggio2 = ".";

                if (iSeme > 0) // Se passo il seme lo setto dentro
                    m_oProtection.Seme = iSeme;
                else 
            if (_bRecorderStandAlone)
                m_oProtection.Seme = iSEME_REC_2000;
            else                
                    m_oProtection.Seme = iSEME_BLUES_PRO;

                // Setto il file di controllo e la password per la verifica licenza
                m_oProtection.FileControllo = "prova.dll"; // Non esiste
                m_oProtection.Password = "apollo";

                try
                {
                    bResult = m_oProtection.Registra(ref appoggio, ref appoggio2, ref sSeriale, ref sSblocco, ref message);
                }
                catch (Exception)
                {
                    // Non faccio nulla eccezione in pubblica
                }
            }

            return bResult;
        }
                     
        /// <summary>
        /// CreaProtect
        /// </summary>
        /// <returns></returns>
        public bool CreaProtect()
        { 
            if (m_oProtection == null)
            {
                try
                {
                    m_oProtection = new TCProtect2000.ProtectionClass();
                }
                catch (Exception ex)
                {
                    LastError = "CreaProtect: La creazione della protect è fallita." + ex.Message;
                    return false;
                }
            }

            if (m_oProtection != null)
                return true;
            return false;
        }

        /// <summary>
        /// GetSemeDaSeriale
        /// </summary>
        /// <param name="sSeriale"></param>
        /// <returns></returns>
        private int GetSemeDaSeriale(String sSeriale)
        {
            sSeriale.ToUpper();
            
            int iSeme = iSEME_BLUES_PRO;

            if (sSeriale.Substring(0, 2) == "BR")
                iSeme = iSEME_REC_2000;

            return iSeme;
        }

        /// <summary>
        /// ControlloProtezioneBlues
        /// </summary>
        /// <param name="bQuiet"></param>
        /// <param name="sErrMsg"></param>
        /// <returns></returns>
        public bool ControlloProtezioneBlues(bool bQuiet, ref String sErrMsg)
        {
            Importazione Rit = Importazione.IN_NON_IMPOSTATA;
            // Seme
            int iSeme = 0;
            
            // File controllo 
            String sFc = string.Empty;
            String sPasswd = string.Empty;

            // Booleano per verificare con quale file controllo sono riuscito a registrarmi
            String sFilePass = string.Empty;
            
            _iTipoReg = -1;
            _bRegistrato = false;

            //***************************************
            //   Devo capire con quale programma mi
            //   devo controllare la programmazione.
            //   Se è una 2000 oppure una Pro.
            //**************************************** */
            //--------------------  CONTROLLO PROGRAMMA -------------
            sFc = _sAppPath + sNOME_FILE_PROTECT_BLUES2000;
            if (System.IO.File.Exists(sFc))
            {
                sFilePass = sFc;
                iSeme = iSEME_BLUES_2000;
                sPasswd = sPASSWORD_BLUES_2002;
                _iTipoReg = 0;
            }

            if (_iTipoReg == -1)
            {
                sFc = _sAppPath + sNOME_FILE_PROTECT_BLUESPRO;
                if (System.IO.File.Exists(sFc))
                {
                    sFilePass = sFc;
                    iSeme = iSEME_BLUES_PRO;
                    sPasswd = sPASSWORD_BLUES_PRO;
                    _iTipoReg = 1;
                }
            }

            if (_iTipoReg == -1)
            {
                sFc = _sSysPath + sNOME_FILE_PROTECT_REC2000;
                if (System.IO.File.Exists(sFc) &&
                    System.IO.File.Exists(_sSysPath + sBLUES_DLL))
                {
                    sFilePass = sFc;
                    iSeme = iSEME_REC_2000;
                    sPasswd = sPASSWORD_BLUES_REC;
                    _iTipoReg = 2;
                }
            }


            if (_iTipoReg == -1)
            {
                sFc = _sSysPath + sNOME_FILE_PROTECT_RECPRO;
                if (System.IO.File.Exists(sFc) &&
                    System.IO.File.Exists(_sSysPath + sBLUES_DLL))
                {
                    sFilePass = sFc;
                    iSeme = iSEME_REC_2000;
                    sPasswd = sPASSWORD_BLUES_REC;
                    _iTipoReg = 3;
                }
            }

            if (_iTipoReg == -1)
            {
                sErrMsg = "ERRORE - Tipo di registrazione non valido";
                return false;
            }

            // Setto il file di controllo e gli altri valori prima di cifrare la stringa
            if (!CreaProtect())
            {
                sErrMsg = "ERRORE - Impossibile creare Protect";
                return false;
            }

            m_oProtection.FileControllo = sFilePass;
            m_oProtection.GiorniScadenza = "10"; 
            m_oProtection.IniFile = "win.ini";
            m_oProtection.Seme = iSeme;
            m_oProtection.Password = sPasswd;
            m_oProtection.MaxRipristini = "3";
            m_oProtection.SezIni = "CustMarsh";
            m_oProtection.VersioneRete = false;

            // Variabili appoggio, per non tornargliele in giro
            bool bErrorTPFC = true;
            bool bShowMessage = false;
            String sCodiceInstallazione = string.Empty;
            String sNomeComputer = string.Empty;
            String sSerialeInstallazione = string.Empty;
            String sBufferRicezioneErrori = bQuiet ? "NoMessage" : string.Empty;
         
            //-------------------  VERIFICA SE ESISTE UN FILE CONTROLLO ---------------
            //             Ritorna il tipo di importazione e se non esiste il FC
            //             esce con Rit = -1, alla prima esecuzione capita sempre
            if (_iTipoReg != -1)
            {
                Rit = m_oProtection.lTipoImportazione(ref sCodiceInstallazione, ref sNomeComputer, ref sSerialeInstallazione, ref bErrorTPFC, ref bShowMessage, ref sBufferRicezioneErrori);
                sErrMsg = sBufferRicezioneErrori;
            }
            else
            {
                Rit = TCProtect2000.Importazione.IN_NON_IMPOSTATA;
            }

            _sSerialeBlues = sSerialeInstallazione;

            int iCodiceCRC = m_oProtection.ComputerCode();
            _sCodiceComputer = iCodiceCRC.ToString();
            // Giorni mancanti
            _iGiorniTrialMancanti = m_oProtection.lGiorniMancanti();
            
            if (Rit == TCProtect2000.Importazione.IN_NON_IMPOSTATA)
            {
                sErrMsg = "ERRORE - Programma non registrato";
                return false;
            }
            
            if (bErrorTPFC == false)
                _bRegistrato = true; // Registrazione oK
            else
                _bRegistrato = false;
                           
            sErrMsg = "OK - PROGRAMMA GIA REGISTRATO";
            return true;
        }
        
       
        public bool IsPMSLink(out String Serial)
        {
            Serial = String.Empty;
            
            if (m_oProtection == null)
                return false;
            
            bool bTrovato = false;

            foreach (var kvp in _mapLicenze)
            {
                if (kvp.Key.Substring(0, 2) == "MP")
                {
                    Serial = kvp.Key;
                    bTrovato = true;
                    continue;
                }
            }
            
                        
            if (!bTrovato)
                return false;

            if (IsBluesRegistrato)
                return true;

            Serial = string.Empty;
            return false;
        }
        #endregion
        #region Gestione Registrazione Modulo PMSLink

        internal List<string> ListaSerialiModuliAggiuntivi()
        {
            List<String> lResultSerial = new List<string>();
            foreach (var kvp in _mapLicenze)
                lResultSerial.Add(kvp.Key);

            return lResultSerial;
        }
        #endregion
        #endregion
    }
}
