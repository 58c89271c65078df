/*
 * Forwards saved-query operations one to one over the ClientBase channel. DeleteQuery and
 * SaveQuery return nothing, so an exception from the channel is their only failure signal.
 */
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Documents;
using System;
using PxeServices;

namespace PxeServices.Documents
{
	/// <summary>
	/// Internal WCF proxy for saved report queries, reached through TorveRio.Reporting.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IReporting))]
    internal class ReportingClient : ClientBase<IReporting>, IReporting
	{
		internal ReportingClient (System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base (binding, remoteAddress) { }

		public void DeleteQuery(int queryId)
		{
			Channel.DeleteQuery(queryId);
		}

		public QueryDefList GetAvailableQueries()
		{
			return Channel.GetAvailableQueries();
		}

		public void SaveQuery(QueryDef query)
		{
			Channel.SaveQuery(query);
		}

		public QueryDef GetQuery(int queryId)
		{
			return Channel.GetQuery(queryId);
		}

		/// <summary>
		/// Nullable&lt;int&gt; lets the service answer with no ID, and that null is handed to the
		/// caller as is.
		/// </summary>
		public Nullable<int> GetQueryIdForName(string name)
		{
			return Channel.GetQueryIdForName(name);
		}
	}
}
