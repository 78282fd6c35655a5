/*
 * Describes one prerequisite: a skill that must reach a given rank, optionally paired with Windows
 * Forms buttons and labels for the primary and sub skill views. The constructors each fill a
 * different subset of these six values and leave the rest null. Any code that reads the controls
 * must therefore allow for null.
 */
using System.Windows.Forms;

namespace EO3SkillCalculator.Class
{
    public class SkillPrereq
    {
        /// <summary>
        /// The skill whose rank is checked. Every parameterized constructor sets it, and it stays
        /// null after the parameterless one.
        /// </summary>
        private Skill _requiredSkill;
        /// <summary>
        /// Rank the required skill must reach. It stays zero when the parameterless constructor is
        /// used.
        /// </summary>
        private int _requiredRank;

        /// <summary>
        /// Controls for the primary view. The sub pair below is set only by the six-argument
        /// constructor.
        /// </summary>
        Button _rankButtonPrimary;
        Button _rankButtonSub;

        Label _requiredLabelPrimary;
        Label _requiredLabelSub;

        #region Accessors and Modifiers

        public Skill RequiredSkill
        { get { return _requiredSkill; } set { _requiredSkill = value; } }
        public int RequiredRank
        { get { return _requiredRank; } set { _requiredRank = value; } }
        public Button RankButtonPrimary
        { get { return _rankButtonPrimary; } set { _rankButtonPrimary = value; } }
        public Button RankButtonSub
        { get { return _rankButtonSub; } set { _rankButtonSub = value; } }
        public Label RequiredLabelPrimary
        { get { return _requiredLabelPrimary; } set { _requiredLabelPrimary = value; } }
        public Label RequiredLabelSub
        { get { return _requiredLabelSub; } set { _requiredLabelSub = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field at its default, so all six properties must be assigned through the
        /// setters before use.
        /// </summary>
        public SkillPrereq()
        { }

        /// <summary>
        /// Includes both primary and sub
        /// </summary>
        public SkillPrereq(Skill skill, int rank, Button buttonPrimary, Button buttonSub, Label labelPrimary, Label labelSub)
        {
            RequiredSkill = skill;
            RequiredRank = rank;
            RankButtonPrimary = buttonPrimary;
            RankButtonSub = buttonSub;
            RequiredLabelPrimary = labelPrimary;
            RequiredLabelSub = labelSub;
        }

        /// <summary>
        /// Primary Only Skill Prereq - Label
        /// </summary>
        public SkillPrereq(Skill requiredSkill, int requiredRank, Label labelPrimary)
        {
            // Only the skill, rank and primary label are set here, so both buttons and the sub
            // label stay null.
            RequiredSkill = requiredSkill;
            RequiredRank = requiredRank;
            RequiredLabelPrimary = labelPrimary;
        }

        /// <summary>
        /// Primary Only Skill Prereq - Label &amp; Button
        /// </summary>
        public SkillPrereq(Skill requiredSkill, int requiredRank, Button buttonPrimary, Label labelPrimary)
        {
            RequiredSkill = requiredSkill;
            RequiredRank = requiredRank;
            // Only the primary pair of controls is set, so both sub controls remain null.
            RankButtonPrimary = buttonPrimary;
            RequiredLabelPrimary = labelPrimary;
        }

        /// <summary>
        /// Primary Only Skill Prereq - No Label or Button
        /// </summary>
        public SkillPrereq(Skill requiredSkill, int requiredRank)
        {
            RequiredSkill = requiredSkill;
            RequiredRank = requiredRank;
            // These explicit nulls match the field defaults, and the sub controls are also left
            // null.
            RankButtonPrimary = null;
            RequiredLabelPrimary = null;
        }
        #endregion
    }
}
