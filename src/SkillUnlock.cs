using System.Windows.Forms;

namespace EO3SkillCalculator.Class
{
    /// <summary>
    /// The reverse of SkillPrereq: held by the required skill, it names the skill that its rank
    /// unlocks, the ranks needed and the label that shows this requirement.
    /// </summary>
    public class SkillUnlock
    {
        private Skill _skill;
        private int _ranksRequired;
        private Label _labelPrerequisite;

        #region Accessors and Modifiers
        public Skill Skill
        { get { return _skill; } set { _skill = value; } }
        public int RanksRequired
        { get { return _ranksRequired; } set { _ranksRequired = value; } }
        public Label LabelPrerequisite
        { get { return _labelPrerequisite; } set { _labelPrerequisite = value; } }
        #endregion

        #region Constructors
        public SkillUnlock(Skill skill, int ranksRequired, Label labelPrerequisite)
        {
            Skill = skill;
            RanksRequired = ranksRequired;
            LabelPrerequisite = labelPrerequisite;
        }
        #endregion
    }
}
