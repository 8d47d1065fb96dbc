/*
 * Maps Platform using the inherited configuration, adding nothing of its own.
 */
using dalrimex.Agency.Core.Persistence;
using solneVik.Permissions.Infrastructure.Implementations.Model.Agency;

namespace solneVik.Permissions.Persistence.Agency;

internal sealed class PlatformConfiguration : PlatformConfiguration<Platform>;
