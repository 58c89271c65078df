/*
 * Document-side data: object type numbers, category tree nodes, document listings and pieces of
 * file content.
 */
using System;
using System.Collections.Generic;

namespace PxeServices.Documents
{
    /// <summary>
    /// Values are explicit and not consecutive (0, 2, 3, 14 to 16); casting any other int gives an
    /// unnamed value.
    /// </summary>
    public enum TFObjectTypes
    {
        Client = 0,
        Claim = 2,
        Policy = 3,
        Contact = 14,
        Individual = 15,
        Prospect = 16
    }

    public class DocCategory
    {
        public int TFCategoryID { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// CategoryDialog treats a category as a root when ParentID matches no listed TFCategoryID
        /// or equals its own; 0 is the usual root parent.
        /// </summary>
        public int ParentID { get; set; }
    }

    public class DocumentInfo
    {
        public int TFDocumentID { get; set; }
        public string Filename { get; set; }
        public string Description { get; set; }
        public string DocType { get; set; }
        public DateTime LastUpdateDt { get; set; }
        public string LastUpdateEmployeeName { get; set; }
        public bool IsCertificate { get; set; }
        public int RefID { get; set; }
        public string DocLink { get; set; }
    }

    public class DocumentInfoList : List<DocumentInfo> { }

    public class DocumentChunk
    {
        public byte[] Contents { get; set; }
        public long TotalLength { get; set; }
        public string FileFetchID { get; set; }
    }
}
