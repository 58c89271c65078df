/*
 * Plain data shapes for the CRM side: notes, client, prospect, contact and individual search hits,
 * client summaries with their policies, contact import records, associated emails and
 * appointments. None has behaviour, and each list type is just a named List<T> of its element
 * class. Unset members keep their defaults: null strings and objects, 0 ints, false bools and
 * DateTime.MinValue dates.
 */
using System;
using System.Collections.Generic;

namespace PxeServices.Crm
{
    public class Note
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public int Assigned { get; set; }
    }

    /// <summary>
    /// AllowAutoAdd is a bool here, while Profile in PxeServices.PxeSystem carries an int of the
    /// same name.
    /// </summary>
    public class ClientEmailSearchResult
    {
        public int ProfileId { get; set; }
        public string ClientName { get; set; }
        public string ProfileClassType { get; set; }
        public bool AllowAutoAdd { get; set; }
    }

    public class ClientEmailSearchResultList : List<ClientEmailSearchResult> { }

    public class SummaryAddress
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string City { get; set; }
        public string StateCd { get; set; }
        public string PostalCode { get; set; }
    }

    /// <summary>
    /// Shared base: ClientSummary and ProspectSummary both get ProfileID and Name from it, and
    /// derived classes reach the nested type as Policy or ClientSummaryBase.Policy.
    /// </summary>
    public class ClientSummaryBase
    {
        public class Policy
        {
            public int PolicyID { get; set; }
            public string PolicyNo { get; set; }
            public string Status { get; set; }
            public string LOBCd { get; set; }
            public string ProducerName { get; set; }
        }

        public int ProfileID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Adds contact details and policies; Address and Policies stay null unless set, so readers
    /// must check them before use.
    /// </summary>
    public class ClientSummary : ClientSummaryBase
    {
        public string Phone { get; set; }
        public SummaryAddress Address { get; set; }
        public List<Policy> Policies { get; set; }
    }

    /// <summary>
    /// Declares no members of its own, so it has exactly the shape of ClientSummary; only the type
    /// differs.
    /// </summary>
    public class ClientSummaryWithDocTree : ClientSummary { }

    /// <summary>
    /// Only ProfileID and Name from the base: no phone, address or policies.
    /// </summary>
    public class ProspectSummary : ClientSummaryBase { }

    /// <summary>
    /// Address, City, State and ZipCode are flat strings here, unlike the SummaryAddress object
    /// that ClientSummary uses.
    /// </summary>
    public class ClientSearchResult2
    {
        public int ProfileId { get; set; }
        public string SortName { get; set; }
        public string ClientName { get; set; }
        public string ClientId { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string ClientType { get; set; }
        public string Status { get; set; }
    }

    public class ClientSearchResultList2 : List<ClientSearchResult2> { }

    public class ProspectSearchResult
    {
        public int ProfileId { get; set; }
        public string ProspectName { get; set; }
    }

    public class ProspectSearchResultList : List<ProspectSearchResult> { }

    public class ContactSearchResult2
    {
        public int ProfileId { get; set; }
        public string SortName { get; set; }
        public string ContactName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string ContactId { get; set; }
        public string ContactType { get; set; }
    }

    public class ContactSearchResultList2 : List<ContactSearchResult2> { }

    public class IndividualSearchResult2
    {
        public int ProfileId { get; set; }
        public string SortName { get; set; }
        public string IndividualName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string IndividualCode { get; set; }
    }

    public class IndividualSearchResultList2 : List<IndividualSearchResult2> { }

    /// <summary>
    /// Holds up to three email addresses and four phone-type strings per profile, each null when
    /// absent; it has no address members, and nothing in these types links it to
    /// ContactImportAddress.
    /// </summary>
    public class ContactImport
    {
        public int ProfileId { get; set; }
        public string FullName { get; set; }
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Email3 { get; set; }
        public string BuisnessPhone { get; set; }
        public string PrimaryPhone { get; set; }
        public string Fax { get; set; }
        public string MobilePhone { get; set; }
    }

    public class ContactImportList : List<ContactImport> { }

    public class ContactImportAddress
    {
        /// <summary>
        /// Type is a bare int code; nothing in these types maps it to names.
        /// </summary>
        public int Type { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string State { get; set; }
    }

    public class ClientAssociatedEmail
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

    public class ClientAssociatedEmailList : List<ClientAssociatedEmail> { }

    /// <summary>
    /// Every field but EndDt is an int code; EndDt is not nullable, so an unset end shows as
    /// DateTime.MinValue.
    /// </summary>
    public class AppointmentRecurrence
    {
        public int PatternCde { get; set; }
        public int DayFlags { get; set; }
        public int Every { get; set; }
        public int DayNo { get; set; }
        public int IterationCde { get; set; }
        public int IntervalCde { get; set; }
        public int MonthNo { get; set; }
        public DateTime EndDt { get; set; }
    }

    /// <summary>
    /// Recurrence is a separate object that stays null unless set; nothing in this type ties it to
    /// ReocurringInd, so the two are set independently.
    /// </summary>
    public class Appointment
    {
        public int AppointmentId { get; set; }
        public string Description { get; set; }
        public bool Deleted { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// StartDt, EndDt and Duration are stored separately; no member derives one from the
        /// others.
        /// </summary>
        public DateTime StartDt { get; set; }
        public DateTime EndDt { get; set; }
        public bool AllDayInd { get; set; }
        public string Location { get; set; }
        public int Duration { get; set; }
        public int ReminderCde { get; set; }
        public int ReminderValue { get; set; }
        public bool ReocurringInd { get; set; }
        public AppointmentRecurrence Recurrence { get; set; }
    }

    public class AppointmentList : List<Appointment> { }
}
