using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    // One row of the ID card list: a card from the API, a card the member added (kept in memory), or the add button.
    // Passed to the full view as JSON (IDCardFullViewActivity "IdCardItem").
    public class IDCardListItem
    {
        public IdCardItemType Type { get; set; }

        public IdCard IdCard { get; set; }

        public bool isFrontSelected { get; set; }

        public IDCardListItem(IdCardItemType type)
        {
            Type = type;
        }

        [JsonConstructor]
        public IDCardListItem(IdCardItemType type, IdCard idCard)
        {
            Type = type;
            IdCard = idCard;
        }
    }
}
