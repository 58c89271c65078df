/*
 * One policy search hit and its list type; ClientProfileID links each hit to its client's profile.
 */
using System;
using System.Collections.Generic;

namespace PxeServices.Insurance
{
    public class PolicySearchResult
    {
        public int PolicyID { get; set; }
        public int ClientProfileID { get; set; }
        public string ClientName { get; set; }
        public string PolicyNo { get; set; }
        public string LOBCd { get; set; }
        /// <summary>
        /// Not nullable: a missing date reads as DateTime.MinValue.
        /// </summary>
        public DateTime EffDt { get; set; }
        public DateTime ExpDt { get; set; }
        public string PolicyStatus { get; set; }
    }

    public class PolicySearchResultList : List<PolicySearchResult> { }
}
