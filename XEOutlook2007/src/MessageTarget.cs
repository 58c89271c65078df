namespace XEOutlook2007
{
    /// <summary>
    /// The profile a message is filed to: the owner, the object it refers to and that object's
    /// type code (0 client, 2 claim, 3 policy, 14 contact, 15 individual, 16 prospect).
    /// </summary>
    public class MessageTarget
    {
        public int OwnerID { get; set; }
        public int RefID { get; set; }
        public int RefIDType { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public int GroupID { get; set; }
        public string GroupName { get; set; }
    }

    /// <summary>Reference type codes, as MessageTarget.RefIDType carries them.</summary>
    public enum ReferenceType
    {
        Client = 0,
        Contact = 14,
        Individual = 15
    }

    /// <summary>The profile kinds the desktop program opens, as its shim numbers them.</summary>
    public enum DocTypes
    {
        dtClient = 1,
        dtClientContact = 2,
        dtIndividual = 3,
        dtInvidualType = 4,
        dtEmployee = 5
    }
}
