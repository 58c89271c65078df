/*
 * A public proxy, unlike the internal documents and reporting proxies in this namespace. It
 * forwards file-block uploads, file registration, category lookups and attachment counts to the
 * ClientBase channel. UploadFile returns nothing, so the only sign that a block failed is an
 * exception from the channel. AddServerFileToTFile returns the long the service produces.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Documents;
using PxeServices;

namespace PxeServices.Documents
{
	/// <summary>
	/// WCF proxy for server-side file storage.
	/// </summary>
	[ComDefaultInterface(typeof(IServerFile))]
	[ClassInterface(ClassInterfaceType.None)]
    public class DocumentsServerFile : ClientBase<IServerFile>, IServerFile
	{
		internal DocumentsServerFile(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public void UploadFile(long entityID, string filespec, int sequence, byte[] data)
		{
			Channel.UploadFile(entityID, filespec, sequence, data);
		}

		public long AddServerFileToTFile(long entityID, string filespec, string description, int ownerID, int ownerType, TFObjectTypes type, int groupId, string groupName)
		{
			return Channel.AddServerFileToTFile(entityID, filespec, description, ownerID, ownerType, type, groupId, groupName);
		}

        /// <summary>
        /// Returns an IList, not one of the named list types the other proxies return.
        /// </summary>
        public IList<DocCategory> GetCategories()
        {
            return Channel.GetCategories();
		}

        /// <summary>
        /// This bool and the one from SetAttachmentCount are passed back exactly as the service
        /// returns them; nothing is checked here.
        /// </summary>
        public bool AssignCategory(int tfDocumentID, int categoryID)
        {
            return Channel.AssignCategory(tfDocumentID, categoryID);
		}

        public bool SetAttachmentCount(int tfDocumentID, int count)
        {
            return Channel.SetAttachmentCount(tfDocumentID, count);
        }
	}
}
