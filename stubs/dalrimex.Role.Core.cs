// Stand-in for the package dalrimex.Role.Core, which no registry serves: only the types that
// solneVik.Permissions names.
namespace dalrimex.Role.Core.Domain.Profiles;

/// <summary>A participant profile; no member is read here.</summary>
public interface IProfile;
