// Stand-in for the agency's PXE server: the "pxemain" REST service that PXEPluginAPI calls.
// Serves every route of PXEPluginAPI under https://localhost:PORT/pxemain/api/ (PORT = AGENCY_PORT or 44380,
// certificate localhost.pfx from AGENCY_CERTS or /var/lib/xeoutlook-certs, made by stubs/setup.sh).
// Answers are computed from seed.json and from what earlier calls stored, in memory for the run.
// The status travels inside the envelope {"StatusCode":..,"Result":..}; HTTP is always 200.
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

var port = int.TryParse(Environment.GetEnvironmentVariable("AGENCY_PORT"), out var pt) ? pt : 44380;
var certs = Environment.GetEnvironmentVariable("AGENCY_CERTS") ?? "/var/lib/xeoutlook-certs";
var wb = WebApplication.CreateBuilder(args);
wb.Logging.SetMinimumLevel(LogLevel.Warning);
wb.WebHost.ConfigureKestrel(k => k.ListenLocalhost(port, l => l.UseHttps(X509CertificateLoader.LoadPkcs12FromFile(Path.Combine(certs, "localhost.pfx"), ""))));
var app = wb.Build();
var st = new Store(Path.Combine(AppContext.BaseDirectory, "seed.json"));
app.MapPost("/pxemain/api/pxepluginauth/post", async (HttpRequest r) => { // the credentials come in a form body, never in the URL
    var f = await r.ReadFormAsync();
    lock (st) return Results.Text(st.Login(f["agencyname"], f["username"], f["password"]), "application/json");
});
app.Map("/pxemain/api/pxeplugin/{action}", async (HttpContext c, string action) => {
    var body = c.Request.Method == "POST" ? await new StreamReader(c.Request.Body).ReadToEndAsync() : "";
    lock (st) return Results.Text(st.Call(action.ToLowerInvariant(), c.Request.Query, c.Request.Headers["xe-auth"], body), "application/json");
});
app.Run();

class User { public string Login = "", Password = ""; public int EntityID; public List<int> LEPermissions = new(); }
class Emp { public int EmployeeID, EntityID; public string FirstName = "", LastName = "", UserName = "", Email = ""; public string Name => $"{FirstName} {LastName}"; }
class Cat { public int TFCategoryID, ParentID, SortOrder; public string Category = ""; }
class Addr { public int Type = 4; public string AddressLine1 = "", AddressLine2 = "", AddressLine3 = "", AddressLine4 = "", City = "", StateCd = "", PostalCode = ""; }
class Pol { public int PolicyID; public string PolicyNo = "", CarrierNo = "", LOBCd = "", Status = "", ProducerName = ""; public DateTime EffDt, ExpDt; }
class Prof {
    public int ProfileId, EntityID, ProfileTypeID, ProfileStatusID, ParentID, AllowAutoAdd = 1;
    public string Class = "", Code = "", FName = "", MName = "", LName = "", CompanyName = "", SortName = "", Email = "", Phone = "", Fax = "", Mobile = "", TaxID = "", SSN = "", Relationship = "";
    public List<string> Emails = new(); public List<Addr> Addresses = new(); public List<Pol> Policies = new();
    public string Name => CompanyName != "" ? CompanyName : string.Join(" ", new[] { FName, MName, LName }.Where(s => s != ""));
    public IEnumerable<string> AllEmails() => Emails.Prepend(Email).Where(e => e != "");
}
class Doc {
    public int TFDocumentID, EntityID, OwnerID, RefID, RefIDType, CategoryID, AttachmentCount, GroupID, DaysAgo;
    public string Filename = "", Description = "", DocType = "", LastUpdateEmployeeName = "", DocLink = "", GroupName = "", Text;
    public bool IsCertificate, Hidden; public DateTime LastUpdateDt; public DateTime? PrintDate; public List<int> Notify = new();
    [JsonIgnore] public byte[] Data = [];
}
class Rec { public int PatternCde, DayFlags, Every = 1, DayNo, IterationCde, IntervalCde, MonthNo; public int? EndOffset; public DateTime EndDt; }
class Appt {
    public int AppointmentId, EmployeeID, Duration, ReminderCde, ReminderValue, Offset, Minutes = 60;
    public string Title = "", Description = "", Location = "", Time = "09:00";
    public bool AllDayInd, ReocurringInd, Deleted; public DateTime StartDt, EndDt; public Rec Recurrence;
}

class Store {
    static readonly JsonSerializerOptions J = new() { IncludeFields = true, PropertyNameCaseInsensitive = true, NumberHandling = JsonNumberHandling.AllowReadingFromString,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull };
    static readonly object NF = new(); // not found: answered with StatusCode 404, so the client returns its failure value
    readonly JsonObject seed; readonly List<User> users; readonly List<Emp> emps; readonly List<Prof> profs; readonly List<Doc> docs; readonly List<Cat> cats; readonly List<Appt> appts;
    readonly Dictionary<string, User> tokens = new();
    readonly Dictionary<string, SortedDictionary<int, byte[]>> uploads = new();
    readonly Dictionary<string, int> fetches = new();
    int nextProf, nextDoc;
    IQueryCollection q; User u;

    public Store(string path) {
        seed = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        List<T> L<T>(string n) => seed[n].Deserialize<List<T>>(J);
        (users, emps, profs, docs, cats, appts) = (L<User>("Users"), L<Emp>("Employees"), L<Prof>("Profiles"), L<Doc>("Documents"), L<Cat>("Categories"), L<Appt>("Appointments"));
        var today = DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Unspecified); // no offset on the wire
        foreach (var d in docs) { d.Data = Encoding.UTF8.GetBytes(d.Text ?? ""); d.Text = null; d.LastUpdateDt = today.AddDays(-d.DaysAgo).AddHours(9); }
        foreach (var a in appts) {
            a.StartDt = today.AddDays(a.Offset) + (a.AllDayInd ? TimeSpan.Zero : TimeSpan.Parse(a.Time, CultureInfo.InvariantCulture));
            a.EndDt = a.AllDayInd ? a.StartDt.AddDays(a.Duration + 1) : a.StartDt.AddMinutes(a.Minutes);
            if (a.Recurrence is not Rec r) continue;
            r.EndDt = r.EndOffset is int e ? today.AddDays(e) : DateTime.MaxValue; // MaxValue: no end
            if (r.DayNo < 0) r.DayNo = a.StartDt.Day;   // -1 in the seed: the start date's day / month / week of month
            if (r.MonthNo < 0) r.MonthNo = a.StartDt.Month;
            if (r.IterationCde < 0) { r.IterationCde = (a.StartDt.Day - 1) / 7 + 1; r.DayFlags = 1 << (int)a.StartDt.DayOfWeek; }
        }
        nextProf = Math.Max(5000, profs.Max(p => p.ProfileId)); nextDoc = Math.Max(100, docs.Max(d => d.TFDocumentID));
    }

    public string Login(string agency, string login, string pw) {
        var x = users.FirstOrDefault(x => Eq(agency, (string)seed["Agency"]) && Eq(x.Login, login) && x.Password == pw);
        if (x == null) return "\"\"";
        var tok = Guid.NewGuid().ToString("N");
        tokens[tok] = x;
        return $"\"{tok}\"";
    }

    public string Call(string action, IQueryCollection query, string token, string body) {
        if (token == null || !tokens.TryGetValue(token, out u)) return "{\"StatusCode\":401,\"Result\":null}";
        q = query;
        object r;
        try { r = Run(action, body, body == "" ? null : JsonNode.Parse(body, new JsonNodeOptions { PropertyNameCaseInsensitive = true })); }
        catch (Exception e) when (e is JsonException or FormatException or InvalidOperationException or NullReferenceException) { r = null; }
        int code = r == NF ? 404 : r == null ? 400 : 200;
        return JsonSerializer.Serialize(new { StatusCode = code, Result = code == 200 ? r : null }, J);
    }

    object Run(string a, string body, JsonNode b) => a switch {
        "getentities" => seed["Entities"],
        "getemployees" => emps,
        "getemployeeid" => Emp(Login(Q("username")))?.EmployeeID ?? 0,
        "getprofiletypelist" => seed["ProfileTypes"],
        "getprofilestatuslist" => seed["Statuses"],
        "getusercurrententity" => (object)Entity(UserOf(Q("username"))?.EntityID ?? -1) ?? NF,
        "setusercurrententity" => UserOf(Q("username")) is User x && Entity(I("entityid")) != null && Do(() => x.EntityID = I("entityid")),
        "updatedocprintdate" => Doc(I("docid")) is Doc d && D("printdate") is DateTime t && Do(() => d.PrintDate = t),
        "gettemplate" => Tpl()?["Fields"] ?? new JsonArray(),
        "getchecklepermissions" => (UserOf(Q("userName")) ?? users.FirstOrDefault(x => Emp(x.Login)?.EmployeeID == I("employeeID")))?.LEPermissions.Contains(I("uploadType")) == true,
        "getmodifytemplate" => Tpl() != null && (I("docID") == 0 || Doc(I("docID")) != null),
        "getinsertinputfieldtag" => InsertTag(),
        "getlefieldtagtype" => Arr("LEFieldTypes").Where(n => Opt(n, "TemplateType")).ToList(),
        "getlefieldtags" => Arr("LEFieldTags").Where(n => Opt(n, "TemplateType") && Opt(n, "CategoryType")).ToList(),
        "getleuniquedatafields" => Arr("LEUniqueDataFields").Where(n => InEnt((int)n["EntityID"])).ToList(),
        "getleinputfieldtags" => Arr("LEInputTags").Where(n => InEnt((int)n["EntityID"]) && (B("showAll") || (bool)n["Active"])).ToList(),
        "getletemplatecategories" => seed["LECategories"],
        "getcategories" => cats.OrderBy(c => c.SortOrder).ToList(),
        "uploadfile" => Upload(b),
        "addserverfiletotfile" => AddFile(b),
        "setattachmentcount" => Doc(I("docid")) is Doc d && Do(() => d.AttachmentCount = I("attachmentCount")),
        "assigncategory" => Doc(I("docid")) is Doc d && cats.Any(c => c.TFCategoryID == I("categoryid")) && Do(() => d.CategoryID = I("categoryid")),
        "profilesearch" => Ents().Where(p => (I("profileid") == 0 || p.ProfileId == I("profileid")) && (ClassOf(Q("profiletype")) is not string c || p.Class == c)).Select(ES).ToList(),
        "emailsearch" => Ents().Where(p => p.AllEmails().Any(e => Eq(e, Q("email")))).Select(ES).ToList(),
        "getclientsummary" => P(I("profileid")) is Prof p ? Sum(p, false) : NF,
        "getclientsummarywithdoctree" or "getprospectsummarywithtree" => P(I("profileid")) is Prof p ? Sum(p, true) : NF,
        "createnewclient" => Create(body, "C"),
        "createnewcontact" => Create(body, "K"),
        "createnewindividual" => Create(body, "I"),
        "simplesearchextclient" => Find(p => p.Class == "C").Select(p => SR(p, "Client", "ClientId")).ToList(),
        "simplesearchextprospect" => Find(p => p.Class == "PR").Select(p => SR(p, "Prospect", "ProspectId")).ToList(),
        "simplesearchextcontact" => Find(p => p.Class == "K").Select(p => SR(p, "Contact", "ContactId")).ToList(),
        "simplesearchextindividual" => Find(p => p.Class == "I").Select(p => SR(p, "Individual", "IndividualCode")).ToList(),
        "simplesearchpolicy" => Ents().SelectMany(p => p.Policies.Select(x => (p, x))).Where(t => new[] { t.x.PolicyNo, t.x.CarrierNo, t.x.PolicyID.ToString() }.Any(s => Has(s, Q("searchKey"))))
            .OrderBy(t => !Eq(t.x.PolicyNo, Q("searchKey"))).ThenBy(t => t.x.PolicyNo).Select(t => new { t.x.PolicyID, ClientName = t.p.Name, t.x.PolicyNo, t.x.CarrierNo, t.x.LOBCd,
                t.x.EffDt, t.x.ExpDt, PolicyStatus = t.x.Status, ClientProfileID = t.p.ProfileId }).ToList(),
        "getclientaddresses" => (P(I("profileid"))?.Addresses ?? new()).Select(x => new { x.Type, x.AddressLine1, x.AddressLine2, x.City, State = x.StateCd, Zip = x.PostalCode }).ToList(),
        "clientimportcontacts" => Find(p => p.Class is "K" or "I" && P(p.ParentID)?.Class == "C").Select(CI).ToList(),
        "contactimportcontacts" => Find(p => p.Class == "K").Select(CI).ToList(),
        "individualimportcontacts" => Find(p => p.Class == "I").Select(CI).ToList(),
        "getassociatedemailaddresses" => P(I("profileid")) is Prof p ? Family(p).Prepend(p).SelectMany(x => x.AllEmails().Select(e => new { x.ProfileId, x.Name, Email = e })).ToList() : NF,
        "getemployeeappointments" => appts.Where(x => x.EmployeeID == Emp(u.Login)?.EmployeeID && (B("includedeleted") || !x.Deleted)
            && x.StartDt <= (D("enddate") ?? DateTime.MaxValue) && (x.ReocurringInd ? x.Recurrence.EndDt : x.EndDt) >= (D("startdate") ?? DateTime.MinValue)).ToList(),
        "insertnotewids" => Note(b),
        "getdocumentlist" => docs.Where(d => InEnt(d.EntityID) && d.OwnerID == I("profileid") && (B("showhidden") || !d.Hidden) && InCat(d.CategoryID, I("tfcategoryid"))
            && d.LastUpdateDt.Date >= (D("startdate") ?? DateTime.MinValue) && d.LastUpdateDt.Date <= (D("enddate") ?? DateTime.MaxValue)).ToList(),
        "getdocumentcontents" => Contents(),
        "checkfordocumentduplicates" => docs.Any(d => InEnt(d.EntityID) && d.OwnerID == I("ownerid") && Eq(d.Description, Q("filedesc"))
            && (Q("filepath") == "" || Eq(d.Filename, FileName(Q("filepath"))))),
        _ => NF
    };

    // Uploads are kept per user, entity and fileSpec; sequence 0 starts the file afresh.
    object Upload(JsonNode b) {
        var k = Key(BI(b, "entityID"), (string)b["fileSpec"]);
        if (BI(b, "sequence") == 0 || !uploads.ContainsKey(k)) uploads[k] = new();
        uploads[k][BI(b, "sequence")] = Convert.FromBase64String((string)b["data"] ?? "");
        return true;
    }

    object AddFile(JsonNode b) {
        string path = (string)b["filePath"] ?? "", f = FileName(path);
        if (!uploads.Remove(Key(BI(b, "entityID"), path), out var parts)) return NF;
        return Add(new Doc { EntityID = BI(b, "entityID"), OwnerID = BI(b, "ownerID"), RefID = BI(b, "refID"), RefIDType = BI(b, "refIDType"), GroupID = BI(b, "groupID"),
            GroupName = (string)b["groupName"] ?? "", Filename = f, Description = (string)b["fileDesc"] ?? f, DocType = Path.GetExtension(f).TrimStart('.').ToUpperInvariant() },
            parts.Values.SelectMany(x => x).ToArray());
    }

    // A note becomes a document in the profile's tree (with profileid 0: the employee's, type 21); non-zero employee ids are notified.
    object Note(JsonNode b) {
        int pid = I("profileid");
        if (pid != 0 && P(pid) == null) return NF;
        var ids = (b["employeeIDs"]?.AsArray() ?? new JsonArray()).Select(x => (int)x).Where(i => emps.Any(e => e.EmployeeID == i)).ToList();
        return Add(new Doc { EntityID = I("entityid"), OwnerID = pid == 0 ? Emp(u.Login)?.EmployeeID ?? 0 : pid, RefID = I("refid"), RefIDType = pid == 0 ? 21 : I("refidtype"),
            Filename = "Note.txt", DocType = "NOTE", Description = (string)b["note"]?["Title"] ?? "", Notify = ids }, Encoding.UTF8.GetBytes((string)b["note"]?["Text"] ?? ""));
    }

    int Add(Doc d, byte[] data) {
        d.TFDocumentID = ++nextDoc; d.Data = data; d.LastUpdateDt = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified); d.LastUpdateEmployeeName = Emp(u.Login)?.Name ?? u.Login;
        docs.Add(d);
        return d.TFDocumentID;
    }

    // Chunk n of the stored bytes; FileFetchID (made on the first call) names the document on later calls.
    object Contents() {
        var f = Q("filefetchid");
        if (!fetches.TryGetValue(f, out var id)) fetches[f = Guid.NewGuid().ToString("N")] = id = I("itemid");
        if (Doc(id) is not Doc d) return NF;
        long size = I("chunksize") > 0 ? I("chunksize") : 262144, off = Math.Min(I("sequence") * size, d.Data.Length);
        return new { Contents = d.Data[(int)off..(int)Math.Min(off + size, d.Data.Length)], TotalLength = d.Data.Length, FileFetchID = f, d.TFDocumentID, d.Filename };
    }

    object Create(string body, string cls) {
        Prof p;
        try { p = JsonSerializer.Deserialize<Prof>(body, J); } catch (JsonException) { return false; }
        if (p == null) return false;
        foreach (var f in typeof(Prof).GetFields()) if (f.GetValue(p) == null) f.SetValue(p, f.FieldType == typeof(string) ? "" : Activator.CreateInstance(f.FieldType));
        if (p.FName == "" || p.SortName == "" || p.Code == "" || profs.Any(x => Eq(x.Code, p.Code))
            || !Arr("ProfileTypes").Any(t => (int)t["ID"] == p.ProfileTypeID) || !Arr("Statuses").Any(t => (int)t["ID"] == p.ProfileStatusID)) return false;
        p.Class = cls; p.ProfileId = ++nextProf; p.ParentID = 0;
        if (p.EntityID == 0) p.EntityID = u.EntityID;
        if (cls == "I" && Q("relationship") != "" && P(I("parentProfileID")) != null) { p.ParentID = I("parentProfileID"); p.Relationship = Q("relationship"); }
        profs.Add(p);
        return true;
    }

    object InsertTag() {
        var tags = seed["LEInputTags"].AsArray();
        if (Q("fieldTag") == "") return false;
        if (tags.FirstOrDefault(n => (int)n["EntityID"] == I("entityid") && Eq((string)n["Tag"], Q("fieldTag"))) is JsonNode t) t["Active"] = true;
        else tags.Add(new JsonObject { ["ID"] = tags.Max(n => (int)n["ID"]) + 1, ["EntityID"] = I("entityid"), ["Tag"] = Q("fieldTag"), ["Active"] = true });
        return true;
    }

    // Search: case-insensitive; 0 exact, 1 prefix, 2 substring on names, codes, ids and e-mails; exact on postal code, SSN, tax id;
    // a match on a linked profile (parent or child) ranks after. Sorted by rank, then SortName.
    IEnumerable<Prof> Find(Func<Prof, bool> f) {
        var k = Q("searchKey").Trim();
        return Ents().Where(f).Select(p => (p, m: Math.Min(Score(p, k), Family(p).Select(x => Score(x, k) + 3).DefaultIfEmpty(9).Min())))
            .Where(t => t.m < 9).OrderBy(t => t.m).ThenBy(t => t.p.SortName).Select(t => t.p);
    }
    static int Score(Prof p, string k) {
        if (k == "") return 2;
        if (p.Addresses.Select(a => a.PostalCode).Append(p.SSN).Append(p.TaxID).Any(s => s != "" && Eq(s, k))) return 0;
        return p.AllEmails().Concat(new[] { p.Name, p.SortName, p.FName, p.LName, p.CompanyName, p.Code, p.ProfileId.ToString() }).Where(s => s != "")
            .Select(s => Eq(s, k) ? 0 : s.StartsWith(k, StringComparison.OrdinalIgnoreCase) ? 1 : Has(s, k) ? 2 : 9).Min();
    }
    IEnumerable<Prof> Family(Prof p) => profs.Where(x => x != p && (x.ProfileId == p.ParentID || x.ParentID == p.ProfileId));

    static object ES(Prof p) => new { p.ProfileId, ClientName = p.Name, ProfileClassType = p.Class, AllowAutoAdd = p.AllowAutoAdd != 0, p.Email };
    static Addr A(Prof p) => p.Addresses.FirstOrDefault() ?? new Addr();
    object SR(Prof p, string n, string id) => new Dictionary<string, object> { ["SortName"] = p.SortName, [n + "Name"] = p.Name, [id] = p.Code, ["Address"] = A(p).AddressLine1,
        ["City"] = A(p).City, ["State"] = A(p).StateCd, ["ZipCode"] = A(p).PostalCode, [n + "Type"] = Desc("ProfileTypes", p.ProfileTypeID), ["Status"] = Desc("Statuses", p.ProfileStatusID),
        ["Email"] = p.Email, ["ProfileId"] = p.ProfileId };
    static object CI(Prof p) => new { p.ProfileId, FullName = p.Name, FirstName = p.FName, LastName = p.LName, Email1 = p.Email, Email2 = p.Emails.ElementAtOrDefault(0) ?? "",
        Email3 = p.Emails.ElementAtOrDefault(1) ?? "", BuisnessPhone = p.Phone, PrimaryPhone = p.Phone, p.Fax, MobilePhone = p.Mobile, ParentProfileID = p.ParentID };
    object Sum(Prof p, bool tree) => new { p.Name, ProfileID = p.ProfileId, p.Phone, Address = A(p), Policies = p.Policies.Select(x => new { x.Status, x.PolicyNo, x.PolicyID, x.LOBCd,
        x.ProducerName, x.EffDt, x.ExpDt }), p.Code, p.Email, ProfileClassType = p.Class, Documents = tree ? docs.Where(d => d.OwnerID == p.ProfileId).ToList() : null };

    // The add-in always sends tfcategoryid=1: category 1 ("General") is the root and means all, as 0 does; otherwise the category and its children.
    bool InCat(int c, int f) {
        if (f is 0 or 1) return true;
        for (int i = 0; c != 0 && i < 50; i++, c = cats.FirstOrDefault(x => x.TFCategoryID == c)?.ParentID ?? 0) if (c == f) return true;
        return false;
    }
    static string ClassOf(string s) => s.ToUpperInvariant() switch {
        "C" or "K" or "I" or "P" or "PR" or "CL" => s.ToUpperInvariant(), "2" => "CL", "3" => "P", "14" => "K", "15" => "I", "16" => "PR", _ => null }; // else any class

    IEnumerable<JsonNode> Arr(string n) => seed[n].AsArray();
    string Desc(string list, int id) => (string)Arr(list).FirstOrDefault(n => (int)n["ID"] == id)?["Description"] ?? "";
    JsonNode Entity(int id) => Arr("Entities").FirstOrDefault(e => (int)e["EntityID"] == id);
    JsonNode Tpl() => Arr("Templates").FirstOrDefault(t => InEnt((int)t["EntityID"]) && Eq((string)t["File"], FileName(Q("file"))));
    User UserOf(string login) => users.FirstOrDefault(x => Eq(x.Login, Login(login)));
    Emp Emp(string login) => emps.FirstOrDefault(e => Eq(e.UserName, login));
    Prof P(int id) => profs.FirstOrDefault(p => p.ProfileId == id);
    Doc Doc(int id) => docs.FirstOrDefault(d => d.TFDocumentID == id);
    IEnumerable<Prof> Ents() => profs.Where(p => InEnt(p.EntityID));
    bool InEnt(int e) => I("entityid") == 0 || e == I("entityid");
    bool Opt(JsonNode n, string f) => Q(f) == "" || Eq((string)n[f], Q(f));
    string Key(int e, string f) => $"{u.Login}|{e}|{f}".ToLowerInvariant();
    string Q(string n) => q[n].ToString();
    int I(string n) => int.TryParse(Q(n), out var v) ? v : 0;
    bool B(string n) => bool.TryParse(Q(n), out var v) && v;
    DateTime? D(string n) => DateTime.TryParse(Q(n), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var d) || DateTime.TryParseExact(Q(n),
        new[] { "d/M/yyyy H:mm:ss", "d/M/yyyy", "d.M.yyyy H:mm:ss", "d.M.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d) ? d : null;
    static int BI(JsonNode b, string n) => int.TryParse(b[n]?.ToString(), out var v) ? v : 0;
    static bool Do(Action f) { f(); return true; }
    static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    static bool Has(string a, string k) => a.Contains(k, StringComparison.OrdinalIgnoreCase);
    static string Login(string s) => s[(s.LastIndexOf('\\') + 1)..];
    static string FileName(string s) => s[(s.LastIndexOfAny(new[] { '\\', '/' }) + 1)..];
}
