/*
 * Maps Community, an Operation subtype, using the inherited configuration unchanged.
 */
using dalrimex.Agency.Core.Persistence;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

namespace solneVik.Permissions.Persistence.Agency;

internal sealed class CommunityConfiguration : CommunityConfiguration<Community>;
