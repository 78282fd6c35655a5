/*
 * Keeps one skill's rank state, bounded to 0 through MaximumRank, together with its prerequisite
 * list and the WinForms Button that displays it. The full constructor starts the rank at 0 and
 * gives an empty unlock list, and the AddSkillPrerequisites overloads then fill the prerequisite
 * array. AdjustCurrentRank moves the rank one step, calls the unlock or scrub step for dependent
 * skills when there are any, and then restyles the button. IsEligible reports whether every
 * prerequisite skill has reached its required rank.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EO3SkillCalculator.Class
{
    public partial class Skill : SkillSet
	{
	    #region Field declarations
	    private BodyParts _bodyPart;
        private SkillSet _owningSkillSet;
        private SkillUnlock[] _unlockableSkills;
	    private SkillPrereq[] _prerequisites;
	    private SkillRank[] _skillRanks;
        private bool _isUnlocked;
	    private string _name;
        private string _description;
        private string _type;
        private int _currentRank;
        private int _maximumRank;
	    private Button _rankButton;
	    #endregion

	    #region Properties
	    public BodyParts BodyPart { get { return _bodyPart; }
	        set { _bodyPart = value; }
	    }

        public SkillSet OwningSkillSet
	    {
	        get { return _owningSkillSet; }
	        set { _owningSkillSet = value; }
	    }

        public SkillUnlock[] UnlockableSkills
	    {
	        get { return _unlockableSkills; }
	        set { _unlockableSkills = value; }
	    }

        public SkillPrereq[] Prerequisites
	    {
	        get { return _prerequisites; }
	        set { _prerequisites = value; }
	    }

        public SkillRank[] SkillRanks
	    {
	        get { return _skillRanks; }
	        set { _skillRanks = value; }
	    }

        public bool IsUnlocked
	    {
	        get { return _isUnlocked; }
	        set { _isUnlocked = value; }
	    }

        public string Name
	    {
	        get { return _name; }
	        set { _name = value; }
	    }

        public string Description
	    {
	        get { return _description; }
	        set { _description = value; }
	    }

        public string Type
	    {
	        get { return _type; }
	        set { _type = value; }
	    }

        public int CurrentRank
	    {
	        get { return _currentRank; }
	        set { _currentRank = value; }
	    }

        public int MaximumRank
	    {
	        get { return _maximumRank; }
	        set { _maximumRank = value; }
	    }

        public Button RankButton
	    {
	        get { return _rankButton; }
	        set { _rankButton = value; }
	    }
	    #endregion

	    public Skill() { }

	    public Skill(string name, SkillClassType skillClass, string type, string description, 
            BodyParts bodyPart, int maximumRank, Button rankButtonPrimary)
	    {
	        Name = name;
	        ClassType = skillClass;
            Type = type;
            Description = description;
            BodyPart = bodyPart;
            // A new skill always starts unranked, so the first increment moves it to rank 1.
            CurrentRank = 0;
            MaximumRank = maximumRank;
            RankButton = rankButtonPrimary;
            // An empty array rather than null lets AdjustCurrentRank read UnlockableSkills.Length
            // without a null check.
            UnlockableSkills = new SkillUnlock[0];
        }



        /// <summary>
        /// A missing array is created with length 1, so only arrayElement 0 fits in that case. Any
        /// other index must already lie within an existing array, or the assignment throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void AddSkillPrerequisites(Skill skill, int rank, int arrayElement, Label labelPrimary)
	    {
	        if (Prerequisites == null)
	        {
	            Prerequisites = new SkillPrereq[1];
	        }

	        Prerequisites[arrayElement] = new SkillPrereq(skill, rank, labelPrimary);
	    }

        public void AddSkillPrerequisites(Skill skill, int rank, int arrayElement, Button buttonRankPrimary, Label labelPrimary)
        {
            if (Prerequisites == null)
            {
                Prerequisites = new SkillPrereq[1];
            }

            Prerequisites[arrayElement] = new SkillPrereq(skill, rank, buttonRankPrimary, labelPrimary);
        }

        public void AddSkillPrerequisites(Skill skill, int rank, int arrayElement)
	    {
	        if (Prerequisites == null)
	        {
	            Prerequisites = new SkillPrereq[1];
	        }
        
	        Prerequisites[arrayElement] = new SkillPrereq(skill, rank);
	    }

        /// <summary>
        /// The four arrays are parallel and read by the same index, so ranks, buttons and labels
        /// need at least skills.Length entries. An array that was already set is reused rather than
        /// resized.
        /// </summary>
        public void AddSkillPrerequisites(Skill[] skills, int[] ranks, Button[] primaryRankButtons, Label[] primaryPrerequisiteLabels)
        {
            if (Prerequisites == null)
            {
                Prerequisites = new SkillPrereq[skills.Length];
            }

            var i = 0;
            foreach (var skill in skills)
            {
                Prerequisites[i] = new SkillPrereq(skills[i], ranks[i], primaryRankButtons[i], primaryPrerequisiteLabels[i]);
                i++;
            }
        }

        /// <summary>
        /// Returns false only when a step would leave the range; the rank is then clamped, and
        /// neither the unlock nor the scrub step nor the font update runs. A rankChange value other
        /// than the two handled cases skips the switch but still restyles the button and returns
        /// true.
        /// </summary>
        public bool AdjustCurrentRank(UpdateRankType rankChange)
	    {
	        switch (rankChange)
	        {
	            case UpdateRankType.Increment:

                CurrentRank += 1; 
                // With MaximumRank 5 and CurrentRank 5, an increment gives 6, which is clamped
                // back to 5 and reported as false.
                if (CurrentRank > MaximumRank)
                {
                    CurrentRank = MaximumRank;
                    return false;
                }

	            // The dependent-skill step only runs after a real rank change, since the clamping
	            // branch has already returned.
	            if (UnlockableSkills.Length > 0)
	            {
	                UnlockEligibleSkills();
	            }
                break;

	            case UpdateRankType.Decrement:

                CurrentRank -= 1; 
                // A decrement at rank 0 gives -1, which is reset to 0 and reported as false.
                if (CurrentRank < 0)
                {
                    CurrentRank = 0;
                    return false;
                }

	            if (UnlockableSkills.Length > 0)
	            {
	                ScrubIneligibleSkills();
	            }
                break;
	        }

	        // This runs after every successful step, so the button goes bold on reaching
	        // MaximumRank and back to regular on leaving it.
	        UpdateRankButtonFontStyle();
	        return true;
	    }

        /// <summary>
        /// Each call builds a new Font from the button's current font with the chosen style, even
        /// when the style is unchanged.
        /// </summary>
        public void UpdateRankButtonFontStyle()
        {
            Font replacedFont = RankButton.Font;
            
            //bold if max level
            if (CurrentRank == MaximumRank)
            {
                RankButton.Font = new Font(RankButton.Font, FontStyle.Bold);
            }
            else
            {
                RankButton.Font = new Font(RankButton.Font, FontStyle.Regular);
            }

            // The replaced font is disposed, unless the button had it from its parent or the default.
            if (replacedFont != (RankButton.Parent == null ? Control.DefaultFont : RankButton.Parent.Font))
            {
                replacedFont.Dispose();
            }
        }

	    /// <summary>
	    /// The button's enabled state mirrors the unlocked flag, so a locked skill cannot be ranked
	    /// through its button.
	    /// </summary>
	    private void SetUnlocked(bool isUnlocked)
        {
            IsUnlocked = isUnlocked;
            RankButton.Enabled = isUnlocked;
            
            if (isUnlocked)
            {
                // On unlock, the rank is read back from the button's text rather than reset, so
                // the displayed value becomes the current rank.
                CurrentRank = ToInt(RankButton.Text);

            }

            if (!isUnlocked)
            {
                CurrentRank = 0;
            }
        }

        /// <summary>
        /// Prerequisites must be non-null here, since foreach over a null array throws. An empty
        /// array gives true.
        /// </summary>
        public bool IsEligible()
        {
            foreach (var prereq in Prerequisites)
            {
                if (prereq.RequiredSkill.CurrentRank >= prereq.RequiredRank)
                {
                    continue;
                }
                // One unmet prerequisite is enough: a required rank of 3 against a current rank of
                // 2 returns false at once, without checking the rest.
                return false;
            }
            return true;
        }
    }
}
