/*
 * Drives a real MainForm the way a user would. Each test gets a new form, finds controls by their
 * Name, and raises MouseUp or Click through the protected Control methods by reflection, so the
 * form's own handlers run. Tests run one at a time across the assembly.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EO3SkillCalculator.Tests
{
    public class MainFormTests
    {
        private readonly MainForm _form = new MainForm();

        private T Find<T>(string name) where T : Control
        {
            // Searches only the form's direct children; with no match, indexing [0] throws, so a
            // renamed control fails the test here.
            return (T)_form.Controls.Find(name, false)[0];
        }

        private Button RankButton(string skill)
        {
            return Find<Button>(skill + " rank");
        }

        /// <summary>
        /// Raises the button's own MouseUp, as a click with that mouse button does.
        /// </summary>
        private void Click(string skill, MouseButtons mouseButton, int times = 1)
        {
            MethodInfo onMouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < times; i++)
            {
                // One press of the given button at point (5, 5) with wheel delta 0; the form's
                // handler reads only the button.
                onMouseUp.Invoke(RankButton(skill), new object[] { new MouseEventArgs(mouseButton, 1, 5, 5, 0) });
            }
        }

        private string SkillPoints
        {
            get { return Find<Label>("SkillPoints").Text; }
        }

        [Fact]
        public void LeftClickRaisesTheRankAndThePoints()
        {
            Click("Attack Order", MouseButtons.Left);

            Assert.Equal("1", RankButton("Attack Order").Text);
            Assert.Equal("Skill points: 1", SkillPoints);
        }

        [Fact]
        public void RequiredRanksUnlockTheirSkillsAndTurnTheLabelsGreen()
        {
            Assert.False(RankButton("Rally Order").Enabled);
            Click("Guard Order", MouseButtons.Left, 5);

            Assert.True(RankButton("Rally Order").Enabled);
            Assert.Equal(Color.LimeGreen, Find<Label>("Rally Order: Guard Order").BackColor);
            Assert.False(RankButton("Ad Nihilo").Enabled);

            Click("Attack Order", MouseButtons.Left, 5);
            Assert.True(RankButton("Ad Nihilo").Enabled);
        }

        [Fact]
        public void LoweringARequiredRankLocksTheDependentsAndRaisingItBringsThemBack()
        {
            Click("Guard Order", MouseButtons.Left, 5);
            Click("Rally Order", MouseButtons.Left, 5);
            Click("Protect Order", MouseButtons.Left, 2);
            // Guard Order 5, Rally Order 5 and Protect Order 2 make 12.
            Assert.Equal("Skill points: 12", SkillPoints);

            Click("Guard Order", MouseButtons.Right);
            Assert.False(RankButton("Rally Order").Enabled);
            Assert.False(RankButton("Protect Order").Enabled);
            // Only Guard Order's 4 ranks still count; the ranks of Rally Order and Protect Order
            // are left out while they are locked.
            Assert.Equal("Skill points: 4", SkillPoints);

            Click("Guard Order", MouseButtons.Left);
            Assert.True(RankButton("Protect Order").Enabled);
            // Back to 12, so the locked skills kept their ranks rather than losing them.
            Assert.Equal("Skill points: 12", SkillPoints);
        }

        [Fact]
        public void ChoosingASkillListsItsRanks()
        {
            Label name = Find<Label>("Royal Lineage");
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(name, new object[] { System.EventArgs.Empty });

            ListView ranks = Find<ListView>("SkillRanks");
            Assert.Equal(10, ranks.Items.Count);
            Assert.Equal("TP +1 when buffed", ranks.Items[0].Text);
            // Royal Lineage has no TP costs, so its tenth rank shows a dash in the TP column.
            Assert.Equal("-", ranks.Items[9].SubItems[1].Text);
        }
    }
}
