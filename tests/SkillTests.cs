/*
 * Checks Skill's rank stepping on its own, using a button that is on no form.
 */
using System.Drawing;
using System.Windows.Forms;
using EO3SkillCalculator.Class;
using Xunit;

namespace EO3SkillCalculator.Tests
{
    public class SkillTests
    {
        /// <summary>
        /// maximumRank sets how many Increment steps succeed from 0.
        /// </summary>
        private static Skill NewSkill(int maximumRank)
        {
            return new Skill("Attack Order", SkillSet.SkillClassType.Prince, "Order", "", Skill.BodyParts.Head, maximumRank, new Button());
        }

        [Fact]
        public void StepsOutsideZeroToMaximumAreRefusedAndKeepTheRank()
        {
            Skill skill = NewSkill(1);

            // A refused step returns false and leaves CurrentRank unchanged, both below 0 and
            // above the maximum.
            Assert.False(skill.AdjustCurrentRank(Skill.UpdateRankType.Decrement));
            Assert.Equal(0, skill.CurrentRank);

            Assert.True(skill.AdjustCurrentRank(Skill.UpdateRankType.Increment));
            Assert.False(skill.AdjustCurrentRank(Skill.UpdateRankType.Increment));
            Assert.Equal(1, skill.CurrentRank);
        }

        [Fact]
        public void RankButtonIsBoldOnlyAtTheMaximum()
        {
            Skill skill = NewSkill(2);

            skill.AdjustCurrentRank(Skill.UpdateRankType.Increment);
            Assert.False(skill.RankButton.Font.Bold);
            skill.AdjustCurrentRank(Skill.UpdateRankType.Increment);
            Assert.True(skill.RankButton.Font.Bold);
            skill.AdjustCurrentRank(Skill.UpdateRankType.Increment);
            Assert.True(skill.RankButton.Font.Bold);
            skill.AdjustCurrentRank(Skill.UpdateRankType.Decrement);
            // Checks the whole style, not just Bold, so no other style is left on the button after
            // it drops below the maximum.
            Assert.Equal(FontStyle.Regular, skill.RankButton.Font.Style);
        }
    }
}
