/*
 * WCF proxy for looking up and creating client profiles. Each method passes its arguments
 * unchanged to the operation of the same name on the ClientBase channel and returns the server's
 * result. Transport or service faults therefore reach the caller as exceptions and can leave this
 * proxy faulted. The channel opens on the first call. With ClassInterfaceType.None, COM callers
 * see the class only through IClients.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Crm;
using PxeServices;

namespace PxeServices.Crm
{
	[ComDefaultInterface(typeof(IClients))]
	[ClassInterface(ClassInterfaceType.None)]
	public class ClientsClient : ClientBase<IClients>, IClients
	{
		/// <summary>
		/// Internal: TorveRio builds it and adds credentials, the session header behavior and the
		/// Faulted handler before the first call.
		/// </summary>
		internal ClientsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public GetProfileSummaryResponse GetProfileSummary(int entityID, int profileID, string profileClassType)
		{
			return Channel.GetProfileSummary(entityID, profileID, profileClassType);
		}

		public ClientSearchResultList SimpleSearch(int entityID, string searchKey)
		{
			return Channel.SimpleSearch(entityID, searchKey);
		}

		/// <summary>
		/// Takes the same arguments as SimpleSearch but returns the separate
		/// ClientSearchResultList2 type.
		/// </summary>
		public ClientSearchResultList2 SimpleSearchExt(int entityID, string searchKey)
		{
			return Channel.SimpleSearchExt(entityID, searchKey);
		}

		public ProspectSearchResultList SimpleProspectSearchExt(int entityID, string searchKey)
		{
			return Channel.SimpleProspectSearchExt(entityID, searchKey);
		}

		public ContactImportList ImportContacts(int entityID, string searchKey)
		{
			return Channel.ImportContacts(entityID, searchKey);
		}

        public ClientEmailSearchResultList EmailSearch(int entityID, string searchKey)
		{
            return Channel.EmailSearch(entityID, searchKey);
		}

		/// <summary>
		/// Returns the same list type as EmailSearch but is keyed by a profile ID and type instead
		/// of a search string.
		/// </summary>
		public ClientEmailSearchResultList ProfileSearch(int entityID, int profileID, string profileType)
        {
            return this.Channel.ProfileSearch(entityID, profileID, profileType);
        }

        /// <summary>
        /// The only call here without an entityID; the profile ID alone is sent, and the result
        /// comes back as a plain List.
        /// </summary>
        public List<ContactImportAddress> GetClientAddresses(int profileID)
		{
			return Channel.GetClientAddresses(profileID);
		}

		/// <summary>
		/// This getter and the ones after it through GetAssociatedEmailAddresses all take the same
		/// (entityID, profileID) pair and return one typed list or summary.
		/// </summary>
		public ClientSummary GetClientSummary(int entityID, int profileID)
		{
			return Channel.GetClientSummary(entityID, profileID);
		}

		public ClientIndividualList GetClientIndividuals(int entityID, int profileID)
		{
			return Channel.GetClientIndividuals(entityID, profileID);
		}

		public ClientPolicyList GetClientPolicies(int entityID, int profileID)
		{
			return Channel.GetClientPolicies(entityID, profileID);
		}

		public ClientClaimList GetClientClaims(int entityID, int profileID)
		{
			return Channel.GetClientClaims(entityID, profileID);
		}

		public ClientNoteList GetClientNotes(int entityID, int profileID)
		{
			return Channel.GetClientNotes(entityID, profileID);
		}

		public ClientDocumentList GetClientDocuments(int entityID, int profileID)
		{
			return Channel.GetClientDocuments(entityID, profileID);
		}

		public ClientCommentList GetClientComments(int entityID, int profileID)
		{
			return Channel.GetClientComments(entityID, profileID);
		}

		public ClientUniqueDatumList GetClientUniqueData(int entityID, int profileID)
		{
			return Channel.GetClientUniqueData(entityID, profileID);
		}

		public ClientCertificateList GetClientCertificates(int entityID, int profileID)
		{
			return Channel.GetClientCertificates(entityID, profileID);
		}

		public ClientSummaryWithDocTree GetClientSummaryWithDocTree(int entityID, int profileID)
		{
			return Channel.GetClientSummaryWithDocTree(entityID, profileID);
		}

		public ProspectSummary GetProspectSummaryWithTree(int entityID, int profileID)
		{
			return Channel.GetProspectSummaryWithTree(entityID, profileID);
		}

		public ClientAssociatedEmailList GetAssociatedEmailAddresses(int entityID, int profileID)
		{
			return Channel.GetAssociatedEmailAddresses(entityID, profileID);
		}

		/// <summary>
		/// Takes the PxeSystem Profile type, the same type the contact and individual proxies use
		/// for their create calls, and returns the server's bool unchanged.
		/// </summary>
		public bool CreateNewClient(PxeServices.PxeSystem.Profile newClientProfile)
		{
			return Channel.CreateNewClient(newClientProfile);
		}
	}
}
