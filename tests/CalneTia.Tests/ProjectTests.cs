/*
 * Exercises saving and opening projects from the main window. A first Save asks for a name and a
 * folder, later saves go in place, and Save As moves to a new project. Opening can widen an old
 * single-language project, and a file that is not a project is refused. Projects are written under
 * a fresh temporary folder from Folder, and each window starts from an empty project through
 * Project.Open. Replies are queued before each menu handler is called, and an empty count from
 * Window.Unanswered shows that every expected dialog appeared.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalneTia.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// Each call gives a new temp folder, so saved projects never share a path.
        /// </summary>
        private static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "project" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void SaveAsWritesTheProjectAndOpenReadsItBack()
        {
            string folder = Folder();
            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");
                Project.Import(form, 1, Project.Wav("alarm.wav", 8000, 2));

                // OK with no name leaves the project as it was
                Window.Answer("");
                // The NameQuery gets an empty name and OK, so nothing is saved. updateUI is then
                // called so the title is rebuilt from the still generic project.
                Window.Call(form, "toolStripMenuItemSave_Click", null, EventArgs.Empty);
                Window.Call(form, "updateUI");
                Assert.Equal(" CalneTia Voice Loader - Generic.xml", form.Text);

                // the first Save asks the name, then the folder, and the rows go on in the saved project
                Window.Answer("fire");
                // With the name fire, the save writes folder/fire/fire.xml and keeps its audio
                // under _fire/ConventionalConfig/System. Encoding row 1 afterwards writes into
                // that folder.
                Project.AnswerDialog(folder);
                Window.Call(form, "toolStripMenuItemSave_Click", null, EventArgs.Empty);
                Assert.Equal(0, Window.Unanswered());
                Project.Click(grid, 7, 1);
                Assert.Equal("8 Kb", grid[8, 1].Value);
                Assert.True(File.Exists(Path.Combine(folder, "fire", "_fire", "ConventionalConfig", "System", Project.Conv().Files[1].encodedFilePath)));
                // A second click turns encoding off again, so the project is saved with the 32 Kb
                // original, as the reopened grid shows.
                Project.Click(grid, 7, 1);

                // the question on closing saves in place
                Window.Answer(DialogResult.Yes);
                form.Close();
                Assert.Equal(0, Window.Unanswered());
            }
            // After the window closes, the saved XML and the imported wav are both in the
            // project's folder.
            string xml = Path.Combine(folder, "fire", "fire.xml");
            Assert.True(File.Exists(xml));
            Assert.True(File.Exists(Path.Combine(folder, "fire", "_fire", "ConventionalConfig", "System", "alarm.wav")));

            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");
                Project.AnswerDialog(xml);
                Window.Call(form, "openToolStripMenuItem_Click", null, EventArgs.Empty);

                Assert.Equal(" CalneTia Voice Loader - fire.xml", form.Text);
                // Row 0 reads Default tone here, while the user tone column stays empty because no
                // user tone was imported.
                Assert.Equal(new object[] { "Default tone", "alarm.wav", "" }, new[] { grid[1, 0].Value, grid[1, 1].Value, grid[1, 2].Value });
                Assert.Equal("00:02", grid[4, 1].Value);
                Assert.Equal("32 Kb", grid[8, 1].Value);

                // Save writes the opened project in place, without asking
                Project.Data().ConvLanguages[4].LanguageName = "English";
                Window.Call(form, "toolStripMenuItemSave_Click", null, EventArgs.Empty);
                // Language 4's new name appears in the file, so Save wrote to the path the project
                // was opened from.
                Assert.Contains("<LanguageName>English</LanguageName>", File.ReadAllText(xml));

                // Save As asks again and goes on in the new project, with its audio
                Window.Answer("water");
                Project.AnswerDialog(folder);
                Window.Call(form, "toolStripMenuItemSaveAs_Click", null, EventArgs.Empty);
                Assert.Equal(0, Window.Unanswered());
                Assert.Equal(" CalneTia Voice Loader - water.xml", form.Text);
                Assert.True(File.Exists(Path.Combine(folder, "water", "water.xml")));
                Project.Click(grid, 7, 1);
                Assert.Equal("8 Kb", grid[8, 1].Value);
                Assert.True(File.Exists(Path.Combine(folder, "water", "_water", "ConventionalConfig", "System", "alarm.wav")));
                Window.Answer(DialogResult.No);
                form.Close();
            }
        }

        [Fact]
        public void OpenAsksToWidenAnOldProjectAndRefusesAnInvalidFile()
        {
            string folder = Folder();
            using (StartForm form = Project.Open())
            {
                // an old project: one language for a device of 500 KB
                DB old = new DB();
                // old.xml holds one conventional and one addressable language of 500000 bytes
                // each, while wide.xml is the fresh project saved as it stands.
                DB.SounderConfig conv = new DB.SounderConfig();
                conv.MinMemSize = 500000;
                old.AddConvLanguage(conv);
                DB.SounderConfig add = new DB.SounderConfig();
                add.MinMemSize = 500000;
                old.AddAddLanguage(add);
                string xml = Path.Combine(folder, "old.xml");
                old.Save(xml);
                string wide = Path.Combine(folder, "wide.xml");
                Project.Data().Save(wide);

                // kept with one language, then a project of five: the grid's menu is back
                Window.Answer(DialogResult.No);
                Project.AnswerDialog(xml);
                Window.Call(form, "openToolStripMenuItem_Click", null, EventArgs.Empty);
                // Declining to widen keeps the single language, and the Conventional grid's
                // context menu is disabled.
                Assert.False(Window.Field<ContextMenuStrip>(form, "contextMenuStrip_Conv").Enabled);
                Project.AnswerDialog(wide);
                Window.Call(form, "openToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(Window.Field<ContextMenuStrip>(form, "contextMenuStrip_Conv").Enabled);

                // Yes widens the old project to five languages and raises the first conventional
                // and addressable capacities from 500000 to 4000000.
                Window.Answer(DialogResult.Yes);
                Project.AnswerDialog(xml);
                Window.Call(form, "openToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(0, Window.Unanswered());
                Assert.Equal(5, Project.Data().nLanguage);
                Assert.Equal(4000000, Project.Data().ConvLanguages[0].MinMemSize);
                Assert.Equal(4000000, Project.Data().AddLanguages[0].MinMemSize);
                Assert.Equal(5, Project.Data().AddLanguages.Length);

                string bad = Path.Combine(folder, "bad.xml");
                File.WriteAllText(bad, "not a project");
                // A file that is not a project brings one message box, answered OK.
                Window.Answer(DialogResult.OK);
                Project.AnswerDialog(bad);
                Window.Call(form, "openToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(0, Window.Unanswered());
                form.Close();
            }
        }

        [Fact]
        public void AddressableTabShowsItsSixRowsFromTheProject()
        {
            using (StartForm form = Project.Open(Project.Addressable))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewAdd");
                // Column 6 holds each addressable row's repeat choice, and rows 0 and 2 keep
                // theirs read-only.
                string[] repeats = Enumerable.Range(0, 6).Select(i => (string)grid[6, i].Value).ToArray();
                Assert.Equal(new[] { "1", "2", "1", "Infinite", "2", "Infinite" }, repeats);
                Assert.True(grid[6, 0].ReadOnly && grid[6, 2].ReadOnly);
                Assert.Equal("Default tone", grid[1, 0].Value);
                // A fresh project gives a footer of zero size, zero time and zero percent.
                Assert.Equal("0 Kb - 00:00 - 0%", Window.Field<Label>(form, "labelPercentAdd").Text);
                // Only the one plugged addressable sounder is listed.
                Assert.Equal(1, Window.Field<DataGridView>(form, "dataGridViewPlugged").Rows.Count);
                form.Close();
            }
        }
    }
}
