/*
 * Builds a window for six Prince skills, each with a rank button and a clickable name, and links
 * their prerequisites. The constructor creates each skill through AddSkill, which registers it in
 * the shared SkillSet. It then links prerequisites through AddPrerequisiteLabel, which places a
 * label beside the dependent skill and records the unlock on the required skill. Only after those
 * links exist does it lock the skills that have prerequisites. A button release on a rank button
 * steps that rank, then the handler rewrites the button text, the skill point total and the detail
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EO3SkillCalculator.Class;

namespace EO3SkillCalculator
{
    /// <summary>
    /// The Prince's skill tree: a rank button for each skill, the labels of its prerequisites, the
    /// skill points spent and the rank table of the chosen skill.
    /// </summary>
    public class MainForm : Form
    {
        #region Field declarations
        private SkillSet _skillSet = new SkillSet(6);
        private Label _labelSkillPoints = new Label { Name = "SkillPoints", Location = new Point(10, 10), Size = new Size(200, 20) };
        private Label _labelSkillName = new Label { Name = "SkillName", Location = new Point(440, 10), Size = new Size(350, 20) };
        private Label _labelSkillType = new Label { Name = "SkillType", Location = new Point(440, 32), Size = new Size(350, 20) };
        private Label _labelSkillDescription = new Label { Name = "SkillDescription", Location = new Point(440, 54), Size = new Size(350, 20) };
        private ListView _listViewRanks = new ListView { Name = "SkillRanks", Location = new Point(440, 80), Size = new Size(350, 170), View = View.Details, FullRowSelect = true };
        #endregion

        public MainForm()
        {
            Text = "EO3 Skill Calculator - Prince";
            ClientSize = new Size(800, 260);
            _listViewRanks.Columns.Add("Effect", 270);
            _listViewRanks.Columns.Add("TP", 60);
            Controls.AddRange(new Control[] { _labelSkillPoints, _labelSkillName, _labelSkillType, _labelSkillDescription, _listViewRanks });

            // Attack Order and Guard Order share these two tables, so both get identical values
            // and TP costs rank for rank.
            int[] orderTP = { 8, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
            int[] orderValues = { 20, 22, 24, 27, 30, 33, 36, 39, 42, 45 };
            AddSkill(0, "Royal Lineage", "Passive", Skill.BodyParts.None, "Restores TP each turn the Prince is buffed.",
                Ranks("TP +", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, " when buffed", null));
            Skill attackOrder = AddSkill(1, "Attack Order", "Order", Skill.BodyParts.Head, "Raises the party's attack for a few turns.",
                Ranks("Party ATK +", orderValues, "%", orderTP));
            Skill guardOrder = AddSkill(2, "Guard Order", "Order", Skill.BodyParts.Head, "Lowers the damage the party takes for a few turns.",
                Ranks("Party damage taken -", orderValues, "%", orderTP));
            Skill rallyOrder = AddSkill(3, "Rally Order", "Order", Skill.BodyParts.Head, "Heals the party at the end of each turn.",
                Ranks("Party regains ", new[] { 30, 33, 36, 39, 43, 47, 51, 55, 60, 70 }, " HP a turn", new[] { 6, 6, 7, 7, 8, 8, 9, 9, 10, 10 }));
            // Protect Order has no number that varies by rank, so its ranks are built straight
            // from the TP costs with the two-argument SkillRank constructor.
            Skill protectOrder = AddSkill(4, "Protect Order", "Order", Skill.BodyParts.Head, "Shields the party from the next attack.",
                Array.ConvertAll(new[] { 6, 6, 7, 8, 9, 10, 11, 12, 13, 14 }, tp => new SkillRank("Protects the party", tp.ToString())));
            Skill adNihilo = AddSkill(5, "Ad Nihilo", "Attack", Skill.BodyParts.Head, "Strikes one enemy, harder for each order on the party.",
                Ranks("Damage ", new[] { 130, 140, 150, 160, 170, 180, 195, 210, 225, 240 }, "%", new[] { 12, 12, 13, 13, 14, 14, 15, 15, 16, 16 }));

            // Prerequisites are linked before the unlock loop below, because that loop decides
            // locking from Prerequisites; each link passes the required skill's rank button and
            // the label that AddPrerequisiteLabel has just placed.
            rallyOrder.AddSkillPrerequisites(guardOrder, 5, 0, guardOrder.RankButton, AddPrerequisiteLabel(rallyOrder, guardOrder, 5, 0));
            protectOrder.AddSkillPrerequisites(rallyOrder, 5, 0, rallyOrder.RankButton, AddPrerequisiteLabel(protectOrder, rallyOrder, 5, 0));
            // Ad Nihilo needs five ranks in both Attack Order and Guard Order, so its two labels
            // go in columns 0 and 1 of its row.
            adNihilo.AddSkillPrerequisites(new[] { attackOrder, guardOrder }, new[] { 5, 5 },
                new[] { attackOrder.RankButton, guardOrder.RankButton },
                new[] { AddPrerequisiteLabel(adNihilo, attackOrder, 5, 0), AddPrerequisiteLabel(adNihilo, guardOrder, 5, 1) });

            // Skills without prerequisites start unlocked and enabled; here that is Royal Lineage,
            // Attack Order, Guard Order and Protect Order's neighbours aside, the other three
            // start with disabled rank buttons.
            foreach (Skill skill in _skillSet.ClassSkills)
            {
                skill.IsUnlocked = skill.Prerequisites == null;
                skill.RankButton.Enabled = skill.IsUnlocked;
            }
            _skillSet.SetAsPrimary();
            UpdateSkillPoints();
        }

        private Skill AddSkill(int arrayLocation, string name, string type, Skill.BodyParts bodyPart, string description, SkillRank[] ranks)
        {
            // Rows are 32 pixels apart from a top of 40: location 5, Ad Nihilo, gives top 200, and
            // its name label sits 5 pixels lower at 205 to line up with the button text.
            int top = 40 + arrayLocation * 32;
            var rankButton = new Button { Name = name + " rank", Text = "0", Location = new Point(140, top), Size = new Size(40, 26) };
            var nameLabel = new Label { Name = name, Text = name, Location = new Point(10, top + 5), Size = new Size(125, 20) };
            var skill = new Skill(name, SkillSet.SkillClassType.Prince, type, description, bodyPart, ranks.Length, rankButton);
            skill.SkillRanks = ranks;
            rankButton.MouseUp += (sender, e) => RankButton_MouseUp(skill, e);
            nameLabel.Click += (sender, e) => ShowSkill(skill);
            Controls.Add(rankButton);
            Controls.Add(nameLabel);
            _skillSet.AddSkillToSet(arrayLocation, skill);
            return skill;
        }

        /// <summary>
        /// Adds the label that shows a requirement beside the dependent skill, and the SkillUnlock
        /// that lets the required skill unlock it.
        /// </summary>
        private Label AddPrerequisiteLabel(Skill dependent, Skill required, int rank, int column)
        {
            // The label name, dependent then required, is what the tests search for. Column 1
            // shifts it 120 pixels right: x 310, ending at 425, just left of the detail panel at
            // 440.
            var label = new Label { Name = dependent.Name + ": " + required.Name, Text = required.Name + " " + rank,
                Location = new Point(190 + column * 120, dependent.RankButton.Top + 5), Size = new Size(115, 20) };
            Controls.Add(label);
            // Copies the existing unlocks and appends one, so a required skill can unlock several
            // dependents; Guard Order ends with two, for Rally Order and Ad Nihilo. The List
            // constructor throws if UnlockableSkills is null.
            var unlocks = new List<SkillUnlock>(required.UnlockableSkills) { new SkillUnlock(dependent, rank, label) };
            required.UnlockableSkills = unlocks.ToArray();
            return label;
        }

        private static SkillRank[] Ranks(string descriptionStart, int[] values, string descriptionEnd, int[] tpCosts)
        {
            var ranks = new SkillRank[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Without TP costs the three-argument SkillRank constructor is used, and the tests
                // expect a dash in the TP column. When tpCosts is given, it needs at least as many
                // entries as values.
                ranks[i] = tpCosts == null
                    ? new SkillRank(descriptionStart, values[i].ToString(), descriptionEnd)
                    : new SkillRank(descriptionStart, values[i].ToString(), descriptionEnd, tpCosts[i].ToString());
            }
            return ranks;
        }

        private void RankButton_MouseUp(Skill skill, MouseEventArgs e)
        {
            // Any other mouse button leaves the rank alone but still refreshes the button text,
            // the points label and the panel.
            if (e.Button == MouseButtons.Left)
            {
                skill.AdjustCurrentRank(Skill.UpdateRankType.Increment);
            }
            else if (e.Button == MouseButtons.Right)
            {
                skill.AdjustCurrentRank(Skill.UpdateRankType.Decrement);
            }
            // The text is read back from CurrentRank rather than counted here, so a step refused
            // at 0 or at the maximum still shows the real rank.
            skill.RankButton.Text = skill.CurrentRank.ToString();
            UpdateSkillPoints();
            ShowSkill(skill);
        }

        private void UpdateSkillPoints()
        {
            _labelSkillPoints.Text = "Skill points: " + _skillSet.CalculateSkillPoints();
        }

        private void ShowSkill(Skill skill)
        {
            _labelSkillName.Text = skill.ToString();
            _labelSkillType.Text = skill.Type + ", " + skill.BodyPart;
            _labelSkillDescription.Text = skill.Description;
            // Clearing first keeps rows of the previously shown skill from staying in the list.
            _listViewRanks.Items.Clear();
            foreach (SkillRank rank in skill.SkillRanks)
            {
                _listViewRanks.Items.Add(rank.ConvertToListViewItem());
            }
        }
    }
}
