/*
 * Carries the outcome of a login as one of two XML-mapped payloads: a user profile on success or
 * an error list. Each constructor sets only its own property, so the other stays null, and callers
 * tell success from failure by checking which one is set. The nested UserInfo and ErrorResponse
 * carry their own XmlRoot names, userInfo and response, so each can be deserialized on its own
 * before being wrapped.
 */
using System.Xml.Serialization;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    public class DorlezoLoginResponse
    {
        public DorlezoLoginResponse(UserInfo user)
        {
            User = user;
        }

        public DorlezoLoginResponse(ErrorResponse error)
        {
            Error = error;
        }

        public UserInfo User { get; }
        public ErrorResponse Error { get; }

        [XmlRoot("userInfo")]
        public class UserInfo
        {
            [XmlElement("memberInfo")]
            public MemberInfo Member { get; set; }
            [XmlElement("genInfo")]
            public GeneralInfo General { get; set; }
            /// <summary>
            /// Menus come from menu elements inside userPref, and IdCards from card elements inside
            /// temporaryIDCards. XmlArray maps each wrapper element to one array.
            /// </summary>
            [XmlArray("userPref"), XmlArrayItem("menu")]
            public string[] Menus { get; set; }
            [XmlArray("temporaryIDCards"), XmlArrayItem("card")]
            public IdCard[] IdCards { get; set; }

            public class MemberInfo
            {
                [XmlElement("fname")]
                public string FirstName { get; set; }

                [XmlElement("lname")]
                public string LastName { get; set; }

                [XmlElement("gender")]
                public string Gender { get; set; }

                [XmlElement("dob")]
                public string DateOfBirth { get; set; }

                [XmlElement("memberid")]
                public string MemberId { get; set; }

                [XmlElement("depSeqNum")]
                public string DependentSequenceNumber { get; set; }

                [XmlElement("memberMigrationIndicator")]
                public string MemberMigrationIndicator { get; set; }

                [XmlElement("memberMigrationDate")]
                public string MemberMigrationDate { get; set; }
            }

            public class GeneralInfo
            {
                [XmlElement("nurseLinePhone")]
                public string NurseLinePhone { get; set; }
            }

            public class IdCard
            {
                [XmlElement("name")]
                public string Name { get; set; }

                [XmlElement("birth")]
                public string Birth { get; set; }

                [XmlElement("printId")]
                public string PrintId { get; set; }

                [XmlElement("url")]
                public string Url { get; set; }
            }
        }

        /// <summary>
        /// The errors reuse DorlezoError, whose XmlElement names errorCode and errorText match the
        /// child elements of each error.
        /// </summary>
        [XmlRoot("response")]
        public class ErrorResponse
        {
            [XmlArray("errors"), XmlArrayItem("error")]
            public DorlezoError[] Errors { get; set; }
        }
    }
}
