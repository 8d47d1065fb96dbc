/*
 * Filters user-role view rows by user Id; one user can match several role rows.
 */
using Ardalis.Specification;

namespace solneVik.Permissions.Domain.Views.Specifications;

public sealed class ApplicationUserViewByIdSpec : Specification<ApplicationUserView>
{
    public ApplicationUserViewByIdSpec(Guid id)
    {
        Query.Where(x => x.Id == id);
    }
}
