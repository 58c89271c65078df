using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Web;
using Microsoft.Win32;
using PxeServices;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Globalization;
using PxeServices.PxeSystem;
using PxeServices.Documents;
using PxeServices.Crm;
using PxeServices.Insurance;
using System.Security.Principal;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace PXEPluginClient
{
    public class PXEPluginAPI
    {

        #region "Private vars"

        private const string XEAUTHHEADER = "xe-auth";

        const string XEREGKEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\VELTEVIK\TorveRio\Install\";
        const string XEWEBSERVICENAME = "WebServiceAddress";
        const string XEAGENCYNAME = "AgencyName";
        const string XEURL = "URL";

        string token;
        string credUserName;
        string credPassword;
        #endregion

        #region "Construction"

        public PXEPluginAPI()
        {

            System.AppContext.SetSwitch("Switch.System.Net.DontEnableSystemDefaultTlsVersions", false);

            // Accept only server certificates that validate.
            ServicePointManager.ServerCertificateValidationCallback = delegate (object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
            {
                return errors == SslPolicyErrors.None;
            };
        }

        #endregion

        #region "Properties"

        public string SpecialRole { get; set; }

        public string UserName
        {
            get { return credUserName; }
        }

        public string Password
        {
            get { return credPassword; }
        }
        #endregion

        #region "Public methods"

        /// <summary>
        /// Authenticate to PXE.
        /// </summary>
        /// <param name="username">user's agency\login.</param>
        /// <param name="password">user's password (can be null)</param>
        /// <returns>true if authentication was successful</returns>
        public bool Connect(string username, string password)
        {

            credUserName = username;
            credPassword = password;

            string agencyName = username.Split(new char[] { '\\' })[0];
            string loginName = username.Split(new char[] { '\\' })[1];

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            // connect to token server
            Task<string> httpResult = CallAuthServer(agencyName, loginName, password);
            httpResult.Wait();

            string result = httpResult.Result;

            // remove the leading & trailing double quotes
            if (!string.IsNullOrWhiteSpace(result))
            {
                result = result.Remove(0, 1);
                result = result.Remove(result.Length - 1, 1);
            }

            // save the token for later authorizations
            token = result;

            // return the token as verification of the connection
            return !string.IsNullOrWhiteSpace(token);

        }
        /// <summary>
        /// Gets the legal entities cached in the app domain. Cached for 24 hours. 
        /// Cache can be manually refreshed by making this call with the clearCache setting to 1.
        /// </summary>
        /// <returns>
        /// A collection of objects that implement the IEntity interface.
        /// </returns>
        public EntityList GetEntities()
        {

            string URL = GetServiceURL();

            URL += "api/pxeplugin/getentities";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<EntityList>(api.Result.ToString());
            }

            return null;
        }
        /// <summary>
        /// Returns a collection of employees.
        /// </summary>
        /// <returns>
        /// A collection of objects that implement the IEmployee interface.
        /// </returns>
        public EmployeeList GetEmployees()
        {

            string URL = GetServiceURL();

            URL += "api/pxeplugin/getemployees";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<EmployeeList>(api.Result.ToString());
            }

            return null;
        }
        /// <summary>
        /// Get a specific employee's id by user name.
        /// </summary>
        /// <param name="userName"></param>
        /// <returns>
        /// The EmployeeID of a specific employee
        /// </returns>
        public int GetEmployeeID(string userName)
        {

            string URL = GetServiceURL();

            URL = URL + "api/pxeplugin/getemployeeid?username=" + HttpUtility.UrlEncode(userName);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<int>(api.Result.ToString());
            }
                
            return 0;
        }
        /// <summary>
        /// Get a collection of profile types
        /// </summary>
        /// <returns>
        /// A collection of ProfileTypes
        /// </returns>
        public ProfileTypeList GetProfileTypeList()
        {

            string URL = GetServiceURL();

            URL += "api/pxeplugin/getprofiletypelist";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ProfileTypeList>(api.Result.ToString());
            }

            return null;
        }
        /// <summary>
        /// Get a collection of profile status
        /// </summary>
        /// <returns>
        /// A collection of ProfileStatuses
        /// </returns>
        public ProfileStatusList GetProfileStatusList()
        {
            string URL = GetServiceURL();
            URL += "api/pxeplugin/getprofilestatuslist";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ProfileStatusList>(api.Result.ToString());
            }

            return null;
        }
        /// <summary>
        /// Returns the legal entity that the user is currently logged into.
        /// </summary>
        /// <param name="userName">Login name</param>
        /// <returns>A legal entity</returns>
        public Entity GetUserCurrentEntity(string userName)
        {

            string URL = GetServiceURL();

            URL = URL + "api/pxeplugin/getusercurrententity?username=" + HttpUtility.UrlEncode(userName);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<Entity>(api.Result.ToString()); ;
            }
            return null;

        }
        /// <summary>
        /// Set the users current legal entity (client server settings or user's resource file only).
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="entityID">Entity to set</param>
        public void SetUserCurrentEntity(string userName, int entityID)
        {

            string URL = GetServiceURL();

            URL = URL + "api/pxeplugin/setusercurrententity?username=" + HttpUtility.UrlEncode(userName) + "&entityid=" + entityID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);

        }
        /// <summary>
        /// Update a documents print date.
        /// </summary>
        /// <param name="docID">DocID</param>
        /// <param name="printDate">Print date</param>
        public void UpdateDocPrintDate(int docID, DateTime printDate)
        {
            string URL = GetServiceURL();
            URL = URL + "api/pxeplugin/UpdateDocPrintDate?docid=" + docID + "&printdate=" + Uri.EscapeDataString(printDate.ToString(CultureInfo.InvariantCulture));

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
        }

        /// <summary>
        /// Returns the template Merge fields.
        /// </summary>
        /// <param name="entityID">The Entity ID.</param>
        /// <param name="file">The Url to the template fields.</param>
        public int[] GetTemplate(int entityID, string file)
        {
            string URL = GetServiceURL();
            URL = URL + "api/pxeplugin/gettemplate?entityid=" + entityID + "&file=" + HttpUtility.UrlEncode(file);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<int[]>(api.Result.ToString()); ;
            }

            return null;
        }
        /// <summary>
        /// Returns true/false whether a user has the correct permissions to perform certain functions
        /// </summary>
        /// <param name="uploadType">Permissions type (CLE = 2, Custom LE = 3)</param>
        /// <param name="entityID">Entity ID number for specified check</param>
        /// <param name="employeeID">User's employee ID number</param>
        /// <param name="userName">User's name</param>
        // <returns>Whether or not user has the correct permissions</returns>
        public bool CheckLEPermissions(int uploadType, int entityID, int employeeID, string userName)
        {
            String URL = GetServiceURL() + "api/pxeplugin/getchecklepermissions?" + "uploadType=" + uploadType + "&entityID=" + entityID + "&employeeID=" + employeeID + "&userName=" + HttpUtility.UrlEncode(userName);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return (bool)api.Result;
            }

            return false;
        }

        /// <summary>
        /// Render and save locally the template for un-attended processes (mimimal user intraction).
        /// </summary>
        /// <param name="entityID">The EntityID.</param>
        /// <param name="file">The Url to the template file.</param>
        /// <param name="allFields">All template Merge fields.</param>
        /// <param name="savePath">The path to save the rendered template file.</param>
        /// <param name="docID">The doc ID.</param>
        public void ModifyTemplate(int entityID, int EmployeeID, int categoryID, string file, int docID, string userName, string tempath, string fileExtension)
        {
            string URL = GetServiceURL();
            URL = URL + "api/pxeplugin/getmodifytemplate?entityID=" + entityID +
                                                        "&EmployeeID=" + EmployeeID +
                                                        "&categoryID=" + categoryID +
                                                        "&file=" + HttpUtility.UrlEncode(file) +
                                                        "&docID=" + docID +
                                                        "&userName=" + HttpUtility.UrlEncode(userName) +
                                                        "&tempath=" + HttpUtility.UrlEncode(tempath) +
                                                        "&fileExtension=" + HttpUtility.UrlEncode(fileExtension);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
        }

        /// <summary>
        /// Insert input field tag.
        /// </summary>
        /// <param name="entityID">The EntityID.</param>
        /// <param name="fieldTag">The input field tag.</param>
        public void InsertInputFieldTag(int entityID, string fieldTag)
        {
            string URL = GetServiceURL();
            URL = URL + "api/pxeplugin/getinsertinputfieldtag?entityID=" + entityID + "&fieldTag=" + HttpUtility.UrlEncode(fieldTag);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
        }

        public List<LEFieldType> GetLEFieldType(string TemplateType)
        {
            String URL = GetServiceURL() + "api/pxeplugin/getlefieldtagtype?TemplateType=" + HttpUtility.UrlEncode(TemplateType);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<List<LEFieldType>>(api.Result.ToString());
            }

            return null;
        }

        public List<LEFieldTag> GetLEFieldTags(string TemplateType, string CategoryType)
        {
            String URL = GetServiceURL() + "api/pxeplugin/getlefieldtags?TemplateType=" + HttpUtility.UrlEncode(TemplateType) + "&CategoryType=" + HttpUtility.UrlEncode(CategoryType);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<List<LEFieldTag>>(api.Result.ToString());
            }

            return null;
        }

        public List<LEUniqueDataField> GetLEUniqueDataFields(int entityID)
        {
            String URL = GetServiceURL() + "api/pxeplugin/Getleuniquedatafields?entityID=" + entityID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<List<LEUniqueDataField>>(api.Result.ToString());
            }

            return null;
        }

        public List<LEInputTag> GetLEInputFieldTags(int entityID, bool showAll)
        {
            String URL = GetServiceURL() + "api/pxeplugin/getleinputfieldtags?entityID=" + entityID + "&showAll=" + showAll;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<List<LEInputTag>>(api.Result.ToString());
            }

            return null;
        }

        public List<LECategory> GetLETemplateCategories()
        {

            String URL = GetServiceURL() + "api/pxeplugin/getletemplatecategories";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<List<LECategory>>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Returns a list of document categories.
        /// </summary>
        /// <returns>a collection of DocCategory objects ordered by sort order</returns>
        public IList<DocCategory> GetCategories()
        {

            String URL = GetServiceURL() + "api/pxeplugin/getcategories";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<IList<DocCategory>>(api.Result.ToString());
            }

            return null;
        }


        /// <summary>
        /// Upload a local file to the server for use elsewhere.
        /// </summary>
        /// <param name="entityID">The entity associated with the file, tells where to save it on the server</param>
        /// <param name="fileSpec">A file name or full path description of the file. Appended to the GUID</param>
        /// <param name="sequence">The chunk sequence number, 1 through however many chunks</param>
        /// <param name="data">The file data to save at the server</param>
        public void UploadFile(int entityID, string fileSpec, int sequence, byte[] data)
        {

            String URL = GetServiceURL() + "api/pxeplugin/uploadfile";

            var body = new
            {
                entityID,
                fileSpec,
                sequence,
                data = Convert.ToBase64String(data)
            };

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            PostServer(URL, JsonConvert.SerializeObject(body));

        }

        /// <summary>
        /// Creates a PXE document from an existing server file (attachment).
        /// </summary>
        /// <param name="entityID">The entityID in which to create a pxe document.</param>
        /// <param name="filePath">The partial path to the file documentid+versionnumber+fileextension, no slashes.</param>
        /// <param name="fileDesc">Description of the document.</param>
        /// <param name="ownerID">The owning profile ID.</param>
        /// <param name="refID">The associated profile ID.</param>
        /// <param name="refIDType">The associated profile type.</param>
        /// <param name="groupID">The optional group ID with which to associate this document.</param>
        /// <param name="groupName">A label for the group. This is entirely freeform. Use it in situations where this file is part of a set.</param>
        /// <returns>the DocID of the document if it's a success, -1 on failure</returns>
        public int AddServerFileToTFile(int entityID, string filePath, string fileDesc, int ownerID, int refID, TFObjectTypes refIDType, int groupID, string groupName)
        {

            String URL = GetServiceURL() + "api/pxeplugin/addserverfiletotfile";

            var body = new
            {
                entityID,     // The entity associated with the file, tells where it's located on the server
                filePath,     // The partial path to the file, it must be in the valid entity folder, tells where it's located on the server
                fileDesc,     // A user supplied description of the document, used to populate doc description and email message body
                ownerID,      // The TFObject OwnerID (profileID)
                refID,        // The TFObject Profile Type Reference ID, Client, Policy, Employee, etc
                refIDType,    // The TFObject ReferenceIDType, Profile Type IDs
                groupID,      // Document grouping type, usually 0
                groupName     // This is an alphanumeric descriptor of the GroupTypes eg."Email-12345"
            };

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = PostServer(URL, JsonConvert.SerializeObject(body));
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<int>(api.Result.ToString());
            }

            return 0;

        }

        /// <summary>
        /// Set the attachment count field for a specific document.
        /// </summary>
        /// <param name="docID">The DocID.</param>
        /// <param name="attachmentCount">The count of attachments is always 1 or above? 0, no-attachemnts, I would think 1-norm, inline only, 2+ there are physical attachement(s)(file attachments + inline images)</param>
        public bool SetAttachmentCount(int docID, int attachmentCount)
        {
            String URL = GetServiceURL() + "api/pxeplugin/setattachmentcount?docid=" + docID + "&attachmentCount=" + attachmentCount;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return (bool)api.Result;
            }

            return false;

        }

        /// <summary>
        /// Categorize the specified document.
        /// </summary>
        /// <param name="docID">The DocID.</param>
        /// <param name="categoryID">The new CategoryID of the document.</param>
        public bool AssignCategory(int docID, int categoryID)
        {
            String URL = GetServiceURL() + "api/pxeplugin/assigncategory?docid=" + docID + "&categoryid=" + categoryID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return (bool)api.Result;
            }

            return false;

        }

        /// <summary>
        /// Search by profile id or profile type, both filters, independently or cojointly.
        /// </summary>
        /// <param name="entityID">Entityid to return the key filter columns.</param>
        /// <param name="profileID">Pass 0 for wild card (ignored), 
        /// Passing ProfileTypes.Client will return ClientID number matches. 
        /// Passing ProfileTypes.Prospect will return prospect id matches. 
        /// Passing ProfileTypes.Contact will return contact id matches. 
        /// Passing ProfileTypes.Individual will return the no such search. 
        /// You will still get all profile matches across all profile type, you need to filter it out yourself. </param>
        /// <param name="profileType">Pass "" for wild card (ignored), 
        /// Passing ProfileTypes.Client will return Client profile types. 
        /// Passing ProfileTypes.Prospect will return Prospect profile types.
        /// Passing ProfileTypes.Contact will return Contact profile types.
        /// Passing ProfileTypes.Individual will return Contact profile types.
        ///</param>
        ///<returns>a simple class with E-mail, clientID, clientType, prospectid, contactid</returns>
        public ClientEmailSearchResultList ProfileSearch(int entityID, int profileID, string profileType)
        {
            String URL = GetServiceURL() + "api/pxeplugin/profilesearch?entityid=" + entityID + "&profileid=" + profileID + "&profiletype=" + HttpUtility.UrlEncode(profileType);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ClientEmailSearchResultList>(api.Result.ToString());
            }

            return null;
        }
        /// <summary>
        /// Search for profiles by E-mail address and possibly a profile id." +
        /// "(NOTE: returns Clients with blank profile email if searching for profile id" +
        /// " in General Email Address.  Does not return profiles with prospect (camp) email address.)
        /// </summary>
        /// <param name="entityID">The entityID from sys table to provide BI information</param>
        /// <param name="emailSearch">the email address to search for in the profile table</param>
        /// <returns>a simple class with E-mail, clientID, clientType, prospectid, contactid</returns>
        /// 
        public ClientEmailSearchResultList EmailSearch(int entityID, string emailSearch)
        {

            String URL = GetServiceURL() + "api/pxeplugin/emailsearch?entityid=" + entityID + "&email=" + HttpUtility.UrlEncode(emailSearch);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ClientEmailSearchResultList>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Return a summary of client/profile information.
        /// This includes a primary client name, description,
        /// primary contact name and description.  It may also include
        /// secondary clients and contacts if any exist.  It may aslo
        /// include down reports that this profile reports to.
        /// </summary>
        /// <param name="profileID">The ProfileID for which to build a summary.</param>
        /// <returns>the client summary in string format</returns>
        /// 
        public ClientSummary GetClientSummary(int entityID, int profileID)
        {
            String URL = GetServiceURL() + "api/pxeplugin/getclientsummary?entityid=" + entityID + "&profileid=" + profileID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ClientSummary>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Return a new ClientProfile data stucture to hold all the
        /// information for a new client being entered.
        /// </summary>
        /// <param name="newClientProfile"></param>
        /// <returns>bool true if successful else false</returns>
        public bool CreateNewClient(PxeServices.PxeSystem.Profile newClientProfile)
        {
            String URL = GetServiceURL() + "api/pxeplugin/createnewclient";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = PostServer(URL, JsonConvert.SerializeObject(newClientProfile));
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return (bool)api.Result;
            }

            return false;

        }


        /// <summary>
        /// Return a new ContactProfile data stucture to hold all the
        /// information for a new contact being entered.
        /// </summary>
        /// <param name="newContactProfile"></param>
        /// <returns>true if successful, false if failure</returns>
        public bool CreateNewContact(PxeServices.PxeSystem.Profile newContactProfile)
        {

            String URL = GetServiceURL() + "api/pxeplugin/createnewcontact";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = PostServer(URL, JsonConvert.SerializeObject(newContactProfile));
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return (bool)api.Result;
            }

            return false;

        }

        /// <summary>
        /// Return a new ContactProfile data stucture to hold all the
        /// information for a new contact being entered.
        /// </summary>
        /// <param name="newIndividualProfile"></param>
        /// <param name="relationship">Set the relationship between profiles. Pass relationship abbreviations here, 
        /// not the descriptions, example, "HUS", "ASP", "RET"</param>
        /// <param name="parentProfileID">Specify the profileID for the profile specifed in the relationship param.</param>
        /// <param name="linkToProfile">Relationship action flag. true means link the new Individual to the parent profile ID, 
        /// false means link the parent profile to the new Individual profile. In minor cases the case of married couples 
        /// you may find this usefull, deceased subscribers as an example, in major cases when you don't have the new profile yet.
        /// </param>
        /// <returns>true if successful, false if failure</returns>
        public bool CreateNewIndividual(PxeServices.PxeSystem.Profile newIndividualProfile, string relationship, int parentProfileID, bool linkToProfile)
        {

            String URL = GetServiceURL() + "api/pxeplugin/createnewindividual?relationship=" + HttpUtility.UrlEncode(relationship) + "&parentProfileID=" + parentProfileID + "&linkToProfile=" + linkToProfile;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = PostServer(URL, JsonConvert.SerializeObject(newIndividualProfile));
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return (bool)api.Result;
            }

            return false;

        }




        /// <summary>
        /// Search clients by a partial search criteria.
        /// All clients search by:
        /// Partial display name on the client's profile.
        /// Ownership level percentage of the top ranking client in the family.
        /// Partial display name on the top ranking client in the family.
        /// Partial display name on any client in the family.
        /// Partial display name on any linked profile except spouse in the family.
        /// If this is a linked profile than search for family member.
        /// Partial profile email name on the client's profile.
        /// Partial profile email name on the top ranking client in the family.
        /// Partial profile email name on any client in the family.
        /// Partial profile email name on any linked profile except spouse in the family.
        /// Partial contact email name for the primary contact on the client's profile only.
        /// Partial id number on the client's profile.
        /// If this is a linked profile then include the profile of top ranking client in the search.
        /// Exact location postal code as the client's profile.
        /// Exact Social Security Number as the client's profile.
        /// Exact Tax ID Number as the client's profile.
        /// Partial description text supplied by each DisplayName, Label and Info Column.
        ///    Ex. Client Profile Display Name : "1818 Mockingbird Lane" -- Description adds ownership level from tiers.
        ///    Ex. Client Profile Description : "Client Level ownership contributed through a clients connected relationships." -- Description adds "[OwnerPercent]" from tiers.
        ///    Ex. Sub Profile Display Name: sub-profiles associated to the top ranking client in each family -- Description adds client name: first ranked client in the family, can be the search item itself, its own client name.
        /// 
        /// Hints to Developer
        ///    Just concentrate on searching for clients by name and number.  
        ///    The Tier 2 ownership percentage search has some linking issues 
        ///    Display great confidence rankings on exact search matches, then lesse 
        ///    confidence on auto-wild card matches and partial matches, sort by the 
        ///    reslting confidence score.
        ///    
        ///    key column data and descriptions (displayed in the second line of each listview item)
        ///    Ex. Family Name: Newcastle Furniture (Newcastle Furniture).
        ///    Ex. client name: Newcastle Furniture (Newcastle Furniture).
        ///    Ex. Sub profile 1 name: John Newcastle (John Newcastle associated to Newcastle Furniture).
        ///    Ex. Sub profile 2 name: Jane Newcastle (Jane Newcastle associated to Newcastle Furniture).
        ///    Ex. Primary Contact name: Cristina Garcia, Owner (Cristina Garcia, Owner of Newcastle Furniture).
        ///    Ex. Email address: (the email address from Jane associated to Newcastle Furniture).
        ///    Ex. Id numbers: OlddocsID: 3456 (3456, OldDocsID of Newcastle Furniture).
        ///    Ex. Id numbers: UniqueClientID: 12 (12, UniqueClientID of Newcastle Furniture).
        ///    Ex. Id numbers: Generic ID 555454321 (555454321, Generic ID of John Newcastle associated to Newcastle Furniture)
        ///    Ex. Ownership percentage: %50 Ownership, John Newcastle 50% to Newcastle Furniture
        /// </summary>
        /// <param name="entityid"></param>
        /// <param name="searchkey"></param>
        /// <returns>a collection of SearchResult2 records, sorted by primary, match confidence, label</returns>
        public ClientSearchResultList2 SimpleSearchExtClient(int entityID, string searchKey)
        {
            String URL = GetServiceURL() + "api/pxeplugin/SimpleSearchExtClient?entityid=" + entityID + "&searchKey=" + HttpUtility.UrlEncode(searchKey);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ClientSearchResultList2>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Search prospects by a partial search criteria.
        /// Prospect Search by:
        /// All Client Search By from SimpleSearchExtClient,
        /// along with the client linked and searched
        /// Name:
        /// Partial prospect name of the prospect profile that has the client id linked.
        /// The prospect is sorted at the top of the list regardless of match confidence, 
        /// because of the direct link to the client, but remember that prospects can 
        /// be linked to multiple clients, so there can be other prospects associated to 
        /// other clients with the same names as the linked prospects.
        /// Member Id:
        /// Same rules as above, only uses the Member ID property.
        /// Group Id:
        /// Same rules as above, only uses the Member ID property.
        /// </summary>
        /// <param name="entityid"></param>
        /// <param name="searchkey"></param>
        /// <returns>a collection of SearchResult2 records, sorted by primary, match confidence, label</returns>
        public ProspectSearchResultList SimpleSearchExtProspect(int entityID, string searchKey)
        {
            String URL = GetServiceURL() + "api/pxeplugin/SimpleSearchExtProspect?entityid=" 
                + entityID + "&searchKey=" + HttpUtility.UrlEncode(searchKey);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ProspectSearchResultList>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Search contacts by a partial search criteria.
        /// Client Search By
        ///  All Client Search By from SimpleSearchExtClient
        ///  Contact Person Search By
        ///  Partial display name on the contact person who happens to also be the primary contact.
        ///  Exact location postal code as the contact person.
        ///  Exact Social Security Number as the contact person.
        ///  Exact Tax ID Number as the primary contact person.
        ///  Any Email Search by (only show individuals directly related to this search key in results, not the email searched for through individuals across all profiles) all clients.
        ///  Any Phone number.
        ///  Any Address(es) .
        ///  Provide some labeling indications that this is associated to a contact person and where on that contact person, the association is found, for adding individual reporting structures, ownerships and relationships.
        /// </summary>
        /// <param name="entityid"></param>
        /// <param name="searchkey"></param>
        /// <returns>a collection of SearchResult2 records, sorted by primary, match confidence, label.</returns>
        public ContactSearchResultList2 SimpleSearchExtContact(int entityID, string searchKey)
        {
            String URL = GetServiceURL() + "api/pxeplugin/SimpleSearchExtContact?entityid=" 
                + entityID + "&searchKey=" + HttpUtility.UrlEncode(searchKey);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ContactSearchResultList2>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Search individuals by a partial search criteria.
        /// 
        /// Client Search By
        /// Include direct email searches for all Client Profile Types (returned pieces: family client, subscriber name, email address).
        /// All Client Search By from SimpleSearchExtClient (adapted to return Client profile types).
        /// Individual Search By
        /// Provide a reverse direction matching search within the saved search record for seling inidividuals independently.
        /// All Contact Search By from SimpleSearchExtContact  (adapted to return Client profile types).
        /// </summary>
        /// <param name="entityid"></param>
        /// <param name="searchkey"></param>
        /// <returns>a collection of SearchResult2 records, sorted by primary, match confidence, label.</returns>
        public IndividualSearchResultList2 SimpleSearchExtIndividual(int entityID, string searchKey)
        {
            String URL = GetServiceURL() + "api/pxeplugin/SimpleSearchExtIndividual?entityid=" + entityID + "&searchKey=" + HttpUtility.UrlEncode(searchKey);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<IndividualSearchResultList2>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Search clients by a partial search criteria.
        /// ///
        ///Policy Search By
        ///  Agency Policy Number - (Insurance.Policy.Number).
        ///  Group Code - (Insurance.Policy.GroupCode).
        ///  Carrier Policy Number - (Insurance.Policy.Affiliate).
        ///  Provider Policy Number - (Insurance.Policy.ProvPolicyNO).
        ///  Broker Policy Number - (Insurance.Policy.UnderNo).
        ///  Backdated number - (Insurance.Policy.Backdated).
        ///  Temporary number - (Insurance.Policy.Temporary).
        ///  AMS Import identifier for policies - (Insurance.Policy.CRMImportExportID).
        ///  AMS Import numeric identifier for policies - (Insurance.Policy.AMSRecordID).
        ///  Display all related profile information, to include profile type.
        /// <summary>
        /// <param name="entityid"></param>
        /// <param name="searchkey"></param>
        /// <returns>a collection of PolicySearchResult records, sorted by primary, match confidence, label.</returns>
        public PolicySearchResultList SimpleSearchPolicy(int entityID, string searchKey)
        {
            String URL = GetServiceURL() + "api/pxeplugin/SimpleSearchPolicy?entityid=" 
                + entityID + "&searchKey=" + HttpUtility.UrlEncode(searchKey);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<PolicySearchResultList>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Return a summary of client information to include a document tree.
        /// If original method (GetClientSummary(..) param does not return any valid 
        /// results, then try to supply a profile type of ProfileTypes.CROC.
        ///  
        /// The character limitation for string output is multiplied and is checked 
        /// for a trim character when the string resides in the grid along with the 
        /// extra relationship tags for button trigger functions. The original endpoint 
        /// was not limited and produced huge grid cells that have major performance issues. 
        /// </summary>
        /// <param name="entityID">Legal entity id is required for document fetch functionality.</param>
        /// <param name="profileID">The ProfileID uniquely identifies a client for direct retreval, 
        /// olddocsid, uniqueclientid and clientid are not unique identifiers for a client.</param>
        /// <param name="profileType">"clt" for client 
        /// "prc" for prospect 
        /// "scl" for sub-profile client
        /// "CROC" for any profile type, 
        /// to return the default set of data related to the identifier provided which should be a client number, though it doesn't really matter in this context: clt, iid, rug, squ.
        /// </param>        
        /// 
        /// 
        public ClientSummaryWithDocTree GetClientSummaryWithDocTree(int entityID, int profileID)
        {
            String URL = GetServiceURL() + "api/pxeplugin/GetClientSummaryWithDocTree?entityid=" + entityID + "&profileid=" + profileID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ClientSummaryWithDocTree>(api.Result.ToString());
            }

            return null;
        }
        
        /// <summary>
        /// Return a summary of prospect information to include a document tree.
        /// </summary>
        /// <param name="entityID">Legal entity id is required for document fetch functionality.</param>
        /// <param name="profileID">The ProfileID uniquely identifies a client for direct retreval, 
        /// olddocsid, uniqueclientid and clientid are not unique identifiers for a client.</param>
        public ProspectSummary GetProspectSummaryWithTree(int entityID, int profileID)
        {
            String URL = GetServiceURL() + "api/pxeplugin/GetProspectSummaryWithTree?entityid=" + entityID + "&profileid=" + profileID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ProspectSummary>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Retrieve all the client key address information, like the client profile address 
        /// and the families point of contact address.
        /// </summary>
        /// <param name="profileid">Get the all the key addresses quickly for form faxing/modifying.</param>
        /// <returns>a collection of ContactImportAddress objects, has a flag from the end user
        /// to import the address if desired, for form faxing.
        /// </returns>
        public List<ContactImportAddress> GetClientAddresses(int profileID)
        {
            String URL = GetServiceURL() + "api/pxeplugin/GetClientAddresses?profileid=" + profileID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<List<ContactImportAddress>>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Client search by for client contacts.
        /// Key Contacts that exist by searching based on the current display of a client summary, 
        /// dispaying all the contacts found for family.
        /// Key Contacts that exist based on a partial criteria substitue for the current client summary, 
        /// dispaying all the contacts found for the family1 for whatever match profile was found in the 
        /// search criteria.
        /// </summary>
        /// <param name="entityID">The entity id of the client profile.</param>
        /// <param name="searchKey">The client key contacts that are found as a whole families information,
        /// have a quick check button, with a url specified in the xml to trigger the endpoint,
        /// that takes the profileID of the contact, populates the contact profile with all related
        /// saved family and member information on the selected contacts profile, in two places,
        /// Name -> [FirstName] and [LastName], and
        /// Address -> [Address].  
        /// Which means that the contact comes from the client family, and
        /// hasn't had a chance to be individualized into the system(yet). Just import 
        /// that contact into clientworks under a whole new profile entry, and
        /// clientworks generates a button suggeting you can manage this contact
        /// as a client now and add cross relationships between contacts later.
        /// </param>
        /// <returns>a list of client key contacts, and a second list of family contacts, with all the 
        /// neccessary information listed on the ContactImportContact type objects.
        /// There is an entry to import these contacts (FirstName,LastName,Address), the found contact in the 
        /// list for a more precise displayname to import, and the families point of contact, and the client who
        /// technically owns the contact being found, e.g., the ProfileID which helps build the Tag string
        /// that populates clientworks merge fields and tells PXE primarily where to save your document
        /// only one time, the ClientID is usually equal to the ProfileID, unless it's part of a family (sub-profiles),
        /// in which case it will be redirected to "The First Ranking" client in the family grouping.
        /// </returns>
        public ContactImportList ClientImportContacts(int entityID, string searchKey)
        {
            String URL = GetServiceURL() + "api/pxeplugin/clientimportcontacts?entityid=" + entityID + "&searchKey=" + HttpUtility.UrlEncode(searchKey);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ContactImportList>(api.Result.ToString());
            }
            return null;
        }
        /// <summary>
        /// ContactSearch by for contacts.
        /// Key Contacts that exist based on a partial criteria substitue for the current client summary, 
        /// dispaying all the contacts found for the family1 for whatever match profile was found in the 
        /// search criteria.  The found contact (ClientClass = 0, Key Contact, and ClientClass = 3, Family Contact)
        /// are the primary profiles to be managed, be sure to check the contact person checkbox, or 
        /// names and address types or phones types won't show up because those structures don't 
        /// exist atm.  If the user is viewing the individual as a client, and the client information 
        /// is read-only, check the contact person and save it, then modify whatever the user wants.
        /// </summary>
        /// <param name="entityID">The entity id of the client profile.</param>
        /// <param name="searchKey">The client key contacts that are found as a whole families information,
        /// have a quick check button, with a url specified in the xml to trigger the endpoint,
        /// that takes the profileID of the contact, populates the contact profile with all related
        /// saved family and member information on the selected contacts profile, in two places,
        /// Name -> [FirstName] and [LastName], and
        /// Address -> [Address].  
        /// Which means that the contact comes from the client family, and
        /// hasn't had a chance to be individualized into the system(yet). Just import 
        /// that contact into clientworks under a whole new profile entry, and
        /// clientworks generates a button suggeting you can manage this contact
        /// as a client now and add cross relationships between contacts later.
        /// </param>
        /// <returns>a list of contact profile contacts, with all the neccessary 
        /// information listed on the ContactImportContact type objects. 
        /// There is an entry to import these contacts (FirstName,LastName,Address), the found contact in the 
        /// list for a more precise displayname to import.
        /// </returns>
        public ContactImportList ContactImportContacts(int entityID, string searchKey)
        {
            String URL = GetServiceURL() + "api/pxeplugin/contactimportcontacts?entityid=" + entityID + "&searchKey=" + HttpUtility.UrlEncode(searchKey);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ContactImportList>(api.Result.ToString());    
            }
               
            return null;
        }
        
        /// <summary>
        /// Individual search by for individuals.
        /// Key Contacts that exist based on a partial criteria substitue for the current client summary, 
        /// dispaying all the contacts found for the family1 for whatever match profile was found in the 
        /// search criteria.  The found contact (ClientClass = 0, Key Contact, and ClientClass = 3, Family Contact)
        /// are the primary profiles to be managed, be sure to check the contact person checkbox, or 
        /// names and address types or phones types won't show up because those structures don't 
        /// exist atm.  If the user is viewing the individual as a client, and the client information 
        /// is read-only, check the contact person and save it, then modify whatever the user wants.
        /// </summary>
        /// <param name="entityID">The entity id of the client profile.</param>
        /// <param name="searchKey">The client key contacts that are found as a whole families information,
        /// have a quick check button, with a url specified in the xml to trigger the endpoint,
        /// that takes the profileID of the contact, populates the contact profile with all related
        /// saved family and member information on the selected contacts profile, in two places,
        /// Name -> [FirstName] and [LastName], and
        /// Address -> [Address].  
        /// Which means that the contact comes from the client family, and
        /// hasn't had a chance to be individualized into the system(yet). Just import 
        /// that contact into clientworks under a whole new profile entry, and
        /// clientworks generates a button suggeting you can manage this contact
        /// as a client now and add cross relationships between contacts later.
        /// </param>
        /// <returns>a list of contact profile contacts, with all the neccessary 
        /// information listed on the ContactImportContact type objects. 
        /// There is an entry to import these contacts (FirstName,LastName,Address), the found contact in the 
        /// list for a more precise displayname to import, and the families point of contact, and the 
        /// individual who technically owns the contact being found, e.g., the sub-ProfileID which helps build
        /// the Tag string that populates clientworks merge fields and the 
        /// ProfileType which tells PXE primarily where to save your document only one time,
        /// the sub-profile type is usually equal to the ProfileID if it's one of only many 
        /// sub-profiles in a collection of sub-profiles or it can be a clt profile type
        /// in which case it will be redirected to the LE Key Contact profile or "The First Ranking" 
        /// client or individual in the family grouping.
        /// </returns>
        ///          
        public ContactImportList IndividualImportContacts(int entityID, string searchKey)
        {
            String URL = GetServiceURL() + "api/pxeplugin/individualimportcontacts?entityid=" + entityID + "&searchKey=" + HttpUtility.UrlEncode(searchKey);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ContactImportList>(api.Result.ToString());    
            }
            return null;
        }
        
        /// <summary>
        /// Returns a collection of email addresses associated to a 
        /// profile object by profileid. 
        /// </summary>
        /// <param name="profileID"></param>
        /// <returns>a list contact contacts</returns>
        public ClientAssociatedEmailList GetAssociatedEmailAddresses(int entityID, int profileID)
        {
            String URL = GetServiceURL() + "api/pxeplugin/getassociatedemailaddresses?entityid=" + entityID + "&profileID=" + profileID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<ClientAssociatedEmailList>(api.Result.ToString());
            }

            return null;
        }

        public AppointmentList GetEmployeeAppointments(DateTime startDate, DateTime endDate, bool includeDeleted)
        {
            String URL = GetServiceURL() + "api/pxeplugin/GetEmployeeAppointments?startdate=" + Uri.EscapeDataString(startDate.ToString(CultureInfo.InvariantCulture)) + "&enddate=" + Uri.EscapeDataString(endDate.ToString(CultureInfo.InvariantCulture)) + "&includedeleted=" + includeDeleted;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<AppointmentList>(api.Result.ToString());
            }

            return null;
        }

        /// <summary>
        /// Add a node to the document tree
        /// Add a new note with to the tree with optional attendees (remember to make them attend to the event, or it won't show up in the email list).
        /// Notify attendees via Email, it's on by default in the underlying implementation. 
        /// 
        /// This method reminds the attendee of an upcoming appointment. Create the document note
        /// (notification email message) and deliver it to the attendee by SMTP.  It will not fail
        /// if there is no attendee, it turns off the notification process and if the appointmentid 
        /// is zero (default) and the profileid is zero (default) then it uses employee(21) to map
        /// the appointment to.
        /// 
        /// NOTE: If the ProfileID is not zero then, the system automatically 
        /// saves your documents to the client folder. Otherwise give the 
        /// ProfileID a 21, which is employee (ProfileTypes.Employee,21) 
        /// and again the folder structure will be saved accordingly. And 
        /// then some firm must rise up and run and RefID other than 0 
        /// to run less than 86400 seconds, or not exist, there can be a 
        /// resolution there, like profile type employee, the detinations 
        /// match the wsATM.  Atm, RefID = 0, always so there is nothing 
        /// set to a RefID other than 0.  Yet.
        /// </summary>
        /// <param name="entityID">Determines where the note resides</param>
        /// <param name="profileID">Determines which profile gets associated so you can find it again in the document tree</param>
        /// <param name="appointmentID">Determines which if any, appointment gets assigned to the note?</param>
        /// <param name="note">The text of your document, and who and how many people to send the email to</param>
        /// <returns></returns>
        public int InsertNoteWIDs(int entityID, int profileID, int refID, int refIDType,
            PxeServices.Crm.Note note, List<int> employeeIDs)
        {

            String URL = GetServiceURL() + "api/pxeplugin/InsertNoteWIDs?entityid=" + entityID + "&profileid=" + profileID + "&refid=" + refID + "&refidtype=" + refIDType;

            var body = new
            {
                note, // A valid pxe Note object, encapsulates subject, body, email addresses of attendees, etc.
                employeeIDs // List<int> pass 0, if not using this feature
            };

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = PostServer(URL, JsonConvert.SerializeObject(body));
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<int>(api.Result.ToString());
            }

            return -1;
        }

        /// <summary>
        /// Get a filtered list of documents by profile ID, profile type, and dates.
        /// </summary>
        /// <param name="entityID">Entity ID number</param>
        /// <param name="profileID">Profile ID number (client id)</param>
        /// <param name="profileType">Profile type (3 letter abbreviation)</param>
        /// <param name="startDate">String for dates</param>
        /// <param name="endDate">String for dates</param>
        /// <param name="showHidden">Bool. Whether or not to show hidden files</param>
        /// <param name="tfCategoryID">pass 0 for all</param>
        /// <returns>Document List</returns>
        public DocumentInfoList GetDocumentList(int entityID, int profileID, string profileType, string startDate, string endDate, bool showHidden, int tfCategoryID)
        {
            // Documents/getdocumentlist?entityid=1&profileid=643&profiletype=clt&startdate=0&enddate=0&showhidden=false&tfcategoryid=0

            String URL = GetServiceURL() + "api/pxeplugin/getdocumentlist?entityid=" + entityID + "&profileid=" + profileID +
                "&profiletype=" + HttpUtility.UrlEncode(profileType) + "&startdate=" + HttpUtility.UrlEncode(startDate) + "&enddate=" + HttpUtility.UrlEncode(endDate) +
                "&showhidden=" + showHidden + "&tfcategoryid=" + tfCategoryID;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<DocumentInfoList>(api.Result.ToString());
            }

            return null;

        }

        /// <summary>
        /// Get a chunk of the actual base64 encoded document from the server
        /// </summary>
        /// <param name="entityID">serverside is expecting to know where the document resides</param>
        /// <param name="itemID">the docid</param>
        /// <param name="versionFlag">true -> do a check-in/out, after the upload</param>
        /// <param name="employeeID">the employeeid of the emploee downloading the document</param>
        /// <param name="lockFlag">true -> do not allow anyone else to edit the document</param>
        /// <param name="fileFetchID">the guid generated from the originating module to consistently save this file until upload is completed</param>
        /// <param name="sequence">chunk#</param>
        /// <param name="chunkSize">chunk length</param>
        /// <param name="isCert">unused</param>
        /// <returns></returns>
        public DocumentChunk GetDocumentContents(int entityID, int itemID, bool versionFlag, int employeeID, bool lockFlag, string fileFetchID, int sequence, int chunkSize, bool isCert)
        {
            String URL = GetServiceURL() + "api/pxeplugin/getdocumentcontents?entityid=" + entityID + "&itemid=" + itemID + "&versionflag=" + versionFlag +
                "&employeeid=" + employeeID + "&lockflag=" + lockFlag + "&filefetchid=" + HttpUtility.UrlEncode(fileFetchID) + "&sequence=" + sequence +
                "&chunksize=" + chunkSize + "&iscert=" + isCert;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<DocumentChunk>(api.Result.ToString());
            }

            return null;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="filePath"></param>
        /// <param name="fileDesc"></param>
        /// <param name="sEmailDate"></param>
        /// <param name="ownerID"></param>
        /// <param name="tfObjectTypes"></param>
        /// <param name="refIDType"></param>
        /// <returns></returns>
        public bool CheckForDocumentDuplicates(int entityID, string filePath, string fileDesc, string sEmailDate, int ownerID, int ownerType, int refIDType)
        {
            String URL = GetServiceURL() + "api/pxeplugin/checkfordocumentduplicates?entityid=" + entityID + "&filepath=" + HttpUtility.UrlEncode(filePath) +
                "&filedesc=" + HttpUtility.UrlEncode(fileDesc) + "&semaildate=" + HttpUtility.UrlEncode(sEmailDate) + "&ownerid=" + ownerID +
                "&ownertype=" + ownerType + "&refidtype=" + refIDType;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            ApiResponse api = CallServer(URL);
            if (api.StatusCode == HttpStatusCode.OK)
            {
                return (bool)api.Result;
            }

            return false;

        }

        #endregion

        #region "Private utilities"

        private Task<string> CallAuthServer(string agencyName, string userName, string password)
        {

            string URL = GetServiceURL();

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            // the credentials travel in the request body, never in the URL
            URL = URL + "api/PXEPluginauth/Post";
            var credentials = new FormUrlEncodedContent(new Dictionary<string, string> { { "agencyname", agencyName }, { "username", userName }, { "password", password } });

            var http = new HttpClient();
            Task<string> result = http.PostAsync(URL, credentials).ContinueWith(t =>
            {
                using (http) using (HttpResponseMessage response = t.Result)
                    return response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
            });

            return result;
        }

        private ApiResponse CallServer(string url)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            string httpResult = CallServerAsync(url).Result;
            ApiResponse api = JsonConvert.DeserializeObject<ApiResponse>(httpResult);
            if (api.StatusCode == HttpStatusCode.Unauthorized)
            {
                if (Connect(credUserName, credPassword))
                {
                    httpResult = CallServerAsync(url).Result;
                    api = JsonConvert.DeserializeObject<ApiResponse>(httpResult);
                }
            }

            return api;
        }

        private ApiResponse PostServer(string url, string parms)
        {
            ApiResponse api = null;

            var http = new HttpClient();

            http.DefaultRequestHeaders.Add(XEAUTHHEADER, token);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            var content = new StringContent(parms);

            var resulttask = http.PostAsync(url, content);
            resulttask.Wait();
            HttpResponseMessage result = resulttask.Result;

            if (result.IsSuccessStatusCode)
            {
                var contentresulttask = result.Content.ReadAsStringAsync();
                contentresulttask.Wait();
                string strapi = contentresulttask.Result;
                api = JsonConvert.DeserializeObject<ApiResponse>(strapi);
            }
            else
            {
                // the HTTP status stands in for the envelope, so callers return their failure value
                api = new ApiResponse { StatusCode = result.StatusCode };
            }
            result.Dispose();
            http.Dispose();

            return api;
        }

        private Task<string> CallServerAsync(string url)
        {

            var http = new HttpClient();

            http.DefaultRequestHeaders.Add(XEAUTHHEADER, token);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

            Task<string> result = http.GetStringAsync(url);
            result.ContinueWith(t => http.Dispose());

            return result;
        }

        private string GetServiceURL()
        {
            string URL = string.Empty;

            // get web services URL from registry
            RegistryKey BaseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            RegistryKey RegKey = BaseKey.OpenSubKey(@"SOFTWARE\VELTEVIK\TorveRio\Install");

            object val = RegKey.GetValue(XEWEBSERVICENAME);
            if (val != null)
            {
                URL = val.ToString();
            }

            if (!string.IsNullOrWhiteSpace(URL))
            {
                URL = URL.ToLower().Replace("pxeservices", "pxemain");

                // ensure that the URL is secure https
                if (URL.StartsWith("http:"))
                {
                    URL = URL.Replace("http", "https");
                }
            }
            else
            {
                // clientworks environments
                val = RegKey.GetValue(XEURL);
                if (val != null)
                {
                    URL = val.ToString();
                }

                if (!string.IsNullOrWhiteSpace(URL))
                {
                    // convert the 'URL' key to require https
                    URL = "https://" + URL + "/pxemain";
                }
            }
            RegKey.Close();
            BaseKey.Close();

            if (!URL.EndsWith("/"))
            {
                URL += "/";
            }

            return URL;

        }

        #endregion
    }
}
