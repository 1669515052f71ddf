/*
 * Builds the Dorlezo contact-us menu in memory and returns it as an already completed task, with
 * no network call. The list holds a header entry followed by four contact options in a fixed
 * order. The only value taken from outside the method is the current shared configuration user's
 * nurse line phone number.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Threading;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Enums;

namespace CrossCarrier.Services.Dorlezo
{
    /// <summary>
    /// Implements IContactUsService from static entries, and each call builds a new list, so a
    /// caller that changes the result does not affect later calls.
    /// </summary>
    public class DorlezoContactUsConfigurationService : IContactUsService
    {
        /// <summary>
        /// The method is not marked async, so anything thrown while building the list, such as a
        /// failed cast below, escapes from this call directly rather than through the returned
        /// task.
        /// </summary>
        public Task<ServiceResponse<List<ContactUsConfiguration>>> GetContactUsConfiguration(ConfigurationMode type, CancellationToken cToken)
        {
            // The shared user must be a DorlezoConfigurationUser, or this explicit cast throws
            // InvalidCastException; a null user fails on the next line instead.
            DorlezoConfigurationUser user = (DorlezoConfigurationUser) Configuration.SharedConfiguration.User;
            // This value goes unchanged into the Nurseline entry's PhoneNumber, and no formatting
            // is applied here.
            var nurselineNumber = user.NurseLinePhoneNumber;

            // Unused text fields are filled with String.Empty rather than left null. Only Call Me
            // Now carries hours (8:00:00AM to 6:00:00PM ET, Monday - Friday). The three call
            // options share ContactType Easyconnect, while Application Support is direct and has a
            // fixed number.
            return Task.FromResult(new ServiceResponse<List<ContactUsConfiguration>>(new List<ContactUsConfiguration>{
                new ContactUsConfiguration
                {
                    // This header entry is the only one with a HeaderTitle, and its ContactType is
                    // empty.
                    Name = "DisplayHeader",
                    DisplayName = "If you have a question, we can help.",
                    HeaderTitle = "How would you like to contact us?",
                    startTime = String.Empty,
                    endTime = String.Empty,
                    timeZone = String.Empty,
                    daysOfOperation = String.Empty,
                    PhoneNumber = String.Empty,
                    ContactType = String.Empty
                },
                new ContactUsConfiguration
                {
                    Name = "EasyConnect",
                    DisplayName = "Call Me Now",
                    HeaderTitle = String.Empty,
                    startTime = "8:00:00AM",
                    endTime = "6:00:00PM",
                    timeZone = "ET",
                    daysOfOperation = "Monday - Friday",
                    PhoneNumber = String.Empty,
                    ContactType = "Easyconnect"
                },
                new ContactUsConfiguration
                {
                    Name = "EasyConnectScheduleCall",
                    DisplayName = "Call Me Later",
                    HeaderTitle = String.Empty,
                    startTime = String.Empty,
                    endTime = String.Empty,
                    timeZone = String.Empty,
                    daysOfOperation = String.Empty,
                    PhoneNumber = String.Empty,
                    ContactType = "Easyconnect"
                },
                new ContactUsConfiguration
                {
                    Name = "Nurseline",
                    DisplayName = "Talk With a Nurse",
                    HeaderTitle = String.Empty,
                    startTime = String.Empty,
                    endTime = String.Empty,
                    timeZone = String.Empty,
                    daysOfOperation = String.Empty,
                    PhoneNumber = nurselineNumber,
                    ContactType = "Easyconnect"
                },
                new ContactUsConfiguration
                {
                    Name = "ApplicationSupport",
                    DisplayName = "Application Support",
                    HeaderTitle = String.Empty,
                    startTime = String.Empty,
                    endTime = String.Empty,
                    timeZone = string.Empty,
                    daysOfOperation = String.Empty,
                    PhoneNumber = "800-555-0199",
                    ContactType = "direct"
                }
            }));
        }
    }
}
