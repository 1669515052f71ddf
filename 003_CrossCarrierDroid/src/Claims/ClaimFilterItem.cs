/*
 * Holds one row of the claims filter list: either a group header or a selectable option, tagged
 * with one of the GROUP_ constants so rows can be grouped by kind.
 */
using CrossCarrier.Model;

namespace CrossCarrier.Droid.Claims
{
    public class ClaimFilterItem
    {
        public const int GROUP_ALL = 0;
        public const int GROUP_MEMBER_NAMES = 1;
        public const int GROUP_LOCATION = 2;
        public const int GROUP_CLAIM_TYPE = 3;
        public const int GROUP_MANAGED = 4;
        public const int GROUP_DATE_RANGE = 5;

        public string Name { get; set; }
        public bool IsHeader { get; set; }
        public int GroupType { get; set; }
        public bool IsSelected { get; set; }


        public ClaimFilterItem()
        {
        }
    }
}
