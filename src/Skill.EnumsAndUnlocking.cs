/*
 * Defines enums for body part, rank update direction and skill use type, and walks a tree of
 * skills that unlock further skills. ScrubIneligibleSkills and UnlockEligibleSkills each recurse
 * through UnlockableSkills, where every entry pairs a child skill with a rank threshold and a
 * prerequisite label. The label's colour shows whether this skill's CurrentRank meets that
 * threshold. Helpers parse rank strings, give an uppercase display name and look up ranks by
 * 1-based number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EO3SkillCalculator.Class
{
    public partial class Skill : SkillSet
    {
        public enum BodyParts
        {
            Arms = 0,
            Head = 1,
            Legs = 2,
            None = 3
        }

        public enum UpdateRankType
        {
            Decrement = 0,
            Increment = 1
        }

        public enum SkillUseType
        {
            ClassSkill = 0,
            HealingSkill = 1,
            MasterySkill = 2,
            PassiveSkill = 3,
            SearchSkill = 4,
            ShieldSkill = 5,
            SpearSkill = 6,
            SpecialSkill = 7,
            StatIncrease = 8,
            SupportSkill = 9
        }

        public void ScrubIneligibleSkills()
        {
            foreach (SkillUnlock unlockableSkill in UnlockableSkills)
            {
                // A child is locked when this skill's rank falls short of the threshold or this
                // skill is itself locked; for example, RanksRequired 3 with CurrentRank 2 locks
                // it.
                if (CurrentRank < unlockableSkill.RanksRequired || !IsUnlocked)
                {
                    unlockableSkill.LabelPrerequisite.BackColor = Color.Transparent;
                    unlockableSkill.Skill.SetUnlocked(false);
                }

                // Recursion runs for every child, so descendants are rechecked after their
                // parent's state changes.
                unlockableSkill.Skill.ScrubIneligibleSkills();
            }
        }

        public void UnlockEligibleSkills()
        {
            foreach (SkillUnlock unlockableSkill in UnlockableSkills)
            {
                if (CurrentRank >= unlockableSkill.RanksRequired)
                {
                    unlockableSkill.LabelPrerequisite.BackColor = Color.LimeGreen;

                    // Reaching the threshold only turns the label green; unlocking also needs the
                    // child's own IsEligible check.
                    if (unlockableSkill.Skill.IsEligible())
                    {
                        unlockableSkill.Skill.SetUnlocked(true);
                    }
                }

                unlockableSkill.Skill.UnlockEligibleSkills();
            }
        }

        private int ToInt(string stringValue)
        {
            // Only the exact strings "0" to "10" map to their values; anything else, such as "11",
            // " 5" or null, returns 0.
            switch (stringValue)
            {
                case "0":
                    return 0;
                case "1":
                    return 1;
                case "2":
                    return 2;
                case "3":
                    return 3;
                case "4":
                    return 4;
                case "5":
                    return 5;
                case "6":
                    return 6;
                case "7":
                    return 7;
                case "8":
                    return 8;
                case "9":
                    return 9;
                case "10":
                    return 10;
                default:
                    return 0;
            }
        }

        public override string ToString()
        {
            return Name.ToUpper();
        }

        public SkillRank GetRank(int rank)
        {
            // Callers pass 1-based ranks, so rank 1 reads SkillRanks[0].
            rank--;
            return SkillRanks[rank];
        }

        private void Unlock()
        {
            IsUnlocked = true;
            RankButton.Enabled = true;
        }
    }
}
