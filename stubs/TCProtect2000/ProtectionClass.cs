// Stand-in for the licence protection component TCProtect2000, which is not available here.
// It always refuses: no installation type is set, no trial days remain and no registration
// succeeds, whatever it is given. Only the members that GestoreLicenzeNet calls are here.

namespace TCProtect2000
{
    /// <summary>
    /// Kind of registration found on this computer.
    /// </summary>
    public enum Importazione
    {
        IN_NON_IMPOSTATA
    }

    public class ProtectionClass
    {
        public int Seme { get; set; }
        public string FileControllo { get; set; }
        public string Password { get; set; }
        public string GiorniScadenza { get; set; }
        public string IniFile { get; set; }
        public string MaxRipristini { get; set; }
        public string SezIni { get; set; }
        public bool VersioneRete { get; set; }

        /// <summary>
        /// No registration is ever found.
        /// </summary>
        public Importazione lTipoImportazione(ref string sCodiceInstallazione, ref string sNomeComputer, ref string sSerialeInstallazione, ref bool bErrore, ref bool bShowMessage, ref string sMessaggi)
        {
            return Importazione.IN_NON_IMPOSTATA;
        }

        /// <summary>
        /// No trial days remain.
        /// </summary>
        public int lGiorniMancanti()
        {
            return 0;
        }

        public int ComputerCode()
        {
            return 0;
        }

        /// <summary>
        /// Every registration is refused.
        /// </summary>
        public bool Registra(ref string sCodice1, ref string sCodice2, ref string sSeriale, ref string sSblocco, ref string sMessaggio)
        {
            return false;
        }
    }
}
