/*
 * Filters user-role view rows by exact email, for one address or for any address in a set.
 */
using Ardalis.Specification;

namespace solneVik.Permissions.Domain.Views.Specifications;

public sealed class ApplicationUserViewByEmailSpec : Specification<ApplicationUserView>
{
    public ApplicationUserViewByEmailSpec(string email)
    {
        Query.Where(x => x.Email == email);
    }

    public ApplicationUserViewByEmailSpec(IEnumerable<string> emails)
    {
        // An empty set matches no rows.
        Query.Where(x => emails.Contains(x.Email));
    }
}
