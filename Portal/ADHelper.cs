/*
 * Looks up Active Directory accounts over LDAP: a person's given name and surname, a mail address,
 * whether a user with a given cn exists, and whether a named group lists a user among its members.
 * The name and mail lookups search the domain the caller passes in by sAMAccountName, while the
 * existence and membership checks read defaultNamingContext from RootDSE and search that domain.
 * Each value placed into a search filter first goes through EscapeLdapFilterValue. Every method
 * opens its own directory entries, and no state is shared between calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.DirectoryServices;

public class ADHelper
{
    public static string GetFullName(string LoginDomain, string username)
    {
        string _retval;
        string _name;
        string _surname;

        // Path of your AD Domain Controller
        DirectoryEntry entry = new DirectoryEntry("LDAP://RootDSE");
        String Domain = LoginDomain.ToString();
        entry = new DirectoryEntry("LDAP://" + Domain);

        DirectorySearcher deSearch = new DirectorySearcher(entry);
        // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so the server
        // may spend up to one hour on the search.
        deSearch.ServerTimeLimit = new TimeSpan(0, 1, 0, 0, 0);
        // FindOne returns the first person whose sAMAccountName matches, or null when none does.
        deSearch.Filter = "(&(objectClass=person)(samaccountname=" + EscapeLdapFilterValue(username) + "))";
        SearchResult results = deSearch.FindOne();

        // A login with no account in the directory has no name to give.
        if (results == null)
        {
            return "";
        }

        DirectoryEntry _objDirectory = new DirectoryEntry();
        _objDirectory = results.GetDirectoryEntry();

        // An attribute absent from the entry reads as null and is treated as empty text.
        if (_objDirectory.Properties["givenname"].Value == null)
        {
            _name = "";
        }
        else
        {
            _name = _objDirectory.Properties["givenname"].Value.ToString();
        }

        if (_objDirectory.Properties["sn"].Value == null)
        {
            _surname = "";
        }
        else
        {
            _surname = _objDirectory.Properties["sn"].Value.ToString();
        }

        // "Ann" and "Lee" give "Ann Lee"; an account with neither attribute gives a single space,
        // and one with only a surname gives a leading space.
        _retval = _name + " " + _surname;
        return _retval;
    }
    public static string GetEMailAddress(string LoginDomain, string username)
    {
        string _retval;

        // Path of your AD Domain Controller
        DirectoryEntry entry = new DirectoryEntry("LDAP://RootDSE");
        String Domain = LoginDomain.ToString();
        entry = new DirectoryEntry("LDAP://" + Domain);

        DirectorySearcher deSearch = new DirectorySearcher(entry);
        deSearch.ServerTimeLimit = new TimeSpan(0, 1, 0, 0, 0);
        deSearch.Filter = "(&(objectClass=person)(samaccountname=" + EscapeLdapFilterValue(username) + "))";
        SearchResult results = deSearch.FindOne();

        // A login with no account in the directory has no address to give.
        if (results == null)
        {
            return "";
        }

        DirectoryEntry _objDirectory = new DirectoryEntry();
        _objDirectory = results.GetDirectoryEntry();

        // A missing mail attribute also returns empty text, so callers cannot tell it apart from
        // an unknown login.
        if (_objDirectory.Properties["mail"].Value == null)
        {
            _retval = "";
        }
        else
        {
            _retval = _objDirectory.Properties["mail"].Value.ToString();
        }
        return _retval;
    }
    public static Boolean UserExists(string UserName)
    {
        DirectoryEntry defaultNamingContext = new DirectoryEntry("LDAP://RootDSE");
        // Reads the domain's root name from RootDSE so the search covers the whole domain.
        string _defaultNamingContext = defaultNamingContext.Properties["defaultNamingContext"][0].ToString();
        defaultNamingContext = new DirectoryEntry("LDAP://" + _defaultNamingContext);
        DirectorySearcher _dSearch = new DirectorySearcher();
        _dSearch.SearchRoot = defaultNamingContext;
        // Matches on cn rather than sAMAccountName, so the caller must pass the common name.
        _dSearch.Filter = "(&(objectClass=user)(cn=" + EscapeLdapFilterValue(UserName) + "))";
        // Any count above zero means the user exists; the using block disposes the result
        // collection.
        using (SearchResultCollection _results = _dSearch.FindAll())
        {
            if (_results.Count == 0)
            {
                return false;
            }

            else
            {
                return true;
            }
        }

    }
    public static Boolean UserIsMemberOfGroup(string GroupName, string UserName)
    {

        // Return value
        Boolean retval = false;

        // Gets namingContext
        DirectoryEntry defaultNamingContext = new DirectoryEntry("LDAP://RootDSE");
        string _defaultNamingContext = defaultNamingContext.Properties["defaultNamingContext"][0].ToString();
        defaultNamingContext = new DirectoryEntry("LDAP://" + _defaultNamingContext);

        DirectorySearcher _Searcher = new DirectorySearcher(defaultNamingContext);
        _Searcher.ServerTimeLimit = new TimeSpan(0, 1, 0, 0, 0);
        _Searcher.SearchRoot = defaultNamingContext;
        _Searcher.PropertiesToLoad.Add("cn");
        _Searcher.Filter = "(&(objectClass=group)(cn=" + EscapeLdapFilterValue(GroupName) + "))";

        SearchResult _searchResults;
        _searchResults = _Searcher.FindOne();

        if (_searchResults != null)
        {
            // Gets group members' 
            // Like "CN=Someone,OU=People,OU=MyCompany,DC=my-domain,DC=local"
            DirectoryEntry _directoryEntry = _searchResults.GetDirectoryEntry();
            PropertyCollection _properties = _directoryEntry.Properties;
            // Each member value is a distinguished name, and only direct members are read, so
            // members of nested groups are not found.
            int _numberOfGroupMembers = _properties["member"].Count;

            for (int i = 0; i < _numberOfGroupMembers; i++)
            {
                // Binds to each member in turn and stops at the first match, so a large group can
                // mean many directory round trips.
                DirectoryEntry childEntry = new DirectoryEntry("LDAP://" + _properties["member"][i].ToString());

                object _cn = childEntry.Properties["cn"].Value;
                childEntry.Dispose();
                string _FullName = _cn == null ? "" : _cn.ToString();

                // Ordinal, case-sensitive comparison of the member's cn with UserName, so "john
                // smith" does not match a cn of "John Smith".
                if (_FullName == UserName)
                {
                    retval = true;
                    break;
                }
                else
                {
                    retval = false;
                }

            }

        }
        // Stays false when no group has that cn or the group has no members.
        return retval;
    }

    /// <summary>
    /// Replaces the filter's special characters with a backslash and two hex digits, so "a*(b)"
    /// becomes "a\2a\28b\29"; each character is handled once, so an added backslash is never
    /// escaped again. A null input comes back as null, and string concatenation then inserts it as
    /// empty text.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (value == null)
        {
            return value;
        }

        StringBuilder _escaped = new StringBuilder();
        foreach (char _c in value)
        {
            switch (_c)
            {
                case '\\': _escaped.Append("\\5c"); break;
                case '*': _escaped.Append("\\2a"); break;
                case '(': _escaped.Append("\\28"); break;
                case ')': _escaped.Append("\\29"); break;
                case '\0': _escaped.Append("\\00"); break;
                default: _escaped.Append(_c); break;
            }
        }
        return _escaped.ToString();
    }
}
