/*
 * Provides a wizard control made of pages, where only the selected page is visible. Each page
 * paints its own header or welcome layout, using the fonts and the image held by its parent
 * Wizard. Next moves forward by index and records on the new page where it came from, so Back
 * retraces the path actually taken, even when a BeforeSwitchPages handler skipped pages. Button
 * layout and the choice of the first page happen in OnLoad, so Pages must be filled before the
 * control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvilix.Controls
{
    /// <summary>
    /// Look of a wizard page: a welcome or finish page shows the wizard's welcome image at its
    /// left, any other page a header with its title and description.
    /// </summary>
    public enum WizardPageStyle
    {
        Standard,
        Welcome,
        Finish
    }

    /// <summary>
    /// A page of the Wizard: one of its child controls, shown one at a time.
    /// </summary>
    public class WizardPage : Panel
    {
        /// <summary>
        /// Height of the white header band on a Standard page; the description is drawn in the 32
        /// pixels from y=32 down to the bottom of the band.
        /// </summary>
        private const int HEADER_HEIGHT = 64;
        /// <summary>
        /// Width that the welcome image is stretched to on Welcome and Finish pages; the text
        /// starts 8 pixels to its right.
        /// </summary>
        private const int IMAGE_WIDTH = 164;

        private WizardPageStyle _style = WizardPageStyle.Standard;
        private string _title = string.Empty;
        private string _description = string.Empty;

        public WizardPage()
        {
            BackColor = SystemColors.Control;
            // Pages start hidden; the Wizard's SelectedPage setter is what shows one.
            Visible = false;
        }

        public WizardPageStyle Style
        {
            get { return _style; }
            // Each setter repaints the page, because the title, description and layout are drawn
            // in OnPaint rather than held by controls.
            set { _style = value; Invalidate(); }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; Invalidate(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; Invalidate(); }
        }

        /// <summary>
        /// Index of the page that was shown before this one; Back returns there.
        /// </summary>
        public int PrevIndex { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Wizard oWizard = Parent as Wizard;
            // A page outside a Wizard has no fonts or image to draw with, so it paints only its
            // background.
            if (oWizard == null)
            {
                return;
            }
            Graphics g = e.Graphics;
            if (_style == WizardPageStyle.Standard)
            {
                g.FillRectangle(Brushes.White, 0, 0, Width, HEADER_HEIGHT);
                g.DrawLine(SystemPens.ControlDark, 0, HEADER_HEIGHT - 1, Width, HEADER_HEIGHT - 1);
                g.DrawString(_title, oWizard.HeaderTitleFont, Brushes.Black, 16, 10);
                // The description wraps inside a box 32 pixels in from the left and 16 from the
                // right: on a page 500 wide, the box is 452 wide and 32 high.
                g.DrawString(_description, oWizard.HeaderFont, Brushes.Black, new RectangleF(32, 32, Width - 48, HEADER_HEIGHT - 32));
            }
            else
            {
                g.FillRectangle(Brushes.White, ClientRectangle);
                if (oWizard.WelcomeImage != null)
                {
                    // The image is stretched to the full page height, whatever its own size.
                    g.DrawImage(oWizard.WelcomeImage, 0, 0, IMAGE_WIDTH, Height);
                }
                g.DrawString(_title, oWizard.WelcomeTitleFont, Brushes.Black, IMAGE_WIDTH + 8, 16);
                // On a 500 by 300 page, the description box starts at x=172 and is 500-164-16=320
                // wide and 300-56=244 high.
                g.DrawString(_description, oWizard.WelcomeFont, Brushes.Black, new RectangleF(IMAGE_WIDTH + 8, 56, Width - IMAGE_WIDTH - 16, Height - 56));
            }
        }
    }

    /// <summary>
    /// Pages in order, with Back, Next and Cancel buttons below them. Next and Back raise
    /// BeforeSwitchPages, whose handler may change the page proposed; Next on the last page raises
    /// Finish and Cancel raises Cancel.
    /// </summary>
    public class Wizard : UserControl
    {
        /// <summary>
        /// Strip at the bottom kept free for the buttons, whose tops sit 12 pixels below the top of
        /// the strip.
        /// </summary>
        private const int BUTTONS_HEIGHT = 48;

        private List<WizardPage> _pages = new List<WizardPage>();
        private WizardPage _selectedPage;
        private Button buttonBack = new Button();
        private Button buttonNext = new Button();
        private Button buttonCancel = new Button();

        public class BeforeSwitchPagesEventArgs : EventArgs
        {
            public BeforeSwitchPagesEventArgs(int oldIndex, int newIndex)
            {
                OldIndex = oldIndex;
                NewIndex = newIndex;
            }

            public int OldIndex { get; private set; }
            /// <summary>
            /// Settable so that a BeforeSwitchPages handler can send the switch to another page
            /// index, for example to skip a page.
            /// </summary>
            public int NewIndex { get; set; }
        }

        public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);

        public event BeforeSwitchPagesEventHandler BeforeSwitchPages;
        public event EventHandler Finish;
        public event CancelEventHandler Cancel;

        public Wizard()
        {
            buttonBack.Name = "buttonBack";
            buttonNext.Name = "buttonNext";
            buttonCancel.Name = "buttonCancel";
            // The buttons are only sized and anchored here; their positions depend on the final
            // control size and are set in OnLoad.
            foreach (Button oButton in new Button[] { buttonBack, buttonNext, buttonCancel })
            {
                oButton.Size = new Size(75, 23);
                oButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Controls.Add(oButton);
            }
            buttonBack.Click += new EventHandler(buttonBack_Click);
            buttonNext.Click += new EventHandler(buttonNext_Click);
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // Every font starts as the control's own font, so a page can paint even if no font is
            // set.
            HeaderFont = Font;
            HeaderTitleFont = Font;
            WelcomeFont = Font;
            WelcomeTitleFont = Font;
        }

        public List<WizardPage> Pages
        {
            get { return _pages; }
        }

        public WizardPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (_selectedPage != null)
                {
                    _selectedPage.Visible = false;
                }
                _selectedPage = value;
                // The value must not be null, since the new page is shown and brought in front of
                // its siblings at once.
                _selectedPage.Visible = true;
                _selectedPage.BringToFront();
            }
        }

        public Font HeaderFont { get; set; }
        public Font HeaderTitleFont { get; set; }
        public Font WelcomeFont { get; set; }
        public Font WelcomeTitleFont { get; set; }
        public Image WelcomeImage { get; set; }

        public string BackText
        {
            get { return buttonBack.Text; }
            set { buttonBack.Text = value; }
        }

        public string NextText
        {
            get { return buttonNext.Text; }
            set { buttonNext.Text = value; }
        }

        public string CancelText
        {
            get { return buttonCancel.Text; }
            set { buttonCancel.Text = value; }
        }

        public bool BackEnabled
        {
            get { return buttonBack.Enabled; }
            set { buttonBack.Enabled = value; }
        }

        public bool NextEnabled
        {
            get { return buttonNext.Enabled; }
            set { buttonNext.Enabled = value; }
        }

        public bool CancelEnabled
        {
            get { return buttonCancel.Enabled; }
            set { buttonCancel.Enabled = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // For a control 500 by 350, the button top is 350-48+12=314. Cancel starts at x=413,
            // 12 pixels from the right edge; Next starts at 326, 12 pixels left of Cancel; Back
            // starts at 251, directly against Next with no gap.
            int iTop = Height - BUTTONS_HEIGHT + 12;
            buttonCancel.Location = new Point(Width - buttonCancel.Width - 12, iTop);
            buttonNext.Location = new Point(buttonCancel.Left - buttonNext.Width - 12, iTop);
            buttonBack.Location = new Point(buttonNext.Left - buttonBack.Width, iTop);
            // The first page is shown only if none was chosen before load, and Back starts
            // disabled because there is no page to return to.
            if (_selectedPage == null && _pages.Count > 0)
            {
                BackEnabled = false;
                SelectedPage = _pages[0];
            }
        }

        private void SwitchTo(int iNewIndex)
        {
            // IndexOf gives -1 when the selected page is not in Pages, and that -1 is passed on as
            // OldIndex.
            int iOldIndex = _pages.IndexOf(_selectedPage);
            BeforeSwitchPagesEventArgs oArgs = new BeforeSwitchPagesEventArgs(iOldIndex, iNewIndex);
            if (BeforeSwitchPages != null)
            {
                BeforeSwitchPages(this, oArgs);
            }
            // The handler's NewIndex is used as given, so it must be a valid index into Pages.
            SelectedPage = _pages[oArgs.NewIndex];
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            int iIndex = _pages.IndexOf(_selectedPage);
            // Next on the last page raises Finish and stays on that page. With no pages, IndexOf
            // returns -1, which equals Count - 1, so Finish is raised.
            if (iIndex == _pages.Count - 1)
            {
                if (Finish != null)
                {
                    Finish(this, EventArgs.Empty);
                }
                return;
            }
            SwitchTo(iIndex + 1);
            // Set after the switch, on whichever page the handler chose. Going from index 1 to a
            // redirected 3 stores 1 on page 3, so Back returns to 1 rather than 2.
            _selectedPage.PrevIndex = iIndex;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // PrevIndex is 0 on a page never reached by Next, so Back from there goes to the first
            // page.
            SwitchTo(_selectedPage.PrevIndex);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                // Cancel leaves the pages and buttons as they are; any closing is up to the
                // handler.
                Cancel(this, new CancelEventArgs());
            }
        }
    }
}
