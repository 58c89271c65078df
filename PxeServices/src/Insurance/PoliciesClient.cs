/*
 * WCF proxy for policy search, policy fetch by version ID and code-list lookup. Each call forwards
 * to the ClientBase channel unchanged.
 */
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Insurance;
using PxeServices;

namespace PxeServices.Insurance
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IPolicies))]
	public class PoliciesClient : ClientBase<IPolicies>, IPolicies
	{
		internal PoliciesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public PolicySearchResultList SimpleSearch(int entityID, string searchKey)
		{
			return Channel.SimpleSearch(entityID, searchKey);
		}

		/// <summary>
		/// GetPolicy is the only method in this proxy that carries the DataContractPreserveRefs
		/// attribute.
		/// </summary>
		[PxeServices.DataContractPreserveRefs]
		public PxeServices.Insurance.Policy.Policy GetPolicy(int policyVersionId)
		{
			return Channel.GetPolicy(policyVersionId);
		}

		public CodeDescriptionList GetCodeList(string lobCd, string stateCd, string codeName)
		{
			return Channel.GetCodeList(lobCd, stateCd, codeName);
		}
	}
}
