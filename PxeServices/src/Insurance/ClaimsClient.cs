/*
 * WCF proxy with a single claim search, forwarded unchanged over the ClientBase channel.
 */
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Insurance;
using PxeServices;

namespace PxeServices.Insurance
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IClaims))]
	public class ClaimsClient : ClientBase<IClaims>, IClaims
	{
		internal ClaimsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public ClaimSearchResultList SimpleSearch(int entityID, string searchKey)
		{
			return Channel.SimpleSearch(entityID, searchKey);
		}
	}
}
