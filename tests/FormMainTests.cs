using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AllLaunch.Tests
{
    public class FormMainTests : FormTestBase
    {
        [Fact]
        public void StartSelectsSavedGroupAndListsItsPrograms()
        {
            SaveSoft(Group("A", "a"), Group("B", "b1", "b2"));
            SaveConfig(new Config { TitleIndex = 1 });

            FormMain form = Show(new FormMain());

            ComboBox combo = Find<ComboBox>(form, "comboTitle");
            Assert.Equal(new object[] { "A", "B" }, combo.Items.Cast<object>());
            Assert.Equal(1, combo.SelectedIndex);
            ToolStripItem[] programs = MenuItem(form, "SoftStripMenuItem").DropDownItems.Cast<ToolStripItem>().ToArray();
            Assert.Equal(new[] { "b1.sh", "b2.sh" }, programs.Select(item => item.Text));
            Assert.All(programs, item => Assert.NotNull(item.Image));
        }

        [Fact]
        public void LoadKeepsEmptyGroupsAndStopsAtThree()
        {
            SaveSoft(Group("A"), Group("B", "b"), Group("C"), Group("D", "d"));

            FormMain form = Show(new FormMain());

            Assert.Equal(new object[] { "A", "B", "C" }, Find<ComboBox>(form, "comboTitle").Items.Cast<object>());
            Assert.Empty(MenuItem(form, "SoftStripMenuItem").DropDownItems);
        }

        [Fact]
        public void BrokenSoftFileStartsEmptyAfterItsMessage()
        {
            File.WriteAllText(Path.Combine(Dir, "SoftManage.xml"), "");
            AnswerMessageBox(DialogResult.OK);

            FormMain form = Show(new FormMain());
            Find<Button>(form, "buttonLaunch").PerformClick();
            MenuItem(form, "SoftStripMenuItem").ShowDropDown();
            form.Close();

            Assert.True(File.Exists(Path.Combine(Dir, "Config.xml")));
        }
    }
}
