using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Operations;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

/// <summary>
/// Subtype stored in the operation table; adds no columns.
/// </summary>
internal class Community : Operation, ICommunity
{
    // Inherits all properties from Operation.
}
