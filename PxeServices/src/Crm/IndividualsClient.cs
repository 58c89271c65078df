/*
 * WCF proxy for individual search, import and creation. Every call goes straight to the ClientBase
 * channel with its arguments unchanged. This file's class attributes list ClassInterface before
 * ComDefaultInterface, which makes no difference to the COM surface.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Crm;
using PxeServices;

namespace PxeServices.Crm
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IIndividuals))]
	public class IndividualsClient : ClientBase<IIndividuals>, IIndividuals
	{
		internal IndividualsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public IndividualSearchResultList SimpleSearch(int entityID, string searchKey)
		{
			return Channel.SimpleSearch(entityID, searchKey);
		}

		public IndividualSearchResultList2 SimpleSearchExt(int entityID, string searchKey)
		{
			return Channel.SimpleSearchExt(entityID, searchKey);
		}

		public ContactImportList ImportContacts(int entityID, string searchKey)
		{
			return Channel.ImportContacts(entityID, searchKey);
		}

		/// <summary>
		/// relationship, parentProfileID and linkToProfile are sent exactly as given; no value is
		/// checked or defaulted before the call.
		/// </summary>
		public bool CreateNewIndividual(PxeServices.PxeSystem.Profile newIndividualProfile, String relationship, Int32 parentProfileID, Boolean linkToProfile)
		{
			return Channel.CreateNewIndividual(newIndividualProfile, relationship, parentProfileID, linkToProfile);
		}
	}
}
