/*
 * Holds one rank of a skill as text: a description split around a value, plus a TP cost. It turns
 * these into a two-column ListView row. It derives from SkillSet, though nothing here uses the
 * inherited members. Constructors that take no TP cost fill it from the DefaultNoTPValue resource.
 */
using System.Windows.Forms;

namespace EO3SkillCalculator.Class
{
    public class SkillRank : SkillSet
    {
        #region Variables
        string _rankDescription;
        string _rankDescriptionEnd;

        /// <summary>
        /// Kept as a string so it can be spliced straight between the two description parts.
        /// </summary>
        string _rankValue;

        string _rankTPCost;
        #endregion

        #region Accessors and Modifiers
        public string RankDescription
        { get { return _rankDescription; } set { _rankDescription = value; } }
        public string RankDescriptionEnd
        { get { return _rankDescriptionEnd; } set { _rankDescriptionEnd = value; } }

        public string RankValue
        { get { return _rankValue; } set { _rankValue = value; } }

        public string RankTPCost
        { get { return _rankTPCost; } set { _rankTPCost = value; } }
        #endregion

        #region Constructors
        public SkillRank()
        { }

        public SkillRank(string rankDescriptionStart, string rankValue, string rankDescriptionEnd)
        {
            RankDescription = rankDescriptionStart;
            RankDescriptionEnd = rankDescriptionEnd;
            RankValue = rankValue;
            // No cost is given, so the resource default fills the TP column.
            RankTPCost = Properties.Resources.DefaultNoTPValue;
        }

        public SkillRank(string rankDescriptionStart, string rankValue, string rankDescriptionEnd, string rankTPCost)
        {
            RankDescription = rankDescriptionStart;
            RankDescriptionEnd = rankDescriptionEnd;

            RankValue = rankValue;

            RankTPCost = rankTPCost;
        }

        public SkillRank(string rankDescription, string rankTPCost)
        {
            RankDescription = rankDescription;
            // Empty strings rather than null, so the concatenation in ConvertToListViewItem yields
            // just the description.
            RankDescriptionEnd = "";

            RankValue = "";
            RankTPCost = rankTPCost;
        }

        public SkillRank(string rankDescription)
        {
            RankDescription = rankDescription;
            RankDescriptionEnd = "";

            RankValue = "";
            RankTPCost = Properties.Resources.DefaultNoTPValue;
        }
        #endregion

        #region Functions
        public ListViewItem ConvertToListViewItem()
        {
            // The first element becomes the item text and the second its subitem. For example,
            // start "ATK +", value "10", end "%" and cost "3" give item text "ATK +10%" with "3"
            // in the cost column. RankValue is dereferenced, and the parameterless constructor
            // leaves it null, so it must be set before this call.
            string[] rankString = new string[] { _rankDescription + RankValue.ToString() + RankDescriptionEnd, RankTPCost };
            return new ListViewItem(rankString);
        }
        #endregion
    }
}
