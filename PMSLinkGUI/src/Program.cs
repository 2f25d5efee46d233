/*
 * Starts the application: checks the arguments for "-config", loads ini values, then opens either
 * the configuration wizard or the main window, stopping with an error box if loading fails.
 */
using System;
using System.Windows.Forms;

namespace PMSLinkGUI
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      bool needToConfigure = NeedToConfigurePMSLink(args);
      
      Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // The section name is assigned before LoadIniValue and the GetString lookups run.
      PMSLinkLibrary.clsResourcePMSLink.SectionIni = "PMSLink";

      if (!PMSLinkWizard.LoadIniValue())
      {
        MessageBox.Show(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_MSG_ERROREFILEINI"), PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_MSG_ERROREFILEINI_TITOLO"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      if (needToConfigure)
        GUI.OpenWizard();
      else
        Application.Run(new GUI());
    }

    /// <summary>
    /// Returns <c>true</c> if the "-config" parameter has been passed.
    /// </summary>
    private static bool NeedToConfigurePMSLink(string[] args)
    {
      // The match ignores case and position, so "x -CONFIG" also opens the wizard.
      foreach (string arg in args)
        if (arg.ToLower() == "-config")
          return true;
      return false;
    }
  }
}
