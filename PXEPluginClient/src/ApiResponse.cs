using System.Net;

namespace PXEPluginClient
{
    /// <summary>
    /// The envelope every pxeplugin route answers with: the application status travels inside it.
    /// </summary>
    public class ApiResponse
    {
        public HttpStatusCode StatusCode { get; set; }
        public object Result { get; set; }
    }
}
