/*
 * WCF proxy for contact search, import and creation. Each call forwards its arguments unchanged
 * over the ClientBase channel. The searches take the same (entityID, searchKey) pair as the client
 * and individual proxies but return contact-specific list types, while ImportContacts shares
 * ContactImportList with them.
 */
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Crm;
using PxeServices;

namespace PxeServices.Crm
{
	[ComDefaultInterface(typeof(IContacts))]
	[ClassInterface(ClassInterfaceType.None)]
	public class ContactsClient : ClientBase<IContacts>, IContacts
	{
		/// <summary>
		/// Internal; created and configured only by TorveRio.
		/// </summary>
		internal ContactsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public ContactSearchResultList SimpleSearch(int entityID, string searchKey)
		{
			return Channel.SimpleSearch(entityID, searchKey);
		}

		public ContactSearchResultList2 SimpleSearchExt(int entityID, string searchKey)
		{
			return Channel.SimpleSearchExt(entityID, searchKey);
		}

		public ContactImportList ImportContacts(int entityID, string searchKey)
		{
			return Channel.ImportContacts(entityID, searchKey);
		}

		public bool CreateNewContact(PxeServices.PxeSystem.Profile newContactProfile)
		{
			return Channel.CreateNewContact(newContactProfile);
		}
	}
}
