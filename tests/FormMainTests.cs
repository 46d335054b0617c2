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
    }
}
