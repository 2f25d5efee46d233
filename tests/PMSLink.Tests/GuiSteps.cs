using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PMSLink.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would. The steps run one after the other on a
    /// Windows Forms timer of the test's thread, so they run inside the modal loops of the
    /// program's dialogs too; each step is tried again until it returns true.
    /// </summary>
    internal static class GuiSteps
    {
        public static void Run(Action fOpen, params Func<bool>[] arrSteps)
        {
            Queue<Func<bool>> lstSteps = new Queue<Func<bool>>(arrSteps);
            Exception oError = null;
            DateTime dEnd = DateTime.Now.AddSeconds(60);
            System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
            oTimer.Interval = 100;
            oTimer.Tick += delegate
            {
                try
                {
                    while (lstSteps.Count > 0 && lstSteps.Peek()())
                    {
                        lstSteps.Dequeue();
                    }
                    Assert.True(DateTime.Now < dEnd, "step " + (arrSteps.Length - lstSteps.Count + 1) + " not done in time");
                }
                catch (Exception ex)
                {
                    oError = ex;
                    lstSteps.Clear();
                    foreach (Form oForm in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        oForm.Dispose();
                    }
                }
                if (lstSteps.Count == 0)
                {
                    oTimer.Stop();
                }
            };
            oTimer.Start();
            if (fOpen != null)
            {
                fOpen();
            }
            while (oTimer.Enabled)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            oTimer.Dispose();
            if (oError != null)
            {
                throw oError;
            }
        }

        /// <summary>
        /// Runs an action from the message loop, after the current step: for a click that opens a
        /// modal window, whose loop the next steps then run in.
        /// </summary>
        public static bool Later(Control oControl, Action fAction)
        {
            oControl.BeginInvoke(fAction);
            return true;
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        public static T Field<T>(object oObject, string sName)
        {
            return (T)oObject.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(oObject);
        }

        public static T Find<T>(Control oParent, string sName) where T : Control
        {
            return (T)oParent.Controls.Find(sName, true).Single();
        }

        /// <summary>
        /// Answers the open message box with the button named sButton, once its text holds
        /// sText; false while no such box is open.
        /// </summary>
        public static bool AnswerMessageBox(string sText, string sButton)
        {
            Form oBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (oBox == null)
            {
                return false;
            }
            Assert.Contains(sText, Field<string>(oBox, "msgbox_text"));
            Field<Button[]>(oBox, "buttons").First(b => b != null && b.Text.Replace("&", "") == sButton).PerformClick();
            return true;
        }
    }
}
