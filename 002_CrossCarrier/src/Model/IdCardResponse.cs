/*
 * JSON models for an ID card response: a root object holds one response group per card type, and
 * each group holds its cards. After deserialization, calling SetCardTypeInIdCards on the root
 * copies each group's type down into its cards. GetIdCardResponseObjectWithPlanType then picks one
 * group by type.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using CrossCarrier.Enums;

namespace CrossCarrier.Model
{
    public class IdCardResponseObject
    {
        [JsonProperty(PropertyName = "cardType")]
        public string CardType { get; set; }

        [JsonProperty(PropertyName = "identicalCard")]
        public bool IdenticalCard { get; set; }

        [JsonProperty(PropertyName = "multipleCard")]
        public bool MultipleCard { get; set; }

        [JsonProperty(PropertyName = "idCards")]
        public List<IdCard> IdCards { get; set; }

        public IdCardResponseObject()
        {
        }

        public IdCardResponseObject(string inPlanType, bool inIdenticalCard, bool inMultipleCard, List<IdCard> inIdCards)
        {
            CardType = inPlanType;
            IdenticalCard = inIdenticalCard;
            MultipleCard = inMultipleCard;
            IdCards = inIdCards;
        }

        /// <summary>
        /// Overwrites every card's CardType with this group's value, so IdCard's action-name lookup
        /// sees the group type; IdCards must be non-null.
        /// </summary>
        public void SetCardTypeInIdCards()
        {
            foreach (var card in IdCards)
            {
                card.CardType = CardType;
            }
        }

    }

    public class IdCardRootObject
    {
        [JsonProperty(PropertyName = "idCardResponse")]
        public List<IdCardResponseObject> IdCardResponse { get; set; }

        public IdCardRootObject(List<IdCardResponseObject> inIdCardResponse)
        {
            IdCardResponse = inIdCardResponse;
        }

        public IdCardRootObject()
        {
        }

        /// <summary>
        /// Compares case-insensitively through ToLower, so "dental" matches "Dental", and returns
        /// the first match or null when none matches; IdCardResponse must be set and every group
        /// needs a non-null CardType.
        /// </summary>
        public IdCardResponseObject GetIdCardResponseObjectWithPlanType(string idCardPlanType)
        {
            IdCardResponseObject responseObject = null;

            foreach (var cardResponse in IdCardResponse)
            {
                if (cardResponse.CardType.ToLower() == idCardPlanType.ToLower())
                {
                    responseObject = cardResponse;
                    break;
                }
            }

            return responseObject;
        }

        /// <summary>
        /// Walks every group in turn; repeating the call gives the same result because it only
        /// overwrites values.
        /// </summary>
        public void SetCardTypeInIdCards()
        {
            foreach (var cardResponse in IdCardResponse)
            {
                cardResponse.SetCardTypeInIdCards();
            }
        }
    }

    public class IdCardImageResponse
    {
        [JsonProperty(PropertyName = "idCards")]
        public List<IdCard> IdCardList { get; set; }

        public IdCardImageResponse()
        {  }

        public IdCardImageResponse(List<IdCard> inIdCards)
        {
            IdCardList = inIdCards;
        }
    }
}
