/*
 * Data for system records: the profile record, and lookup lists of profile types, statuses,
 * entities and employees; the five LE classes declare no members.
 */
using System;
using System.Collections.Generic;

namespace PxeServices.PxeSystem
{
    /// <summary>A profile as sent to the create routes.</summary>
    public class Profile
    {
        public int EntityID { get; set; }
        public int ProfileStatusID { get; set; }
        public int ProfileTypeID { get; set; }
        /// <summary>
        /// ActiveInd and AllowAutoAdd are ints here, not bools, so callers pass numbers.
        /// </summary>
        public int ActiveInd { get; set; }
        public int AllowAutoAdd { get; set; }
        public string Code { get; set; }
        public string Prefix { get; set; }
        public string FName { get; set; }
        public string MName { get; set; }
        public string LName { get; set; }
        public string Salutation { get; set; }
        public string CompanyName { get; set; }
        public string SortName { get; set; }
        public string Title { get; set; }
        public string TaxID { get; set; }
        public string SSN { get; set; }
        public string LicenseNo { get; set; }
        /// <summary>
        /// DOB is not nullable, and Gender and MaritalStatus are chars, so their unset values are
        /// DateTime.MinValue and '\0' rather than null.
        /// </summary>
        public DateTime DOB { get; set; }
        public char Gender { get; set; }
        public char MaritalStatus { get; set; }
        public string Email { get; set; }
        public string EmailDescription { get; set; }
    }

    public class ProfileType
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public string ClassType { get; set; }
    }

    public class ProfileTypeList : List<ProfileType> { }

    public class ProfileStatus
    {
        public int ID { get; set; }
        public string Description { get; set; }
    }

    public class ProfileStatusList : List<ProfileStatus> { }

    public class Entity
    {
        public int EntityID { get; set; }
        public string Name { get; set; }
    }

    public class EntityList : List<Entity> { }

    /// <summary>
    /// AssignToDialog lists these sorted by Name and uses EmployeeID as each entry's id, which is
    /// what it hands to the add-in; a null Name shows as empty.
    /// </summary>
    public class Employee
    {
        public int EmployeeID { get; set; }
        public string Name { get; set; }
    }

    public class EmployeeList : List<Employee> { }

    public class LEFieldType { }

    public class LEFieldTag { }

    public class LEUniqueDataField { }

    public class LEInputTag { }

    public class LECategory { }
}
