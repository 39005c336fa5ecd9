using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.AddressBook.Query
{
    /// <summary>
    /// Base for each database dialect. Callers take every SQL text from here, so a subclass must
    /// return statements whose parameter names match the binding code.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// Query for select keys
        /// </summary>
        abstract public string SelectKeys { get; }

        //
        // Summary:
        //     Query for insert keys
        abstract public string InsertKeys { get; }

        //
        // Summary:
        //     Query for delete keys
        abstract public string DeleteKeys { get; }

        //
        // Summary:
        //     Query for delelte contacts
        abstract public string DeleteContacts { get; }

        //
        // Summary:
        //     Query for delete groups
        abstract public string DeleteGroups { get; }

        //
        // Summary:
        //     Query for select fax encription keys
        abstract public string SelectFaxEncryptionKeys { get; }

        //
        // Summary:
        //     Query for insert fax encryption keys
        abstract public string InsertFaxEncryptionKeys { get; }

        //
        // Summary:
        //     Query for delete fax encryption keys
        abstract public string DeleteFaxEncryptionKeys { get; }

        //
        // Summary:
        //     Query for get contact
        abstract public string GetContact { get; }

        //
        // Summary:
        //     Query for get group
        abstract public string GetGroup { get; }

        //
        // Summary:
        //     Query for get all contacts
        abstract public string GetContacts { get; }

        //
        // Summary:
        //     Query for get all contacts
        abstract public string GetAllContacts { get; }

        //
        // Summary:
        //     Query for get all groups
        abstract public string GetGroups { get; }

        //
        // Summary:
        //     Query for get all groups
        abstract public string GetAllGroups { get; }

        //
        // Summary:
        //     Query for insert keys
        abstract public string AddContacts { get; }

        //
        // Summary:
        //     Query for add groups
        abstract public string AddGroups { get; }

        //
        // Summary:
        //     Get varchar max value for provider
        abstract public string GetVarcharMax { get; }

        //
        // Summary:
        //     Add query for add contacts
        abstract public string GetAddContactsQueryWithParams(int contactsCount);

        //
        // Summary:
        //     Query for add groups
        abstract public string GetAddGroupsQueryWithParams(int groupsCount);

        //
        // Summary:
        //     Gets contact passwords query
        abstract public string GetContactPasswords { get; }

        /// <summary>
        /// Protected so that only dialect subclasses can create an instance.
        /// </summary>
        protected QueryProvider()
        {
        }
    }
}
