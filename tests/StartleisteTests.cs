/*
 * Tests the main window in a fresh working folder. The first start creates the database and writes
 * its path into the ini, and a later start reads the path back from the ini. The buttons show only
 * the current user's projects, ordered by Ordnungszahl and in their stored colours. A click adds a
 * Zeiten row and opens a notice that closes itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norviren.Soehne.valsavel.projektzeiterfassung;
using Xunit;

namespace projektzeiterfassung.Tests
{
    public class StartleisteTests : Testumgebung
    {
        /// <summary>
        /// Returns the buttons in display order, read from the private panel.
        /// </summary>
        static Button[] knoepfe(Startleiste startleiste)
        {
            return feld<FlowLayoutPanel>(startleiste, "flowLayoutPanel_knoepfe").Controls.OfType<Button>().ToArray();
        }

        [Fact]
        public void Start_legt_Datenbank_und_Ini_an_und_zeigt_die_Projekte_des_Anwenders()
        {
            Startleiste erster = new Startleiste();
            // The ini holds nothing but the database path.
            Assert.Equal(Datenbank, File.ReadAllText(Ini));
            Assert.Empty(knoepfe(erster));
            Assert.Contains(Environment.UserName, erster.Text);

            ClassDBanbindung dban = new ClassDBanbindung();
            // Values are in the column order Benutzername, Projekt, three text colour values,
            // three background values, Ordnungszahl.
            dban.ohneerg(new System.Text.StringBuilder("insert into Projekte values(?, 'Kunde', 255, 255, 255, 0, 0, 200, 5)"), Environment.UserName);
            dban.ohneerg(new System.Text.StringBuilder("insert into Projekte values(?, 'Pause', 0, 0, 0, 255, 200, 0, 2)"), Environment.UserName);
            dban.ohneerg(new System.Text.StringBuilder("insert into Projekte values('jemand', 'Fremd', 0, 0, 0, 0, 0, 0, 3)"));
            // Closes the connection before the file is moved.
            dban.schluss();
            // A later start opens the database that the ini names.
            File.Move(Datenbank, "verschoben.mdb");
            File.WriteAllText(Ini, Path.Combine(ordner, "verschoben.mdb"));

            Button[] zweiter = knoepfe(new Startleiste());
            // Pause comes first because its Ordnungszahl is 2, below Kunde's 5; jemand's row is
            // not shown.
            Assert.Equal(new[] { "Pause", "Kunde" }, zweiter.Select(k => k.Text));
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), zweiter[0].ForeColor.ToArgb());
            Assert.Equal(Color.FromArgb(255, 200, 0).ToArgb(), zweiter[0].BackColor.ToArgb());
            Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), zweiter[1].ForeColor.ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 200).ToArgb(), zweiter[1].BackColor.ToArgb());
        }

        [Fact]
        public void Projektwechsel_zeichnet_den_Beginn_auf_und_meldet_das_Projekt()
        {
            // A first window creates the database, so projekt has a table to insert into.
            new Startleiste().Dispose();
            projekt(Environment.UserName, "Kunde", 0);
            Startleiste startleiste = new Startleiste();
            // PerformClick only raises Click on a button that can be selected, which requires the
            // window to be shown.
            startleiste.Show();

            DateTime vorher = DateTime.Now;
            knoepfe(startleiste)[0].PerformClick();

            object[] zeile = Assert.Single(zeilen(3, "select Benutzername, Projekt, Beginn from Zeiten"));
            Assert.Equal(Environment.UserName, zeile[0]);
            Assert.Equal("Kunde", zeile[1]);
            // Beginn must fall between one second before the click and now.
            Assert.InRange((DateTime)zeile[2], vorher.AddSeconds(-1), DateTime.Now);
            // Single also checks that exactly one notice is open.
            Form_projektwechsel meldung = Application.OpenForms.OfType<Form_projektwechsel>().Single();
            Assert.Equal("Kunde", meldung.label.Text);
            Assert.True(meldung.Visible);

            // The notice closes by itself after a couple of seconds.
            DateTime ende = DateTime.Now.AddSeconds(5);
            while (!meldung.IsDisposed && DateTime.Now < ende) Application.DoEvents();
            // DoEvents pumps messages so the timer can tick; the five-second limit leaves room
            // above its 2000 ms interval.
            Assert.True(meldung.IsDisposed);
        }
    }
}
