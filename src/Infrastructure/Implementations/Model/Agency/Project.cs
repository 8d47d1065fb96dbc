/*
 * An Operation subtype that adds whether bugs can be invoiced and an icon URL, which defaults to
 * empty.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Operations;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

internal class Project : Operation, IProject
{
    public bool CanBugBeInvoiced { get; set; }

    public string IconUrl { get; set; } = string.Empty;
}
