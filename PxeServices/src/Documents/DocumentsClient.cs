/*
 * Forwards document search, document listing and content fetches to the ClientBase channel
 * unchanged. GetDocumentList takes its entity and profile IDs as long and its date range as
 * strings, so the date format is whatever the caller builds. GetDocumentContents returns one
 * DocumentChunk per call and passes sequence, chunkSize and fileFetchID straight through.
 */
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Documents;
using PxeServices;

namespace PxeServices.Documents
{
	/// <summary>
	/// Internal WCF proxy. Outside code reaches it only through TorveRio.Documents as IDocuments.
	/// </summary>
	[ComDefaultInterface(typeof(IDocuments))]
	[ClassInterface(ClassInterfaceType.None)]
    internal class DocumentsClient : ClientBase<IDocuments>, IDocuments
	{
		/// <summary>
		/// Internal, like the class; TorveRio attaches credentials and fault handling after
		/// construction.
		/// </summary>
		internal DocumentsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public DocumentSearchResultList SimpleSearch(int entityID, string searchKey)
		{
			return Channel.SimpleSearch(entityID, searchKey);
		}

		public DocumentInfoList GetDocumentList(long entityID, long profileID, string profileType, string startDate, string endDate, bool showHidden, int tfCategoryID)
		{
			return Channel.GetDocumentList(entityID, profileID, profileType, startDate, endDate, showHidden, tfCategoryID);
		}

		public DocumentChunk GetDocumentContents(long entityID, int itemID, bool versionFlag, int employeeID, bool lockFlag, string fileFetchID, int sequence, int chunkSize, bool isCert)
		{
			return Channel.GetDocumentContents(entityID, itemID, versionFlag, employeeID, lockFlag, fileFetchID, sequence, chunkSize, isCert);
		}
	}
}
