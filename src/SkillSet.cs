namespace EO3SkillCalculator.Class
{
    /// <summary>
    /// One character class's skill array, plus whether it is taken as the main class, the sub class
    /// or neither.
    /// </summary>
    public class SkillSet
    {
        public enum SkillClassType { Common, Prince, Ninja, Buccaneer, Hoplite, Monk, Gladiator, Zodiac, Arbalist, Wildling, Farmer, Shogun, Yggdroid };

        SkillClassType _classType;
        Skill[] _classSkills;

        /// <summary>
        /// SetAsPrimary, SetAsSub and Unset keep at most one of these two flags true. Setting the
        /// properties directly does not keep that rule.
        /// </summary>
        bool _isPrimary;
        bool _isSub;

        #region Accessors and Modifiers

        public SkillClassType ClassType
        { get { return _classType; } set { _classType = value; } }
        public Skill[] ClassSkills
        { get { return _classSkills; } set { _classSkills = value; } }
        public bool IsPrimary
        { get { return _isPrimary; } set { _isPrimary = value; } }
        public bool IsSub
        { get { return _isSub; } set { _isSub = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SkillSet()
        { }
        /// <summary>
        /// Allows setting the size of the skills array
        /// </summary>
        /// <param name="skillCount">Number of skills the skillset can hold</param>
        public SkillSet(int skillCount)
        {
            // Every slot starts null. CalculateSkillPoints reads IsUnlocked on each slot, so all
            // slots must be filled before totalling.
            ClassSkills = new Skill[skillCount];
        }
        /// <summary>
        /// Allows passing an already built skills array
        /// </summary>
        /// <param name="skills">An already built skills array</param>
        public SkillSet(Skill[] skills)
        {
            // The array is stored by reference, so the caller's later changes to it show up in
            // this set.
            ClassSkills = skills;
        }
        #endregion

        #region Functions
        public void AddSkillToSet(int arrayLocation, Skill skill)
        {
            ClassSkills[arrayLocation] = skill;
        }

        /// <summary>
        /// Sums CurrentRank over unlocked skills only. Unlocked ranks 3 and 5 with a locked rank 2
        /// give 8. An empty array gives 0.
        /// </summary>
        public int CalculateSkillPoints()
        {
            int skillPoints = 0;
            foreach (Skill s in ClassSkills)
            {
                if (s.IsUnlocked)
                {
                    skillPoints = skillPoints + s.CurrentRank;
                }
            }
            return skillPoints;
        }

        public int CalculateSkillPoints(string test)
        {
            int skillPoints = 0;
            foreach (Skill s in ClassSkills)
            {
                if (s.IsUnlocked)
                {
                    skillPoints = skillPoints + s.CurrentRank;
                }
            }
            return skillPoints;
        }

        #region Skillset status functions
        /// <summary>
        /// Sets this skillset as a primary skillset...
        /// </summary>
        public void SetAsPrimary()
        { IsPrimary = true; IsSub = false; }
        
        /// <summary>
        /// Sets this skillset as a subskillset...
        /// </summary>
        public void SetAsSub()
        { IsPrimary = false; IsSub = true; }
        
        /// <summary>
        /// Sets this skillset as level 0
        /// </summary>
        public void Unset()
        { IsPrimary = false; IsSub = false; }
        #endregion
        #endregion
    }
}
