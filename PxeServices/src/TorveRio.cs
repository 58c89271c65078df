/*
 * COM-visible entry point with a fixed GUID and an AutoDual class interface. It holds the server
 * address, credentials and protocol and hands out WCF proxies for each service area. The
 * constructor takes the address from ClientSettings, which may contact the server, and builds two
 * bindings: one with Basic authentication for most proxies and one with NTLM for Legacy. Each
 * proxy is built on the first read of its property and cached. A change to the address,
 * credentials, role or protocol, or a fault in any proxy, aborts and drops all cached proxies, so
 * the next read rebuilds them with the current settings.
 */
using PxeServices.Crm;
using PxeServices.Insurance;
using PxeServices.Security;
using System;
using System.Linq;
using System.ServiceModel;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Channels;
using System.Runtime.InteropServices;
using PxeServices.Documents;

namespace PxeServices
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("728ADF22-3A30-4f4c-A1D8-FA90D40B3234")]
    public class TorveRio
    {
		/// <summary>
		/// Base URI that CreateEndpointAddress resolves every service path against.
		/// </summary>
		private Uri mclsServerUri;
        /// <summary>
        /// Shared by every proxy except Legacy; rebuilt whenever the address or protocol changes.
        /// </summary>
        private Binding mclsBinding;

        /// <summary>
        /// A plain auto-property: setting it does not reset proxies, unlike the other settings.
        /// Every SessionHeaderBehavior is given this same instance.
        /// </summary>
        public string SessionId { get; set; }

		/// <summary>
		/// NTLM variant of the binding, used only by Legacy.
		/// </summary>
		private Binding mclsLegacyBinding;

		/// <summary>
		/// Proxy caches: each stays null until its property is first read and goes back to null
		/// after ResetProxies.
		/// </summary>
		private PxeServices.PxeSystem.IDiagnostics mclsDiagnostics;
		private PxeServices.PxeSystem.IAgency mclsAgency;
		//Contact Management
		private PxeServices.PxeSystem.LegacyClient mclsLegacy;
		private PxeServices.Crm.ICalendar mclsCalendar;
		private PxeServices.Crm.IClients mclsClients;
		private PxeServices.Crm.IContacts mclsContacts;
		private PxeServices.Crm.IIndividuals mclsIndividuals;
        private PxeServices.Crm.INotes mclsNotes;
		//Insurance
		private PxeServices.Insurance.IPolicies mclsPolicies;
		private PxeServices.Insurance.IClaims mclsClaims;
		//Documents
		private PxeServices.Documents.IServerFile mclsServerFile;
        private PxeServices.Documents.IDocuments mclsDocuments;
        private PxeServices.Documents.IReporting mclsReporting;
		//PxeSystem
		private PxeServices.PxeSystem.ISession mclsSession;

		/// <summary>
		/// User name and password are copied into each proxy's ClientCredentials when the proxy is
		/// built, so changing them takes effect only through the reset their setters trigger.
		/// </summary>
		private string msUserName, msPassword, msSpecialRole;

        /// <summary>
        /// Besides choosing the binding protocol, this value picks the /bh or /wh suffix of every
        /// endpoint.
        /// </summary>
        private DesiredBindingProtocol protocol = DesiredBindingProtocol.TcpByteStream;

        public TorveRio()
        {
            // Process-wide setting: it covers every ServicePointManager connection, including the
            // WebClient requests that ClientSettings makes on the next lines.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(this.RemoteCertValidate);
            // Also process-wide: certificate revocation lists are not checked.
            ServicePointManager.CheckCertificateRevocationList = false;
            // The ServerAddress setter already calls CreateBindings, which reads ServerAddress;
            // that is why the URI is assigned here before any binding exists.
            ServerAddress = ClientSettings.WebServiceAddress;
            CreateBindings();
            // The callback is set again after the settings lookup; in ServicePointManager the last
            // assignment wins.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(this.RemoteCertValidate);
        }

		public PxeServices.PxeSystem.IDiagnostics Diagnostics
		{
			get
			{
				// The same lazy pattern is used for every proxy below. The proxy is built against
				// the shared binding and an address for its service path. It gets credentials and
				// the session header, has Faulted hooked up, and is cached.
				if (mclsDiagnostics == null)
				{
					PxeServices.PxeSystem.DiagnosticsClient clsProxy = new PxeServices.PxeSystem.DiagnosticsClient(mclsBinding, CreateEndpointAddress("PxeSystem/Diagnostics"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsDiagnostics = clsProxy;
				}
				return mclsDiagnostics;
			}
		}

		public PxeServices.PxeSystem.IAgency Agency
		{
			get
			{
				if (mclsAgency == null)
				{
					PxeServices.PxeSystem.AgencyClient clsProxy = new PxeServices.PxeSystem.AgencyClient(mclsBinding, CreateEndpointAddress("PxeSystem/Agency"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsAgency = clsProxy;
				}
				return mclsAgency;
			}
		}

        public PxeServices.PxeSystem.LegacyClient Legacy
        {
            get
            {
                if (mclsLegacy == null)
                {
                    // Legacy differs from the other proxies: it uses the NTLM binding and gets no
                    // credentials or session header behavior here. Its Faulted handler is attached
                    // to Internal, not to the LegacyClient object, and the property returns the
                    // concrete type rather than an interface.
                    PxeServices.PxeSystem.LegacyClient clsProxy = new PxeServices.PxeSystem.LegacyClient(mclsLegacyBinding, CreateEndpointAddress("PxeSystem/Legacy"));
                    AddFaultTolerance(clsProxy.Internal);
                    mclsLegacy = clsProxy;
                }
                return mclsLegacy;
            }
        }

		public PxeServices.Crm.ICalendar Calendar
		{
			get
			{
				if (mclsCalendar == null)
				{
					PxeServices.Crm.CalendarClient clsProxy = new PxeServices.Crm.CalendarClient(mclsBinding, CreateEndpointAddress("Crm/Calendar"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsCalendar = clsProxy;
				}
				return mclsCalendar;
			}
		}

		public PxeServices.Crm.IClients Clients
		{
			get
			{
				if (mclsClients == null)
				{
					PxeServices.Crm.ClientsClient clsProxy = new PxeServices.Crm.ClientsClient(mclsBinding, CreateEndpointAddress("Crm/Clients"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsClients = clsProxy;
				}
				return mclsClients;
			}
		}

		public PxeServices.Crm.IContacts Contacts
		{
			get
			{
				if (mclsContacts == null)
				{
					PxeServices.Crm.ContactsClient clsProxy = new PxeServices.Crm.ContactsClient(mclsBinding, CreateEndpointAddress("Crm/Contacts"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsContacts = clsProxy;
				}
				return mclsContacts;
			}
		}

		public PxeServices.Crm.IIndividuals Individuals
		{
			get
			{
				if (mclsIndividuals == null)
				{
					PxeServices.Crm.IndividualsClient clsProxy = new PxeServices.Crm.IndividualsClient(mclsBinding, CreateEndpointAddress("Crm/Individuals"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsIndividuals = clsProxy;
				}
				return mclsIndividuals;
			}
		}

        public PxeServices.Crm.INotes Notes
        {
            get
            {
                if (mclsNotes == null)
                {
                    PxeServices.Crm.NotesClient clsProxy = new PxeServices.Crm.NotesClient(mclsBinding, CreateEndpointAddress("Crm/Notes"));
                    AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
                    mclsNotes = clsProxy;
                }
                return mclsNotes;
            }
        }

		public PxeServices.Insurance.IPolicies Policies
		{
			get
			{
				if (mclsPolicies == null)
				{
					PxeServices.Insurance.PoliciesClient clsProxy = new PxeServices.Insurance.PoliciesClient(mclsBinding, CreateEndpointAddress("Insurance/Policies"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsPolicies = clsProxy;
				}
				return mclsPolicies;
			}
		}

		public PxeServices.Documents.IServerFile ServerFile
		{
			get
			{
				if (mclsServerFile == null)
				{
					PxeServices.Documents.DocumentsServerFile clsProxy = new PxeServices.Documents.DocumentsServerFile(mclsBinding, CreateEndpointAddress("Documents/ServerFile"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsServerFile = clsProxy;
				}
				return mclsServerFile;
			}
        }

        public PxeServices.Documents.IDocuments Documents
        {
            get
            {
                if (mclsDocuments == null)
                {
                    PxeServices.Documents.DocumentsClient clsProxy = new PxeServices.Documents.DocumentsClient(mclsBinding, CreateEndpointAddress("Documents/Documents"));
                    AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
                    mclsDocuments = clsProxy;
                }
                return mclsDocuments;
            }
        }

        public PxeServices.Documents.IReporting Reporting
        {
            get
            {
                if (mclsReporting == null)
                {
                    PxeServices.Documents.ReportingClient clsProxy = new PxeServices.Documents.ReportingClient(mclsBinding, CreateEndpointAddress("Documents/Reporting"));
                    AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
                    mclsReporting = clsProxy;
                }
                return mclsReporting;
            }
        }

		public PxeServices.Insurance.IClaims Claims
		{
			get
			{
				if (mclsClaims == null)
				{
					PxeServices.Insurance.ClaimsClient clsProxy = new PxeServices.Insurance.ClaimsClient(mclsBinding, CreateEndpointAddress("Insurance/Claims"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsClaims = clsProxy;
				}
				return mclsClaims;
			}
		}

		public PxeServices.PxeSystem.ISession Session
		{
			get
			{
				if (mclsSession == null)
				{
					PxeServices.PxeSystem.SessionClient clsProxy = new PxeServices.PxeSystem.SessionClient(mclsBinding, CreateEndpointAddress("PxeSystem/Session"));
					AddEndpointBehaviors(clsProxy.Endpoint);
                    AddFaultTolerance(clsProxy);
					mclsSession = clsProxy;
				}
				return mclsSession;
			}
		}

		public string ServerAddress
		{
			get { return mclsServerUri.ToString(); }
			set
			{
				// new Uri throws on a relative or malformed string before anything is reset, so
				// the old address, proxies and bindings remain in place.
				mclsServerUri = new Uri(value);
				// Proxies are reset before the bindings are rebuilt, so no cached proxy keeps the
				// old address or binding.
				ResetProxies();
                CreateBindings();
			}
		}

		public Uri ServerUri
		{
			get { return mclsServerUri; }
			set
			{
				// Same effect as the ServerAddress setter, but it takes a Uri directly and does no
				// string parsing.
				mclsServerUri = value;
				ResetProxies();
                CreateBindings();
			}
		}

		public string UserName
		{
			get { return msUserName; }
			set
			{
				msUserName = value;
				// Only proxies are reset: the bindings carry no credentials, and the new value is
				// copied into each endpoint when the proxy is rebuilt.
				ResetProxies();
			}
		}

		public string Password
		{
			get { return msPassword; }
			set
			{
				msPassword = value;
				ResetProxies();
			}
		}

		public string SpecialRole
		{
			get { return msSpecialRole; }
			set
			{
				msSpecialRole = value;
				// Resets proxies like the credential setters do; nothing else in this class reads
				// the value.
				ResetProxies();
			}
		}

		public DesiredBindingProtocol Protocol
		{
			get { return protocol; }
			set
			{
				// Besides the new binding, later proxies also switch between the /bh and /wh
				// endpoint suffixes.
				protocol = value;
				ResetProxies();
				CreateBindings();
			}
		}

        private void CreateBindings()
        {
            DesiredBindingTransport enuTransport;
            if (ServerAddress.StartsWith("https"))
            {
                enuTransport = DesiredBindingTransport.Https;
            }
            else
            {
                enuTransport = DesiredBindingTransport.Http;
            }
            // Both bindings share transport and protocol and differ only in authentication: Basic
            // for the main proxies and Ntlm for Legacy. Each has SendTimeout set to five minutes
            // after creation.
            mclsBinding = BindingHelper.CreateBinding(enuTransport, protocol, DesiredBindingAuthentication.Basic);
            mclsBinding.SendTimeout = new TimeSpan(0, 5, 0);

            mclsLegacyBinding = BindingHelper.CreateBinding(enuTransport, protocol, DesiredBindingAuthentication.Ntlm);
            mclsLegacyBinding.SendTimeout = new TimeSpan(0, 5, 0);
        }

        /// <summary>
        /// Reuses the ClientCredentials behavior if the endpoint already has one rather than adding
        /// a second; the behavior collection is keyed by type and rejects a duplicate. It has to
        /// run before the proxy's first call, because endpoint behaviors are applied when the
        /// channel opens.
        /// </summary>
        private void AddEndpointBehaviors(System.ServiceModel.Description.ServiceEndpoint clsEndpoint)
		{
			System.ServiceModel.Description.ClientCredentials clsCred;
			if (clsEndpoint.Behaviors.Contains(typeof(System.ServiceModel.Description.ClientCredentials)))
			{
				clsCred = clsEndpoint.Behaviors.Find<System.ServiceModel.Description.ClientCredentials>();
			}
			else
			{
				clsCred = new System.ServiceModel.Description.ClientCredentials();
				clsEndpoint.Behaviors.Add(clsCred);
			}
			clsCred.UserName.UserName = msUserName; clsCred.UserName.Password = msPassword;
			// Each proxy gets its own SessionHeaderBehavior, bound to this TorveRio instance.
			clsEndpoint.Behaviors.Add(new SessionHeaderBehavior(this));
		}

		private EndpointAddress CreateEndpointAddress(string sService)
		{
            Uri clsAddress = new Uri(mclsServerUri, sService + ".svc" + (protocol == DesiredBindingProtocol.TcpByteStream ? "/bh" : "/wh"));
            Console.WriteLine(clsAddress.ToString());
			return new EndpointAddress(clsAddress);
		}

		/// <summary>
		/// Aborts the old proxies, so their channels close now, and drops the references.
		/// </summary>
		private void ResetProxies()
		{
			// Legacy is aborted through its Internal object. Nulls, and anything that is not an
			// ICommunicationObject, fall out at the as-cast and are skipped.
			foreach (object clsProxy in new object[] { mclsDiagnostics, mclsAgency, mclsLegacy == null ? null : mclsLegacy.Internal, mclsCalendar, mclsClients, mclsContacts,
				mclsIndividuals, mclsNotes, mclsPolicies, mclsClaims, mclsServerFile, mclsSession, mclsDocuments, mclsReporting })
			{
				ICommunicationObject clsChannel = clsProxy as ICommunicationObject;
				if (clsChannel != null) clsChannel.Abort();
			}
			mclsDiagnostics = null;
			mclsAgency = null;
            mclsLegacy = null;
			mclsCalendar = null;
			mclsClients = null;
			mclsContacts = null;
			mclsIndividuals = null;
            mclsNotes = null;
			mclsPolicies = null;
			mclsClaims = null;
			mclsServerFile = null;
			mclsSession = null;
            mclsDocuments = null;
            mclsReporting = null;
        }

        /// <summary>
        /// A certificate is accepted only when validation reported no SSL policy errors; otherwise,
        /// for example on a name mismatch or an untrusted chain, the TLS handshake fails.
        /// </summary>
        private bool RemoteCertValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }
        /// <summary>
        /// A fault in any one proxy resets all of them, and the next property read rebuilds each
        /// one. A caller that kept a reference to an old proxy still holds the faulted instance.
        /// </summary>
        private void AddFaultTolerance(ICommunicationObject proxy)
        {
            proxy.Faulted += new EventHandler(proxy_Faulted);
        }
        private void proxy_Faulted(object sender, EventArgs e)
        {
            ResetProxies();
        }
    }
}
