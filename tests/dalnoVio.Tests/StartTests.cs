/*
 * Tests for how the add-in starts in each Office host and talks to the intranet: ribbon groups and
 * the first-run address prompt, registration and unregistration, session cookie and user-agent on
 * requests, the settings dialog, Windows sign-in, and recognising an intranet file on the command
 * line. Most tests configure the intranet address, start a host, and then read the intranet's
 * access log or the saved settings. One test starts a separate mono host process and orders its
 * log entries, which is why it records where the log stood before the start.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace dalnoVio.Tests
{
    public class StartTests : HostTest
    {
        public StartTests(Intranet intranet) : base(intranet)
        {
        }

        /// <summary>
        /// Counts every info request logged so far, so a test compares counts before and after
        /// starting a host.
        /// </summary>
        int InfoRequests
        {
            get { return intranet.AccessLog.Count(l => l.Contains("GET /quatetraOI/info")); }
        }

        [Fact]
        public void WordShowsItsGroupsAndAsksForTheAddressFirst()
        {
            bool asked = false;
            // The dialog is closed at once; the test only records that it appeared.
            Answer<SettingsDialog>(dialog => { asked = true; dialog.Close(); });

            Start("word");

            ADXRibbonTab tab = module.GetContainer().Components.OfType<ADXRibbonTab>().Single();
            // Only groups whose Ribbons flags overlap the running host's ribbons count, so groups
            // meant for other hosts are left out.
            Assert.Equal(new[] { "Dokument", "Einfügen", "Erweitert" }, tab.Controls.Where(g => (g.Ribbons & module.HostRibbons) != 0).Select(g => g.Caption));
            Assert.True(asked);
        }

        [Fact]
        public void RegisteredAddinIsLoadedByEachHostUntilUnregistered()
        {
            // The second Configure argument is set here, as in WindowsSignInAsksForNoCookie.
            Configure(intranet.Address, true);
            OfficeHost.Host.Register(AddinPath, true);
            foreach (string host in new[] { "Word", "Excel", "PowerPoint", "Outlook" })
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + host + @"\Addins\dalnoVio.AddinModule"))
                    Assert.Equal(3, key.GetValue("LoadBehavior"));
            foreach (string host in new[] { "word", "excel", "powerpoint", "outlook" })
            {
                // Single() demands exactly one loaded add-in per host; it is disconnected before
                // the next host loads.
                ADXAddinModule loaded = OfficeHost.Host.LoadAddins(host, OfficeHost.Host.CreateApplication(host)).Single();
                loaded.Disconnect();
            }

            OfficeHost.Host.Register(AddinPath, false);

            // After unregistering, Excel loads no add-in at all.
            Assert.Empty(OfficeHost.Host.LoadAddins("excel", OfficeHost.Host.CreateApplication("excel")));
        }

        [Fact]
        public void OfficeRequestsCarryTheSessionCookieAndUserAgent()
        {
            Configure(intranet.Address);
            Start("word");
            // Waits until the module holds a session cookie before opening the document.
            Pump(() => Field<string>(module, "authCookie") != null);

            ((Word._Application)app).Documents.Open(intranet.Address + "/webdav/Bericht.docx");

            string info = intranet.AccessLog.Last(l => l.Contains("GET /quatetraOI/info"));
            string document = intranet.AccessLog.Last(l => l.Contains("GET /webdav/Bericht.docx"));
            Assert.Contains("ua=\"QUATETRA-OfficeIntegration (WORD; addin)\"", info);
            // Only the part before the first ';' is checked, the name=value pair without its
            // attributes.
            Assert.Contains(Field<string>(module, "authCookie").Split(';')[0], document);
            // The add-in's own request is tagged "addin", while the document fetch made by Word is
            // tagged "auto".
            Assert.Contains("ua=\"QUATETRA-OfficeIntegration (WORD; auto)\"", document);
        }

        [Fact]
        public void HostStartedWithIntranetFileFetchesTheCookieBeforeOpeningIt()
        {
            Configure(intranet.Address);
            OfficeHost.Host.Register(AddinPath, true);
            string url = intranet.Address + "/webdav/Projekte/Notizen.docx";
            // Log entries from earlier tests are skipped by remembering the current length.
            int start = intranet.AccessLog.Length;
            // Mono writes its registry to disk about 3 s after a change; the host reads it there.
            System.Threading.Thread.Sleep(3500);

            using (Process host = Process.Start(new ProcessStartInfo("mono", typeof(OfficeHost.Host).Assembly.Location + " word " + url) { UseShellExecute = false }))
            {
                // Waits for the document request, passing 30 as the second argument, then kills
                // the host, since nothing else ends it.
                Pump(() => intranet.AccessLog.Skip(start).Any(l => l.Contains("GET /webdav/Projekte/Notizen.docx")), 30);
                host.Kill();
            }

            List<string> log = intranet.AccessLog.Skip(start).ToList();
            int document = log.FindIndex(l => l.Contains("GET /webdav/Projekte/Notizen.docx"));
            // Searches backwards from the document request for the most recent info request before
            // it.
            int info = log.FindLastIndex(document, l => l.Contains("GET /quatetraOI/info"));
            Assert.True(info >= 0 && info < document);
            Assert.Contains("cookie=\"QUATETRASESSION=", log[document]);
        }

        [Fact]
        public void SettingsShowCheckAndSaveTheAddress()
        {
            Configure(intranet.Address);
            Start("word");
            List<string> messages = new List<string>();
            string shown = null;
            bool glyphDiffers = false;
            Answer<SettingsDialog>(dialog =>
            {
                TextBox host = Field<TextBox>(dialog, "txtHost");
                CheckBox ntlm = Field<CheckBox>(dialog, "chkNTLM");
                shown = host.Text + " " + ntlm.Checked;
                // Both the empty and the ftp address are refused, each with one message, which
                // gives the count of 2 checked later.
                foreach (string refused in new[] { "", "ftp://intranet" })
                {
                    host.Text = refused;
                    AnswerMessage(messages);
                    Field<Button>(dialog, "btnOK").PerformClick();
                }
                host.Text = "https://intranet.example/";
                Bitmap uncheckedBox = Paint(ntlm);
                ntlm.Checked = true;
                Bitmap checkedBox = Paint(ntlm);
                // The glyph rectangle is sized for the box's dpi, then placed at the left padding
                // and centred vertically.
                Rectangle glyph = CustomControls.DpiImages.CheckBox.GetImageRect(0, CustomControls.ControlState.isUp, Field<int>(ntlm, "dpi"));
                glyph.Location = new Point(ntlm.Padding.Left, (ntlm.Height - glyph.Height) / 2);
                // Each index i maps to a point in the glyph, row by row: for a 13-pixel-wide
                // glyph, i = 14 gives (X+1, Y+1).
                glyphDiffers = Enumerable.Range(0, glyph.Width * glyph.Height).Select(i => new Point(glyph.X + i % glyph.Width, glyph.Y + i / glyph.Width))
                    .Any(p => uncheckedBox.GetPixel(p.X, p.Y) != checkedBox.GetPixel(p.X, p.Y));
                Field<Button>(dialog, "btnOK").PerformClick();
            });

            ((ADXRibbonButton)Control("Einstellungen")).Click();

            // Before any edit the dialog shows the configured address and an unchecked NTLM box.
            Assert.Equal(intranet.Address + " False", shown);
            Assert.Equal(2, messages.Count(m => m.Contains("Adresse Ihres Intranets")));
            Assert.Equal("https://intranet.example", Setting("Host"));
            Assert.Equal("True", Setting("UseNTLM"));
            Assert.True(glyphDiffers);
        }

        /// <summary>
        /// Renders the control into a bitmap of its own size so pixels of two states can be
        /// compared.
        /// </summary>
        static Bitmap Paint(CheckBox box)
        {
            Bitmap bitmap = new Bitmap(box.Width, box.Height);
            box.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }

        [Fact]
        public void WindowsSignInAsksForNoCookie()
        {
            Configure(intranet.Address, true);
            int before = InfoRequests;

            Start("excel");
            // Pump is called without a condition, giving the host time for any request it might
            // send.
            Pump();

            Assert.Equal(before, InfoRequests);
        }

        [Theory]
        [InlineData("http://127.0.0.1:8080/webdav/Bericht.docx", true)]
        [InlineData("/tmp/Bericht.docx", false)]
        [InlineData("Bericht.docx", false)]
        [InlineData("", false)]
        public void CommandLineArgumentIsAnIntranetFile(string argument, bool isXOI)
        {
            // Only a full http URL on the given host and port counts; local paths, bare names and
            // "" do not.
            Assert.Equal(isXOI, Call(new AddinModule(), "CheckIsXOI", argument, "127.0.0.1:8080"));
        }
    }
}
